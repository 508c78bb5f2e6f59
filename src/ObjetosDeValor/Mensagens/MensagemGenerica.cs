/*
 * Concrete message with nothing beyond the inherited message type.
 */
namespace DalreDor.ObjetosDeValor.Mensagens
{
    public class MensagemGenerica : MensagemBase
    {
        public MensagemGenerica()
        {
        }
    }
}
