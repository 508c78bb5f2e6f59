/*
 * Service outcome codes: -1 is an error, 0 plain success, and 1 success with a message.
 */
namespace DalreDor.ObjetosDeValor.Enums
{
    public enum RetornoServico
    {
        Erro = -1,
        Ok = 0,
        OkComMensagem = 1
    }
}
