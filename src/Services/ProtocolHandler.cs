/*
 * Registers or removes the application's URL scheme for the current user through Registro, and
 * always overwrites an existing registration.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.Services
{
    public class ProtocolHandler
    {
        public static void Inicializar()
        {
            Registro.RegistrarProtocolo("talrotec", "Talrotec Plugin Protocolo", true);
        }

        public static void Desinstalar()
        {
            Registro.DesregistrarProtocolo("talrotec");
        }
    }
}
