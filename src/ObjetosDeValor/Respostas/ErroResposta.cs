/*
 * Failure response: every constructor first sets Sucesso to false through this(), and the
 * exception and text overloads then set code Erro.
 */
using DalreDor.ObjetosDeValor.Enums;
using System;

namespace DalreDor.ObjetosDeValor.Respostas
{
    public class ErroResposta : RespostaBase
    {
        public ErroResposta()
        {
            Sucesso = false;
        }

        public ErroResposta(Exception erro)
            : this()
        {
            // Only the exception's Message is kept as the response text.
            Mensagem = erro.Message;
            Codigo = CodigoResposta.Erro;
        }

        public ErroResposta(string mensagem)
            : this()
        {
            Mensagem = mensagem;
            Codigo = CodigoResposta.Erro;
        }
    }
}
