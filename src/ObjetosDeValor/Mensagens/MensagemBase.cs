/*
 * Abstract base for incoming messages, holding only their message type.
 */
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.ObjetosDeValor.Mensagens
{
    public abstract class MensagemBase
    {
        public TipoMensagem Tipo { get; set; }
    }
}
