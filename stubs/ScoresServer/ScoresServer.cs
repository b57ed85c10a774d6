// Stand-in for the game's scores server (LeaderboardAPI's host), on 127.0.0.1:
//   GET /topAll?top=N                          -> {"top":[{"score":...,"name":...}],"error":null}, best first
//   POST /addScore?name=...&userId=...&score=... -> {"error":null,"scoreId":"..."}
// It keeps each userId's best score under its latest name while it runs. Run without an argument
// it takes a free port; it prints its address, then serves until it is stopped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace ScoresServer
{
    public class ScoresServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly Dictionary<string, (string Name, long Score)> _best = new Dictionary<string, (string, long)>();
        int _lastScoreId;

        public ScoresServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(Address + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // Only a closed listener stops giving requests.
                    return;
                }
                try
                {
                    var (status, body) = Answer(context.Request);
                    var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(body));
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes);
                    context.Response.Close();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("scores server: " + e.Message);
                }
            }
        }

        (int, object) Answer(HttpListenerRequest request)
        {
            var query = request.QueryString;
            lock (_best)
            {
                if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/topAll" && int.TryParse(query["top"], out var top))
                {
                    var best = _best.Values.OrderByDescending(r => r.Score).Take(top).Select(r => new { score = r.Score, name = r.Name });
                    return (200, new { top = best.ToArray(), error = (string)null });
                }
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/addScore"
                    && query["userId"] is string userId && query["name"] is string name && long.TryParse(query["score"], out var score))
                {
                    _best[userId] = (name, _best.TryGetValue(userId, out var kept) ? Math.Max(kept.Score, score) : score);
                    return (200, new { error = (string)null, scoreId = (++_lastScoreId).ToString() });
                }
            }
            return (400, new { error = $"bad request: {request.HttpMethod} {request.Url.PathAndQuery}" });
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using var server = new ScoresServer(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine(server.Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
