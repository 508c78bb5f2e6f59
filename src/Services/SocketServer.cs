/*
 * Runs a local WebSocket server that takes JSON requests, chooses an action from their numeric
 * "tipo" field and answers each text message with a serialized RespostaBase. Executar builds the
 * server, stores it in the shared static field and wires per-connection handlers. Each message is
 * checked for origin, parsed, validated and dispatched to MsgExec, and every outcome, exceptions
 * included, is answered on the same socket and logged. Reiniciar disposes the stored server and
 * calls Executar again to bind a fresh one.
 */
using Fleck;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalreDor.ObjetosDeValor.Enums;
using DalreDor.ObjetosDeValor.Respostas;
using System;

namespace DalreDor.Services
{
    public static class SocketServer
    {
        static WebSocketServer _server;

        public static void Executar()
        {
            // Bound to the loopback address on port 8181; the second argument is Fleck's
            // dual-stack flag.
            _server = new WebSocketServer("ws://127.0.0.1:8181", true);
            // Start runs this callback once per new connection, so each socket gets its own set of
            // handlers.
            _server.Start(socket =>
            {
                socket.OnOpen = () =>
                {
                    Log.Write(LogNivel.Informacao, "Conexão Socket Aberta");
                };

                socket.OnClose = () =>
                {
                    Log.Write(LogNivel.Informacao, "Conexão Socket Fechada");
                };

                socket.OnMessage = message =>
                {
                    try
                    {
                        // Só atende páginas deste computador (ou clientes que não são navegadores)
                        var origem = socket.ConnectionInfo.Origin;
                        // An empty origin is accepted. Any other origin must parse as an absolute
                        // URI with a loopback host; for example, an origin on localhost passes. An
                        // unparsable or remote origin closes the socket without a reply, and the
                        // check is repeated on every message.
                        if (!string.IsNullOrEmpty(origem) && !(Uri.TryCreate(origem, UriKind.Absolute, out var uri) && uri.IsLoopback))
                        {
                            socket.Close();
                            return;
                        }

                        Log.Write(LogNivel.ComandoRecebido, message);
                        // A JSON array or scalar is not a JObject, so the as-cast yields null and
                        // the request is rejected; malformed JSON throws instead and is answered
                        // by the catch.
                        var obj = JsonConvert.DeserializeObject(message) as JObject;

                        if (obj == null)
                        {
                            socket.Send(new ErroResposta("Mensagem inválida!").ToJson());
                            Log.Write(LogNivel.Erro, "Mensagem inválida!", notificar: true);
                            return;
                        }

                        if (obj["tipo"] == null)
                        {
                            socket.Send(new ErroResposta("Propriedade \"tipo\" não localizada na requisição!").ToJson());
                            Log.Write(LogNivel.Erro, "Propriedade \"tipo\" não localizada na requisição!", notificar: true);
                            return;
                        }

                        // Value<int> throws when tipo cannot be converted to an integer, which
                        // also ends in the catch.
                        var typeInt = obj["tipo"].Value<int>();

                        // Numbers with no named TipoMensagem member are rejected here, so the cast
                        // below only produces named values.
                        if (!Enum.IsDefined(typeof(TipoMensagem), typeInt))
                        {
                            socket.Send(new ErroResposta("Tipo de mensagem inválida!").ToJson());
                            Log.Write(LogNivel.Erro, "Tipo de mensagem inválida!", notificar: true);
                            return;
                        }

                        var tipoMsg = (TipoMensagem)typeInt;

                        // A defined type with no matching case below is answered with this default
                        // success response.
                        RespostaBase resposta = new SucessoResposta();

                        switch (tipoMsg)
                        {
                            case TipoMensagem.ObterPeso:
                                {
                                    resposta = MsgExec.LerPeso();
                                    break;
                                } 
                            case TipoMensagem.AbrirConfiguracaoBalanca:
                                {
                                    resposta = MsgExec.AbrirConfiguracao();
                                    break;
                                }
                            case TipoMensagem.EncerrarAplicacao:
                                {
                                    // The process ends here, so this request never gets a
                                    // response.
                                    Environment.Exit(0);
                                    break;
                                }
                            case TipoMensagem.VerificarConfiguracaoBalanca:
                                {
                                    resposta = MsgExec.ObterConfiguracoes();
                                    break;
                                }
                            case TipoMensagem.LogEventos:
                                {
                                    resposta = MsgExec.AbrirLog();
                                    break;
                                }
                            case TipoMensagem.TestePlugin:
                                {
                                    resposta = new SucessoResposta();
                                    break;
                                }
                        }

                        socket.Send(resposta.ToJson());

                        Log.Write(LogNivel.ComandoEnviado, resposta.ToString());
                    }
                    catch (Exception ex)
                    {
                        // Any failure inside the handler, parse errors included, is sent back as
                        // an unhandled-error response carrying the exception, then logged.
                        socket.Send(new ErroNaoTratadoResposta(ex).ToJson());
                        Log.Write(ex);
                    }
                };

                socket.OnBinary = bin =>
                {
                    // Binary frames are only logged and receive no reply.
                    Log.Write(LogNivel.Informacao, $"Binário recebido ({bin.Length} B)");
                };

                socket.OnError = erro =>
                {
                    Log.Write(erro);
                };
            });
        }

        public static void Reiniciar()
        {
            // The null-conditional allows a restart before any server exists; disposing releases
            // the port before Executar binds it again.
            _server?.Dispose();
            Log.Write(LogNivel.Historico, "Servidor plug-in reiniciado!", notificar: true, notificarTodos: true);
            Executar();
        }
    }
}
