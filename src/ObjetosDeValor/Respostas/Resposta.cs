/*
 * Successful response that also carries a typed value, inheriting the success code, flag and
 * standard message.
 */
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.ObjetosDeValor.Respostas
{
    public class Resposta<T> : SucessoResposta
    {
        public T Valor { get; set; }

        public Resposta()
        {
        }

        public Resposta(T valor)
        {
            Valor = valor;
        }
    }
}
