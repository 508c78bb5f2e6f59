/*
 * Dispatches command-line arguments. A link argument that starts with the application's URL scheme
 * is routed to a link command, which is what the shell passes when the protocol set up by Registro
 * is opened. REGISTER and UNREGISTER add or remove that protocol, show a confirmation and end the
 * process.
 */
using System;
using System.Windows.Forms;

namespace DalreDor.Services
{
    public class CmdExec
    {
        public static void ProcessarArgumentos(string[] args)
        {
            // The command is the text after the first colon, so a link ending in "://teste/"
            // yields "//teste/", which matches TESTE once the slashes are stripped.
            if (args[0].StartsWith("talrotec:"))
                ProcessarArgumentosLink(args[0].Substring(args[0].IndexOf(':') + 1));

            // The comparison ignores case, and a link argument never matches here because it keeps
            // its scheme prefix.
            if (args[0].ToUpper() == "REGISTER")
            {
                ProtocolHandler.Inicializar();
                MessageBox.Show(@"Serviço registrado com sucesso!", @"Sucesso!", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                Environment.Exit(0);
                return;
            }

            if (args[0].ToUpper() == "UNREGISTER")
            {
                ProtocolHandler.Desinstalar();
                MessageBox.Show(@"Serviço desregistrado com sucesso!", @"Sucesso!", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                Environment.Exit(0);
            }
        }

        private static void ProcessarArgumentosLink(string cmd)
        {
            // Case and every slash are ignored, so "run", "/RUN/" and "RUN" all select the same
            // command.
            if (cmd.ToUpper().Replace("/", "") == "TESTE")
                ExecutarTeste();
            else if (cmd.ToUpper().Replace("/", "") == "RUN")
                Executar();
            else if (cmd.ToUpper().Replace("/", "") == "UNREGISTER")
                Desregistrar();
            else
                ComandoInvalido(cmd);
        }

        /// <summary>
        /// An unknown command only shows an error box, and the process keeps running.
        /// </summary>
        private static void ComandoInvalido(string cmd)
        {
            MessageBox.Show($@"O comando ""{cmd}"" é inválido!", @"Erro", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
        }

        private static void Executar()
        {
        }

        private static void ExecutarTeste()
        {
            MessageBox.Show(@"Teste ok!");
        }

        private static void Desregistrar()
        {
            ProtocolHandler.Desinstalar();
            MessageBox.Show(@"Serviço desregistrado com sucesso!", @"Sucesso!", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
            Environment.Exit(0);
        }
    }
}
