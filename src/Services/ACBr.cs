/*
 * Reads one weight from a serial scale through a single shared ACBr balance component. The
 * component is switched off, set up from the Balanca settings, switched on, read and switched off
 * again. A negative reading becomes a LeituraBalancaException, and so does a zero reading.
 */
using ACBrFramework.BAL;
using DalreDor.Aplicacao;
using DalreDor.Exceptions;
using DalreDor.Interfaces;
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.Services
{
    public class ACBr : IGerenciadorBalanca
    {
        private static readonly ACBrBAL AcBrBal1 = new ACBrBAL();

        public float ObtemPeso(Balanca balanca)
        {
            try
            {
                // Deactivating first lets the device settings be changed even if an earlier call
                // left the component active.
                AcBrBal1.Desativar();
                AcBrBal1.Device.HandShake = (ACBrFramework.SerialHandShake) balanca.HandShake;
                AcBrBal1.Device.Porta = balanca.Porta;
                AcBrBal1.Modelo = (ModeloBal) balanca.Modelo;
                AcBrBal1.Device.Baud = balanca.BaudRate;
                AcBrBal1.Device.DataBits = balanca.DataBits;
                AcBrBal1.Device.Parity = (ACBrFramework.SerialParity) balanca.Parity;

                // The Toledo 2180 model is given two stop bits, and every other model gets one.
                if (AcBrBal1.Modelo == (ModeloBal) ModeloBalanca.Toledo2180) AcBrBal1.Device.StopBits = ACBrFramework.SerialStopBits.s2;
                else AcBrBal1.Device.StopBits = ACBrFramework.SerialStopBits.s1;

                AcBrBal1.Ativar();

                // A positive TimeOut is passed to LePeso, while zero or a negative value uses the
                // overload that takes no timeout.
                var peso = balanca.TimeOut > 0 ? AcBrBal1.LePeso(balanca.TimeOut) : AcBrBal1.LePeso();
                AcBrBal1.Desativar();

                if (peso < 0)
                    throw new LeituraBalancaException("Balança instável.");

                if (peso == 0)
                    throw new LeituraBalancaException(
                        "Favor colocar o produto na balança (balança retornou peso ZERO).");

                return (float) peso;
            }
            finally
            {
                // This runs on success and on exception, so the port is released even when Ativar
                // or LePeso throws.
                AcBrBal1.Desativar();
            }
        }
    }
}
