/*
 * Only the first two levels have explicit values, so the rest run from 2 to 5.
 */
namespace DalreDor.ObjetosDeValor.Enums
{
    public enum LogNivel
    {
        Inicializacao = 0,
        Historico = 1,
        Informacao,
        Erro,
        ComandoEnviado,
        ComandoRecebido
    }
}
