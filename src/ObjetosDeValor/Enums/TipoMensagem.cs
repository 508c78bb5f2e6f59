/*
 * Message kinds are numbered from 1, so a zero value matches no member.
 */
namespace DalreDor.ObjetosDeValor.Enums
{
    public enum TipoMensagem
    {
        TestePlugin = 1,
        EncerrarAplicacao = 2,
        AbrirConfiguracaoBalanca = 3,
        VerificarConfiguracaoBalanca = 4,
        ObterPeso = 5,
        LogEventos = 6
    }
}
