using System;
using System.Windows.Forms;
using DalreDor.ObjetosDeValor.Enums;
using DalreDor.Services;

namespace DalreDor
{
    public static class Program
    {
        static Control _interface;

        /// <summary>
        /// Handles the command-line arguments, then lives in the tray serving the WebSocket.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0)
                CmdExec.ProcessarArgumentos(args);

            // The UI thread's control that Invoke marshals to; the first log line creates FrmLog
            // here too, before any WebSocket thread logs.
            _interface = new Control();
            var handle = _interface.Handle;
            Log.Write(LogNivel.Inicializacao, "Plug-in iniciado");

            IconeTaskbar.Inicializar();
            SocketServer.Executar();
            Application.Run();
        }

        /// <summary>
        /// Runs the action on the program's UI thread and waits for it.
        /// </summary>
        public static void Invoke(Action acao)
        {
            _interface.Invoke(acao);
        }
    }
}
