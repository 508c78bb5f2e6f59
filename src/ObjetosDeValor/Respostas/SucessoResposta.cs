/*
 * Default success response, preset with the success code, a true flag and a standard message.
 */
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.ObjetosDeValor.Respostas
{
    public class SucessoResposta : RespostaBase
    {
        public SucessoResposta()
        {
            Codigo = CodigoResposta.Sucesso;
            Sucesso = true;
            Mensagem = "Executado com sucesso!";
        }
    }
}
