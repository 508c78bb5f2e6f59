using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using DalreDor.Aplicacao;
using DalreDor.Services;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalreDor.Tests
{
    /// <summary>
    /// The program, the scale stand-in and a WebSocket client. The test command gives the tests a
    /// HOME of their own (settings, logs, registry): Mono reads it once, at start.
    /// </summary>
    static class Ambiente
    {
        /// <summary>
        /// Personal is the home folder under Mono; programs are started with it as working
        /// directory, and pseudo-terminal links are looked for there.
        /// </summary>
        public static readonly string Pasta = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// The folder of the test assembly, where DalreDor.exe is expected and from which the path
        /// to balanca.sh is counted.
        /// </summary>
        static readonly string Saida = AppDomain.CurrentDomain.BaseDirectory;

        public static void Configurar(int modelo, string porta, int timeOut = 3)
        {
            // Only model, port and timeout are set; the other fields keep the defaults of a new
            // Balanca, and the file is written the way the settings window writes it.
            SerializadorXml.Serializar((BalancaXml)new Balanca { Modelo = modelo, Porta = porta, TimeOut = timeOut },
                                       new FileInfo(ServicoBalanca.ObterCaminhoCompletoDoArquivo()));
        }

        public static void SemConfiguracao()
        {
            File.Delete(ServicoBalanca.ObterCaminhoCompletoDoArquivo());
        }

        /// <summary>
        /// Starts DalreDor.exe as a user does and waits until it answers.
        /// </summary>
        public static Process Iniciar()
        {
            var programa = Process.Start(new ProcessStartInfo("mono", Path.Combine(Saida, "DalreDor.exe")) { UseShellExecute = false, WorkingDirectory = Pasta });
            AguardarServidor();
            return programa;
        }

        public static void AguardarServidor()
        {
            // Enviar with no messages only connects and closes, so any exception means not ready
            // yet; 100 tries 200 ms apart allow about 20 seconds.
            for (var i = 0; Record.Exception(() => Enviar()) != null; i++)
            {
                Assert.True(i < 100, "the program does not answer on ws://127.0.0.1:8181");
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Runs the test with the started process, then ends it.
        /// </summary>
        public static void Com(Process processo, Action<Process> teste)
        {
            try
            {
                teste(processo);
            }
            finally
            {
                // A test may already have ended the program, so Kill runs only if it is still
                // running; WaitForExit returns once the process is gone, before the next test
                // starts.
                if (!processo.HasExited) processo.Kill();
                processo.WaitForExit();
            }
        }

        /// <summary>
        /// The scale stand-in at a pseudo-terminal in Pasta, answering each request with peso.
        /// </summary>
        public static Process Balanca(string porta, string peso)
        {
            // The relative path climbs five folder levels from the output folder; porta becomes
            // the link name and peso the reply, both as arguments to balanca.sh.
            return Pty(porta, Path.Combine(Saida, "../../../../../stubs/balanca.sh"), porta, peso);
        }

        public static Process Pty(string porta, string programa, params string[] argumentos)
        {
            var caminho = Path.Combine(Pasta, porta);
            File.Delete(caminho); // a killed socat leaves its link behind
            // The arguments are joined with spaces and not quoted, so each one must itself be free
            // of spaces.
            var processo = Process.Start(new ProcessStartInfo(programa, string.Join(" ", argumentos)) { UseShellExecute = false, WorkingDirectory = Pasta });
            // The link appears only once the helper has set up the pseudo-terminal, so it is
            // polled: 50 tries at 100 ms allow about 5 seconds.
            for (var i = 0; !File.Exists(caminho); i++)
            {
                Assert.True(i < 50, "no pseudo-terminal at " + caminho);
                Thread.Sleep(100);
            }
            return processo;
        }

        /// <summary>
        /// Sends each message in order and waits for its whole reply before the next, so reply i
        /// belongs to message i.
        /// </summary>
        public static JObject[] Enviar(params string[] mensagens)
        {
            using (var cliente = new ClientWebSocket())
            {
                cliente.ConnectAsync(new Uri("ws://127.0.0.1:8181"), CancellationToken.None).Wait();
                // ToArray runs the lazy Select now, before the connection is closed below.
                var respostas = mensagens.Select(mensagem =>
                {
                    cliente.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(mensagem)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                    var resposta = new MemoryStream();
                    var buffer = new byte[4096];
                    WebSocketReceiveResult recebido;
                    // A reply may span several frames; they are appended until EndOfMessage, then
                    // parsed, so a reply that is not a JSON object throws.
                    do
                    {
                        recebido = cliente.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                        resposta.Write(buffer, 0, recebido.Count);
                    } while (!recebido.EndOfMessage);
                    return JObject.Parse(Encoding.UTF8.GetString(resposta.ToArray()));
                }).ToArray();
                cliente.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).Wait();
                return respostas;
            }
        }
    }
}
