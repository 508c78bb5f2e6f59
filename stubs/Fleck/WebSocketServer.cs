// Stand-in for the Fleck WebSocket server library, which NuGet does not serve here: only the
// members that DalreDor's SocketServer calls. It listens on the location's host and port and does
// the opening handshake; the framing is handed to System.Net.WebSockets.WebSocketProtocol.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Fleck
{
    public interface IWebSocketConnection
    {
        Action OnOpen { get; set; }
        Action OnClose { get; set; }
        Action<string> OnMessage { get; set; }
        Action<byte[]> OnBinary { get; set; }
        Action<Exception> OnError { get; set; }
        IWebSocketConnectionInfo ConnectionInfo { get; }
        void Send(string message);
        void Close();
    }

    public interface IWebSocketConnectionInfo
    {
        string Origin { get; }
    }

    public class WebSocketServer : IDisposable
    {
        private readonly Uri _location;
        private TcpListener _listener;

        /// <summary>
        /// supportDualStack is ignored in this stub, while Fleck uses it to listen on IPv6 and IPv4
        /// together; here only the address parsed from the location's host is bound.
        /// </summary>
        public WebSocketServer(string location, bool supportDualStack = true)
        {
            _location = new Uri(location);
        }

        public void Start(Action<IWebSocketConnection> config)
        {
            var listener = _listener = new TcpListener(IPAddress.Parse(_location.Host), _location.Port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Run(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        Run(() => new WebSocketConnection().Serve(client, config));
                    }
                }
                catch (SocketException)
                {
                    // Dispose stopped the listener
                }
            });
        }

        public void Dispose()
        {
            _listener?.Stop();
        }

        private static void Run(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }
    }

    internal class WebSocketConnection : IWebSocketConnection, IWebSocketConnectionInfo
    {
        private WebSocket _socket;

        public Action OnOpen { get; set; } = () => { };
        public Action OnClose { get; set; } = () => { };
        public Action<string> OnMessage { get; set; } = message => { };
        public Action<byte[]> OnBinary { get; set; } = data => { };
        public Action<Exception> OnError { get; set; } = error => { };
        public IWebSocketConnectionInfo ConnectionInfo => this;
        public string Origin { get; private set; }

        public void Serve(TcpClient client, Action<IWebSocketConnection> config)
        {
            using (client)
            {
                var stream = client.GetStream();
                var request = new StringBuilder();
                while (!request.ToString().EndsWith("\r\n\r\n"))
                {
                    var b = stream.ReadByte();
                    if (b < 0) return;
                    request.Append((char)b);
                }

                var key = Regex.Match(request.ToString(), @"Sec-WebSocket-Key:\s*(\S+)", RegexOptions.IgnoreCase).Groups[1].Value;
                var origem = Regex.Match(request.ToString(), @"\nOrigin:\s*(\S+)", RegexOptions.IgnoreCase);
                Origin = origem.Success ? origem.Groups[1].Value : null;
                var accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                var response = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                stream.Write(response, 0, response.Length);

                _socket = WebSocketProtocol.CreateFromStream(stream, true, null, TimeSpan.FromSeconds(30));
                config(this);
                OnOpen();
                try
                {
                    var buffer = new byte[4096];
                    var message = new MemoryStream();
                    while (_socket.State == WebSocketState.Open)
                    {
                        var result = _socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).GetAwaiter().GetResult();
                        if (result.MessageType == WebSocketMessageType.Close)
                        {
                            _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).Wait();
                            break;
                        }

                        message.Write(buffer, 0, result.Count);
                        if (!result.EndOfMessage) continue;

                        var data = message.ToArray();
                        message.SetLength(0);
                        if (result.MessageType == WebSocketMessageType.Text)
                            OnMessage(Encoding.UTF8.GetString(data));
                        else
                            OnBinary(data);
                    }
                }
                catch (Exception ex)
                {
                    OnError(ex);
                }
                OnClose();
            }
        }

        /// <summary>
        /// Send here blocks until the frame is sent and returns nothing, unlike Fleck, whose Send
        /// returns a Task without waiting.
        /// </summary>
        public void Send(string message)
        {
            _socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        /// <summary>
        /// Sends the closing frame and waits for the client's, dropping what it sent meanwhile.
        /// </summary>
        public void Close()
        {
            _socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).Wait();
        }
    }
}
