// Stand-in for ACBrFramework's scale component, which NuGet does not serve here: only the members
// that DalreDor's ACBr class calls. Ativar opens the port named by Device.Porta as a plain file
// (Mono's SerialPort cannot open a pseudo-terminal); LePeso sends ENQ and reads STX, the weight in
// grams, ETX. The serial settings are kept but a pseudo-terminal does not use them.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ACBrFramework
{
    public enum SerialHandShake { }

    public enum SerialParity { }

    public enum SerialStopBits { s1 = 0, s2 = 2 }

    public class ACBrDevice
    {
        public string Porta { get; set; }
        public int Baud { get; set; }
        public int DataBits { get; set; }
        public SerialParity Parity { get; set; }
        public SerialHandShake HandShake { get; set; }
        public SerialStopBits StopBits { get; set; }
    }
}

namespace ACBrFramework.BAL
{
    public enum ModeloBal { }

    public class ACBrBAL
    {
        private FileStream _porta;

        public ACBrDevice Device { get; } = new ACBrDevice();
        public ModeloBal Modelo { get; set; }

        public void Ativar()
        {
            try
            {
                _porta = new FileStream(Device.Porta, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            catch (FileNotFoundException ex)
            {
                throw new IOException("ACBrBAL: the port " + Device.Porta + " could not be opened.", ex);
            }
        }

        public void Desativar()
        {
            _porta?.Dispose();
            _porta = null;
        }

        public double LePeso()
        {
            return LePeso(3);
        }

        /// <summary>
        /// Weight in kg; -1 when the scale sends letters (unstable). timeOut is in seconds.
        /// </summary>
        public double LePeso(int timeOut)
        {
            _porta.WriteByte(0x05);
            _porta.Flush();

            var limite = DateTime.Now.AddSeconds(timeOut);
            var resposta = new StringBuilder();
            var buffer = new byte[64];
            while (!resposta.ToString().Contains('\x03'))
            {
                var leitura = _porta.ReadAsync(buffer, 0, buffer.Length);
                var resta = limite - DateTime.Now;
                if (resta <= TimeSpan.Zero || !leitura.Wait(resta))
                    throw new TimeoutException("ACBrBAL: communication error, the scale did not answer in time.");
                resposta.Append(Encoding.ASCII.GetString(buffer, 0, leitura.Result));
            }

            var texto = resposta.ToString();
            var inicio = texto.IndexOf('\x02') + 1;
            var peso = texto.Substring(inicio, texto.IndexOf('\x03') - inicio);
            return peso.Length > 0 && peso.All(char.IsDigit) ? int.Parse(peso) / 1000.0 : -1;
        }
    }
}
