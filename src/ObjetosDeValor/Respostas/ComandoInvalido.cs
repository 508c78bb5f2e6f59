/*
 * Error response for an unrecognised command; it presets the code and message, and can also record
 * the command text received.
 */
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.ObjetosDeValor.Respostas
{
    public class ComandoInvalido : ErroResposta
    {
        public string Comando { get; set; }

        public ComandoInvalido()
        {
            Codigo = CodigoResposta.ComandoInvalido;
            Mensagem = "Comando inválido!";
        }

        public ComandoInvalido(string comando)
            : this()
        {
            Comando = comando;
        }
    }
}
