/*
 * Reads a scale's weight through functions of the native LePeso.dll for a given Balanca. ObtemPeso
 * sets the scale model and operating mode, closes and reopens the serial port, reads the weight
 * text, closes the port and turns the result into a number or an exception. The close, open, model
 * and read calls swallow native exceptions and turn them into neutral results: nothing, false or
 * -1. The mode call is not wrapped.
 */
using DalreDor.Aplicacao;
using DalreDor.Exceptions;
using DalreDor.Interfaces;
using DalreDor.ObjetosDeValor.Enums;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace DalreDor.Services
{
    public class UranoDLLLePeso : IGerenciadorBalanca
    {
        [DllImport("LePeso.dll", EntryPoint = "_AbrePortaSerial", CallingConvention = CallingConvention.Cdecl)]
        static extern int _AbrePortaSerial(string porta);

        [DllImport("LePeso.dll", EntryPoint = "_FechaPortaSerial", CallingConvention = CallingConvention.Cdecl)]
        static extern int _FechaPortaSerial();

        [DllImport("LePeso.dll", EntryPoint = "_AlteraModeloBalanca", CallingConvention = CallingConvention.Cdecl)]
        static extern void _AlteraModeloBalanca(int modelo);

        [DllImport("LePeso.dll", EntryPoint = "_AlteraModoOperacao", CallingConvention = CallingConvention.Cdecl)]
        static extern int _AlteraModoOperacao(int modo);

        [DllImport("LePeso.dll", EntryPoint = "_LePeso", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr _LePeso();

        static void FechaPorta()
        {
            try
            {
                _FechaPortaSerial();
            }
            catch
            {
                // Com faltava de energia o codigo quebrava
            }
        }

        /// <summary>
        /// Returns true only when the native open returns 1; an empty port name or a native
        /// exception counts as failure.
        /// </summary>
        static bool AbrePorta(string porta)
        {
            if (string.IsNullOrEmpty(porta)) return false;

            int resultado;
            try
            {
                resultado = _AbrePortaSerial(porta);
            }
            catch
            {
                resultado = 0;
            }

            return resultado == 1;
        }

        /// <summary>
        /// Maps the model enum to the native model code; any other value, including a number cast
        /// from an unknown model, falls back to code 2.
        /// </summary>
        static void AlteraModelo(ModeloBalanca modelo)
        {
            int mod;

            switch (modelo)
            {
                case ModeloBalanca.Urano10ou11:
                    mod = 0;
                    break;
                case ModeloBalanca.Urano6:
                    mod = 1;
                    break;
                case ModeloBalanca.UranoUSPOP:
                    mod = 3;
                    break;
                case ModeloBalanca.UranoCPPOPL:
                    mod = 4;
                    break;
                case ModeloBalanca.UranoCPPOP1:
                    mod = 5;
                    break;
                case ModeloBalanca.UranoC:
                    mod = 6;
                    break;
                default:
                    mod = 2;
                    break;
            }

            try
            {
                _AlteraModeloBalanca(mod);
            }
            catch { // Com faltava de energia o codigo quebrava
            }
        }

        /// <summary>
        /// Always selects mode 0, and any native exception propagates to ObtemPeso.
        /// </summary>
        static void AlteraModoOperacao()
        {
            _AlteraModoOperacao(0);
        }

        /// <summary>
        /// Counts bytes up to the first zero terminator, then decodes them as UTF-8; a null pointer
        /// or an empty string gives "".
        /// </summary>
        static string PtrToStringUtf8(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return "";

            int len = 0;

            while (Marshal.ReadByte(ptr, len) != 0) len++;
            if (len == 0) return "";

            byte[] array = new byte[len];
            Marshal.Copy(ptr, array, 0, len);

            return Encoding.UTF8.GetString(array);
        }

        /// <summary>
        /// Removes every non-digit, then prepends a minus if the text had one anywhere. For
        /// example, " 01.250" becomes "01250", which gives 1250. Text with no digits, such as "-",
        /// fails to parse and returns -1, as does empty input.
        /// </summary>
        static decimal ExtraiPeso(string valor)
        {
            if (string.IsNullOrEmpty(valor)) return -1;

            var re = new Regex(@"[^\d]");

            string numeroBruto = re.Replace(valor, "");

            if (valor.Contains("-")) numeroBruto = "-" + numeroBruto;

            if (decimal.TryParse(numeroBruto, out decimal resultado))
            {
                return resultado;
            }

            return -1;
        }

        static decimal LePeso()
        {
            decimal peso;

            try
            {
                peso = ExtraiPeso(PtrToStringUtf8(_LePeso()));

                // Only positive readings are scaled; for example, 1250 becomes 1.25, while 0 and
                // negatives pass through for ObtemPeso to classify.
                if (peso > 0) peso = peso / 1000;
            }
            catch // Com faltava de energia o codigo quebrava
            {
                peso = -1;
            }

            return peso;
        }

        public float ObtemPeso(Balanca balanca)
        {
            decimal peso = 0;

            try
            {
                // Modelo is cast straight to the enum, so an unlisted number reaches the default
                // code in AlteraModelo.
                AlteraModelo((ModeloBalanca)balanca.Modelo);
                AlteraModoOperacao();

                // FECHA E ABRE PORTA PARA TRAZER / ESTABILIZADO / PROTEÇÃO DE RUIDO /
                FechaPorta();

                // A failed open throws before any read; the finally block still closes the port.
                if (AbrePorta(balanca.Porta))
                {
                    // So ler o peso quando a porta esta aberta
                    peso = LePeso();
                }
                else throw new LeituraBalancaException($"Não foi possível abrir a porta {balanca.Porta} da balança.");

                FechaPorta();

                // Any negative value is reported as unstable, whether it came from a minus sign in
                // the reading or from the -1 for unreadable text or a native failure.
                if (peso < 0) throw new LeituraBalancaException("Balança instável.");
                if (peso == 0) throw new LeituraBalancaException("Favor colocar o produto na balança (balança retornou peso ZERO).");
                
                return (float)peso;
            }
            finally
            {
                // Runs on success and on every exception, so the port is closed even when opening
                // failed or a check threw; FechaPorta swallows any native error from this repeated
                // close.
                FechaPorta();
            }
        }
    }

}
