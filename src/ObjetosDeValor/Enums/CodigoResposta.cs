namespace DalreDor.ObjetosDeValor.Enums
{
    public enum CodigoResposta
    {
        //Retornos Gerais - APLICACAO
        Sucesso = 0,

        Erro = -1, // Erro Conhecido

        ErroNaoTratado = -2,

        BalancaNaoConfigurada = -3,

        BalancaInstavel = -4,

        //Retono de Comando
        ComandoInvalido = -5,
    }

}
