/*
 * Drives the real program end to end: each test starts it with Ambiente.Iniciar, runs its checks
 * inside Ambiente.Com and sends JSON messages whose numeric "tipo" picks the action. Replies come
 * back as objects with Sucesso, Codigo and Mensagem fields. Scale tests first write a
 * configuration with Ambiente.Configurar and open a simulated scale on COM1, so the program finds
 * both when it is asked for a weight.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Xunit;

namespace DalreDor.Tests
{
    /// <summary>
    /// DalreDor.exe started as a user starts it, talked to over its WebSocket.
    /// </summary>
    public class ProgramaTests
    {
        [Fact]
        public void IniciadoResponde_TestePlugin()
        {
            Ambiente.Com(Ambiente.Iniciar(), programa =>
            {
                var resposta = Ambiente.Enviar("{\"tipo\":1}")[0];
                Assert.True((bool)resposta["Sucesso"]);
                Assert.Equal(0, (int)resposta["Codigo"]);

                // Opens a separate raw WebSocket with a chosen Origin header. Only the type of the
                // first reply is checked, so the 4096-byte buffer just has to hold that first
                // frame.
                WebSocketMessageType Resposta(string origem)
                {
                    using (var cliente = new ClientWebSocket())
                    {
                        cliente.Options.SetRequestHeader("Origin", origem);
                        cliente.ConnectAsync(new Uri("ws://127.0.0.1:8181"), CancellationToken.None).Wait();
                        cliente.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes("{\"tipo\":1}")), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                        return cliente.ReceiveAsync(new ArraySegment<byte>(new byte[4096]), CancellationToken.None).Result.MessageType;
                    }
                }
                Assert.Equal(WebSocketMessageType.Text, Resposta("http://localhost:8080"));
                // A local origin gets an answer, while an outside origin gets a Close frame, so
                // the server's origin filtering is part of what this test fixes.
                Assert.Equal(WebSocketMessageType.Close, Resposta("https://example.com"));
            });
        }

        [Fact]
        public void MensagensInvalidas_RespondemErro_EOErroNaoTratadoVaiAoLog()
        {
            Ambiente.Com(Ambiente.Iniciar(), programa =>
            {
                var respostas = Ambiente.Enviar("[1]", "{}", "{\"tipo\":99}", "{\"tipo\":\"x\"}");

                Assert.Equal("Mensagem inválida!", (string)respostas[0]["Mensagem"]);
                Assert.Equal("Propriedade \"tipo\" não localizada na requisição!", (string)respostas[1]["Mensagem"]);
                Assert.Equal("Tipo de mensagem inválida!", (string)respostas[2]["Mensagem"]);
                Assert.All(respostas, r => Assert.False((bool)r["Sucesso"]));
                // The non-numeric tipo yields code -2 and carries the exception. Its message must
                // also appear in today's log file, whose name holds the date as dd.MM.yyyy.
                Assert.Equal(-2, (int)respostas[3]["Codigo"]);

                var log = Path.Combine(Ambiente.Pasta, "Talrotec", "DalreDor", "Logs", $"log_{DateTime.Now:dd.MM.yyyy}.txt");
                Assert.Contains((string)respostas[3]["Exception"]["Message"], File.ReadAllText(log));
            });
        }

        [Fact]
        public void EncerrarAplicacao_TerminaOPrograma()
        {
            Ambiente.Com(Ambiente.Iniciar(), programa =>
            {
                // Record.Exception swallows whatever the send throws, since the program may exit
                // before or while replying; only the exit within 60 seconds is asserted.
                Record.Exception(() => Ambiente.Enviar("{\"tipo\":2}"));
                Assert.True(programa.WaitForExit(60000));
            });
        }

        [Theory]
        [InlineData(2)]     // Toledo, through ACBr
        [InlineData(2000)]  // Urano10ou11, through LePeso.dll
        public void ObterPeso_LeABalanca(int modelo)
        {
            Ambiente.Configurar(modelo, "COM1");
            // The scale is opened before the program starts, so it already answers on COM1. Its
            // reading 01250 must come back as 1.25 for both models.
            Ambiente.Com(Ambiente.Balanca("COM1", "01250"), balanca => Ambiente.Com(Ambiente.Iniciar(), programa =>
            {
                var resposta = Ambiente.Enviar("{\"tipo\":5}")[0];
                Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
                Assert.Equal(1.25f, (float)resposta["Valor"]);
            }));
        }

        [Fact]
        public void ObterPeso_Erros()
        {
            Ambiente.Com(Ambiente.Iniciar(), programa =>
            {
                string Mensagem() => (string)Ambiente.Enviar("{\"tipo\":5}")[0]["Mensagem"];

                Ambiente.SemConfiguracao();
                Assert.StartsWith("Arquivo de configuração não localizado!", Mensagem());

                // timeOut: 1 keeps each failing read short. IIIII means unstable and 00000 means
                // zero weight, while a pty linked to COM1 that never answers gives the
                // communication error.
                Ambiente.Configurar(2, "COM1", timeOut: 1);
                Ambiente.Com(Ambiente.Balanca("COM1", "IIIII"), balanca => Assert.Equal("Balança instável.", Mensagem()));
                Ambiente.Com(Ambiente.Balanca("COM1", "00000"), balanca =>
                    Assert.Equal("Favor colocar o produto na balança (balança retornou peso ZERO).", Mensagem()));
                Ambiente.Com(Ambiente.Pty("COM1", "socat", "pty,link=COM1,raw,echo=0", "\"EXEC:sleep 60\""), muda =>
                    Assert.Equal("Erro de comunicação com a balança!", Mensagem()));
            });
        }
    }
}
