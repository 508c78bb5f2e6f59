/*
 * Shared shape of every response: a success flag, a code and a message, serialized as compact JSON
 * or summarized as one text line for logs.
 */
using Newtonsoft.Json;
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.ObjetosDeValor.Respostas
{
    public abstract class RespostaBase
    {
        public bool Sucesso { get; set; }
        public CodigoResposta Codigo { get; set; }
        public string Mensagem { get; set; }

        public virtual string ToJson()
        {
            // Passing this serializes the runtime type, so subclass properties such as Valor or
            // Exception are included.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        public override string ToString()
        {
            return $"Sucesso: {Sucesso} - {Codigo}: {Mensagem}";
        }
    }
}
