/*
 * Owns the application's single tray icon. The static constructor creates the icon and makes it
 * visible on first use of the class. Inicializar attaches a menu to restart the socket server,
 * open the log window or exit. The two Notificar methods show the balloon tips that Log.Write
 * raises.
 */
using System;
using System.Windows.Forms;
using DalreDor.ObjetosDeValor;
using DalreDor.Properties;

namespace DalreDor.Services
{
    public static class IconeTaskbar
    {
        /// <summary>
        /// It is created once in the static constructor, and every member of the class works on
        /// this same icon.
        /// </summary>
        public static NotifyIcon Instancia { get; }

        static IconeTaskbar()
        {
            Instancia = new NotifyIcon
            {
                Icon = Resources.IconeMultiresolucao,
                Text = @"Talrotec Plugin",
                Visible = true
            };
        }

        internal static void Inicializar()
        {
            // Each call builds a new menu, which replaces any earlier one rather than adding items
            // to it.
            Instancia.ContextMenuStrip = new ContextMenuStrip();
            var labelReiniciarServidor = new ToolStripLabel { Text = @"Reiniciar plug-in" };
            labelReiniciarServidor.Click += LabelReiniciarServidor_Click;
            Instancia.ContextMenuStrip.Items.Add(labelReiniciarServidor);
            var labelLog = new ToolStripLabel { Text = @"Log de eventos" };
            labelLog.Click += LabelLog_Click;
            Instancia.ContextMenuStrip.Items.Add(labelLog);
            Instancia.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            var labelSair = new ToolStripLabel { Text = @"Sair" };
            labelSair.Click += LabelSair_Click;
            Instancia.ContextMenuStrip.Items.Add(labelSair);
        }

        private static void LabelReiniciarServidor_Click(object sender, EventArgs e)
        {
            SocketServer.Reiniciar();
        }

        private static void LabelLog_Click(object sender, EventArgs e)
        {
            // The log window is shown through Program.Invoke, in the same way as in
            // MsgExec.AbrirLog.
            Program.Invoke(() =>
            {
                FormLogger.Instancia.Show();
                FormLogger.Instancia.Focus();
            });
        }

        private static void LabelSair_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        internal static void NotificarMensagem(string title, string message)
        {
            // ShowBalloonTip throws ArgumentException for empty text, so empty messages are
            // dropped silently instead.
            if (string.IsNullOrEmpty(message)) return;
            // The balloon requests 3000 ms on screen.
            Instancia.ShowBalloonTip(3000, title, message, ToolTipIcon.Info);
        }

        internal static void NotificarErro(string title, string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            Instancia.ShowBalloonTip(3000, title, message, ToolTipIcon.Error);
        }
    }
}
