/*
 * Runs Program.Main on a background STA thread inside the test process, shared by all of
 * JanelasTests through the class fixture. The tests reach its forms, tray icon and log on that
 * thread through Program.Invoke, and talk to it over the WebSocket through Ambiente. They restart
 * the server from the tray menu, open the settings window by message, save settings through the
 * window and read them back from the file and by message, and show the log window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalreDor.Forms;
using DalreDor.ObjetosDeValor;
using DalreDor.Services;
using Xunit;

namespace DalreDor.Tests
{
    /// <summary>
    /// Program.Main run inside the tests, so that its windows and tray menu can be reached.
    /// </summary>
    public class ProgramaNoTeste : IDisposable
    {
        public ProgramaNoTeste()
        {
            // A background thread does not keep the test runner alive; STA is set by hand because
            // Main's STAThread attribute applies only when Main is the process entry point.
            var ui = new Thread(() => Program.Main(new string[0])) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Ambiente.AguardarServidor();
        }

        public void Dispose()
        {
            // Reflection reaches SocketServer's private static _server so it can be disposed when
            // the fixture ends.
            var servidor = typeof(SocketServer).GetField("_server", BindingFlags.NonPublic | BindingFlags.Static);
            ((IDisposable)servidor.GetValue(null)).Dispose();
            Program.Invoke(IconeTaskbar.Instancia.Dispose); // else Mono's finalizer fails on the shown balloon tip
        }
    }

    public class JanelasTests : IClassFixture<ProgramaNoTeste>
    {
        /// <summary>
        /// The text box belongs to the UI thread, so it is read there; the closure carries the
        /// value out, since Program.Invoke takes an Action.
        /// </summary>
        static string TextoDoLog()
        {
            var texto = "";
            Program.Invoke(() => texto = FormLogger.Instancia.Controls["txtLog"].Text);
            return texto;
        }

        [Fact]
        public void Bandeja_ReiniciarPlugin_ReiniciaOServidor()
        {
            // The first item of the tray menu is expected to be the restart entry; the test then
            // checks the log line and that the server answers again.
            Program.Invoke(() => IconeTaskbar.Instancia.ContextMenuStrip.Items[0].PerformClick());

            Assert.Contains("Servidor plug-in reiniciado!", TextoDoLog());
            Assert.True((bool)Ambiente.Enviar("{\"tipo\":1}")[0]["Sucesso"]);
        }

        [Fact]
        public void AbrirConfiguracaoBalanca_AbreAJanela()
        {
            Assert.True((bool)Ambiente.Enviar("{\"tipo\":3}")[0]["Sucesso"]);

            Program.Invoke(() =>
            {
                // Single fails if the message opened no window or more than one; closing it keeps
                // later tests from finding a leftover window.
                var janela = Application.OpenForms.OfType<FrmConfigBalanca>().Single();
                janela.Close();
            });
        }

        [Fact]
        public void ConfiguracaoSalva_ELidaDeVolta()
        {
            // Without the file the window starts from a new Balanca, whose values the next
            // assertion lists, the timeout among them as 3.
            Ambiente.SemConfiguracao();
            Program.Invoke(() =>
            {
                var janela = new FrmConfigBalanca();
                janela.Show();
                ComboBox Combo(string nome) => (ComboBox)janela.Controls[nome];

                Assert.Equal(new[] { "Nenhum", "COM1", "9600", "None", "8", "One", "None", "3" },
                             new[] { "cmbModelo", "cmbPorta", "cmbBaudRate", "cmbParity", "cmbDataBits", "cmbStopBits", "cmbHandShake", "numTimeOut" }
                                 .Select(nome => janela.Controls[nome].Text));

                // Items are picked by their shown text; the saved Modelo 2 is the Codigo behind
                // "Toledo".
                Combo("cmbModelo").SelectedIndex = Combo("cmbModelo").FindStringExact("Toledo");
                Combo("cmbPorta").SelectedIndex = Combo("cmbPorta").FindStringExact("COM2");
                ((Button)janela.Controls["btnSalvar"]).PerformClick();
            });

            var balanca = ServicoBalanca.ObterBalancaConfigurada();
            Assert.Equal((2, "COM2", 9600, 8), (balanca.Modelo, balanca.Porta, balanca.BaudRate, balanca.DataBits));

            // Message type 4 returns the saved settings under Valor, so the same values must come
            // back there as from the file.
            var valor = Ambiente.Enviar("{\"tipo\":4}")[0]["Valor"];
            Assert.Equal((2, "COM2", 9600, 8), ((int)valor["Modelo"], (string)valor["Porta"], (int)valor["BaudRate"], (int)valor["DataBits"]));
        }

        [Fact]
        public void LogEventos_MostraAsLinhasRegistradas()
        {
            // Both messages go over one connection; the first is expected to appear as text in the
            // log, and the second to show the log window.
            var respostas = Ambiente.Enviar("{\"tipo\":1}", "{\"tipo\":6}");

            Assert.True((bool)respostas[1]["Sucesso"]);
            var visivel = false;
            Program.Invoke(() => visivel = FormLogger.Instancia.Visible);
            Assert.True(visivel);
            Assert.Contains("{\"tipo\":1}", TextoDoLog());
        }
    }
}
