/*
 * Holds the serial-port settings for a scale and supplies code/label lists for choosing each
 * setting. The constructor fills in defaults, and the implicit conversion from BalancaXml rebuilds
 * an instance by decrypting each stored string. Each static Obter method builds a fresh list of
 * DataSource pairs. Some lists use enum values as codes and others use list positions, so a code
 * taken from a list is not always the value these properties hold.
 */
using DalreDor.Services;
using System.Collections.Generic;
using System.IO.Ports;

namespace DalreDor.Aplicacao
{

    public class Balanca
    {
        public int Modelo { get; set; }
        public string Porta { get; set; }
        public int BaudRate { get; set; }
        public int Parity { get; set; }
        public int DataBits { get; set; }
        public int StopBits { get; set; }
        public int HandShake { get; set; }
        public int TimeOut { get; set; }

        public Balanca()
        {
            // Modelo holds the enum's integer, so the default Nenhum is stored as 0.
            Modelo = (int)DalreDor.ObjetosDeValor.Enums.ModeloBalanca.Nenhum;
            Porta = "COM1";
            BaudRate = 9600;
            Parity = (int)System.IO.Ports.Parity.None;
            DataBits = 8;
            StopBits = (int)System.IO.Ports.StopBits.One;
            HandShake = (int)Handshake.None;
            TimeOut = 3;
        }

        public static List<DataSource> ObterModelos()
        {
            var dataSource = new List<DataSource>();
            // GetNames returns one entry per declared name, and Parse maps each name back to its
            // number. So ModeloBalanca codes run 0 to 9 and then 2000 to 2006, not by position.
            var nomes = System.Enum.GetNames(typeof(DalreDor.ObjetosDeValor.Enums.ModeloBalanca));
            foreach (var nome in nomes)
                dataSource.Add(new DataSource((int)System.Enum.Parse(typeof(DalreDor.ObjetosDeValor.Enums.ModeloBalanca), nome), nome));
            return dataSource;
        }

        public static List<DataSource> ObterPortas()
        {
            var dataSource = new List<DataSource>();
            // Codes are zero-based and labels one-based: code 0 is COM1 and code 255 is COM256.
            // Porta itself stores the label text, not the code.
            for (int i = 0; i < 256; i++)
                dataSource.Add(new DataSource(i, $"COM{i + 1}"));
            return dataSource;
        }

        public static List<DataSource> ObterBaudRates()
        {
            // Codes here are positions, not rates: code 2 labels "9600", while the constructor
            // stores 9600 itself in BaudRate.
            return new List<DataSource>()
            {
                new DataSource(0, "2400"),
                new DataSource(1, "4800"),
                new DataSource(2, "9600"),
                new DataSource(3, "19200")
            };
        }

        public static List<DataSource> ObterParities()
        {
            var dataSource = new List<DataSource>();
            // Codes are Parity enum values, the same form the constructor uses to store
            // Parity.None as 0.
            var nomes = System.Enum.GetNames(typeof(System.IO.Ports.Parity));
            foreach (var nome in nomes)
                dataSource.Add(new DataSource((int)System.Enum.Parse(typeof(System.IO.Ports.Parity), nome), nome));
            return dataSource;
        }

        public static List<DataSource> ObterDataBits()
        {
            // Codes are positions: code 4 labels "8", while the constructor stores DataBits as 8.
            return new List<DataSource>()
            {
                new DataSource(0, "4"),
                new DataSource(1, "5"),
                new DataSource(2, "6"),
                new DataSource(3, "7"),
                new DataSource(4, "8")
            };
        }

        public static List<DataSource> ObterStopBits()
        {
            var dataSource = new List<DataSource>();
            // Codes are StopBits enum values, including None as 0, so StopBits.One matches code 1
            // as stored by the constructor.
            var nomes = System.Enum.GetNames(typeof(System.IO.Ports.StopBits));
            foreach (var nome in nomes)
                dataSource.Add(new DataSource((int)System.Enum.Parse(typeof(System.IO.Ports.StopBits), nome), nome));
            return dataSource;
        }

        public static List<DataSource> ObterHandShakes()
        {
            var dataSource = new List<DataSource>();
            var nomes = System.Enum.GetNames(typeof(System.IO.Ports.Handshake));
            foreach (var nome in nomes)
                dataSource.Add(new DataSource((int)System.Enum.Parse(typeof(System.IO.Ports.Handshake), nome), nome));
            return dataSource;
        }

        /// <summary>
        /// Reverses BalancaXml's conversion. Each field is decrypted, and all but Porta are then
        /// read with int.Parse. If any field does not decrypt to integer text, int.Parse throws and
        /// the whole conversion fails.
        /// </summary>
        public static implicit operator Balanca(BalancaXml balanca)
        {
            return new Balanca
            {
                Modelo = int.Parse(Encriptador.Decriptar(balanca.Modelo)),
                Porta = Encriptador.Decriptar(balanca.Porta),
                BaudRate = int.Parse(Encriptador.Decriptar(balanca.BaudRate)),
                Parity = int.Parse(Encriptador.Decriptar(balanca.Parity)),
                DataBits = int.Parse(Encriptador.Decriptar(balanca.DataBits)),
                StopBits = int.Parse(Encriptador.Decriptar(balanca.StopBits)),
                HandShake = int.Parse(Encriptador.Decriptar(balanca.HandShake)),
                TimeOut = int.Parse(Encriptador.Decriptar(balanca.TimeOut))
            };
        }

    }
}
