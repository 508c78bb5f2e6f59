/*
 * Keeps each Balanca setting as an encrypted string. The implicit conversion from Balanca turns
 * each integer into decimal text and encrypts it, and it encrypts Porta as it is. Balanca's
 * conversion from this type reverses the process.
 */
using DalreDor.Services;

namespace DalreDor.Aplicacao
{

    public class BalancaXml
    {
        public string Modelo { get; set; }
        public string Porta { get; set; }
        public string BaudRate { get; set; }
        public string Parity { get; set; }
        public string DataBits { get; set; }
        public string StopBits { get; set; }
        public string HandShake { get; set; }

        public string TimeOut { get; set; }

        /// <summary>
        /// The source must not be null, because the first member access on it would throw.
        /// </summary>
        public static implicit operator BalancaXml(Balanca balanca)
        {
            return new BalancaXml
            {
                Modelo = Encriptador.Encriptar(balanca.Modelo.ToString()),
                Porta = Encriptador.Encriptar(balanca.Porta),
                BaudRate = Encriptador.Encriptar(balanca.BaudRate.ToString()),
                Parity = Encriptador.Encriptar(balanca.Parity.ToString()),
                DataBits = Encriptador.Encriptar(balanca.DataBits.ToString()),
                StopBits = Encriptador.Encriptar(balanca.StopBits.ToString()),
                HandShake = Encriptador.Encriptar(balanca.HandShake.ToString()),
                TimeOut = Encriptador.Encriptar(balanca.TimeOut.ToString()),
            };
        }
    }
}
