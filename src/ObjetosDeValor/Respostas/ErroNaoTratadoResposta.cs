/*
 * Error response wrapping an exception; it sets a fixed message and code and keeps the exception
 * object itself.
 */
using DalreDor.ObjetosDeValor.Enums;
using System;

namespace DalreDor.ObjetosDeValor.Respostas
{
    public class ErroNaoTratadoResposta : ErroResposta
    {
        public Exception Exception { get; set; }

        public ErroNaoTratadoResposta()
        {
            Mensagem = "Erro não tratado!";
            Codigo = CodigoResposta.ErroNaoTratado;
        }

        public ErroNaoTratadoResposta(Exception erro)
            : this()
        {
            // As a public property, the exception is serialized along with the response by ToJson.
            Exception = erro;
        }
    }
}
