// Stand-in for the game's servers (red-packet server, log upload): one HTTP server on 127.0.0.1 with a balance, a held packet and the last withdrawal kept per id in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Server
{
    /// <summary>
    /// Answers POST /redPack.htm?action=redPackInfo|redPackRand|redPackGain|redPackDraw|redPackDrawRecord
    /// (JSON in, JSON out, money in cents) and POST .../log/upload. Usage: Server [port [seed [start balance in cents
    /// [state file]]]]. The per-id state is read from the state file at start and written after each answer; by default
    /// it is players.json beside the uploaded logs. The default seed, 2, answers the first roll with no packet and the
    /// next with one.
    /// </summary>
    public static class Program
    {
        /// <summary>Same placeholder key as the client (RedPacketManager.CGBase.Md5Key).</summary>
        const string SignKey = "YOUR_SIGN_KEY";
        /// <summary>Path suffix of the log upload (channel table LogUploadURI).</summary>
        const string LogUploadUri = "/log/upload";

        /// <summary>What the server keeps for one id.</summary>
        class Player
        {
            public int Balance;
            public bool Held;
            public bool RecordExist;
            public long RecordTime;
            public int RecordAmount;
            public string RecordOrderId = "";
        }

        static readonly JsonSerializerOptions StateOptions = new JsonSerializerOptions { IncludeFields = true };
        static Dictionary<string, Player> Players = new Dictionary<string, Player>();
        static Random _random;
        static int _startBalance;
        static int _orderCount;
        static int _logCount;
        static string _logDir;
        static string _stateFile;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            _random = new Random(args.Length > 1 ? int.Parse(args[1]) : 2);
            _startBalance = args.Length > 2 ? int.Parse(args[2]) : 0;
            _logDir = Path.Combine(Path.GetTempPath(), "bribevex-server-logs");
            _stateFile = args.Length > 3 ? args[3] : Path.Combine(_logDir, "players.json");
            if (File.Exists(_stateFile))
            {
                Players = JsonSerializer.Deserialize<Dictionary<string, Player>>(File.ReadAllText(_stateFile), StateOptions);
            }
            string prefix = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error " + e.Message);
                    Reply(context, 500, "{\"error\":\"server\"}");
                }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string path = request.Url.AbsolutePath;
            if (path.EndsWith(LogUploadUri))
            {
                Directory.CreateDirectory(_logDir);
                string file = Path.Combine(_logDir, DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + (++_logCount) + ".bin");
                File.WriteAllBytes(file, body);
                Console.WriteLine("log upload " + body.Length + " bytes -> " + file);
                Reply(context, 200, "{\"success\":true}");
                return;
            }
            string action = request.QueryString["action"];
            if (!path.EndsWith("/redPack.htm") || action == null)
            {
                Console.WriteLine("POST " + request.Url.PathAndQuery + " -> 404");
                Reply(context, 404, "{\"error\":\"path\"}");
                return;
            }
            JsonElement req = JsonDocument.Parse(body.Length == 0 ? Encoding.UTF8.GetBytes("{}") : body).RootElement;
            string id = Str(req, "id");
            string result;
            int status = 200;
            if (!CheckSign(action, req))
            {
                status = 403;
                result = "{\"error\":\"sign\"}";
            }
            else
            {
                result = Answer(action, id, req);
                if (result == null)
                {
                    status = 404;
                    result = "{\"error\":\"action\"}";
                }
            }
            Console.WriteLine(action + " id=" + id + " -> " + (status == 200 ? "" : status + " ") + result);
            if (status == 200)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_stateFile)));
                File.WriteAllText(_stateFile, JsonSerializer.Serialize(Players, StateOptions));
            }
            Reply(context, status, result);
        }

        /// <summary>
        /// The reply of one red-packet action, or null for an unknown action.
        /// </summary>
        static string Answer(string action, string id, JsonElement req)
        {
            if (!Players.TryGetValue(id, out Player p))
            {
                p = new Player { Balance = _startBalance };
                Players[id] = p;
            }
            switch (action)
            {
                case "redPackInfo":
                    return Json(new { redPackExist = p.Held, redPackTotal = p.Balance, id = id });
                case "redPackRand":
                    // A roll grants a packet at even odds; a held packet stays held until it is opened.
                    p.Held = p.Held || _random.Next(2) == 0;
                    return Json(new { redPackExist = p.Held });
                case "redPackGain":
                    int amount = 0;
                    if (p.Held)
                    {
                        amount = _random.Next(30, 101);
                        p.Balance += amount;
                        p.Held = false;
                    }
                    return Json(new { redPackExist = p.Held, amount = amount, redPackTotal = p.Balance });
                case "redPackDraw":
                    int draw = req.TryGetProperty("amount", out JsonElement a) && a.ValueKind == JsonValueKind.Number ? a.GetInt32() : 0;
                    if (draw <= 0 || draw > p.Balance)
                    {
                        return Json(new { success = false, orderId = "", redPackTotal = p.Balance });
                    }
                    p.Balance -= draw;
                    p.RecordExist = true;
                    p.RecordTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                    p.RecordAmount = draw;
                    p.RecordOrderId = "RP" + p.RecordTime + (++_orderCount).ToString("D4");
                    return Json(new { success = true, orderId = p.RecordOrderId, redPackTotal = p.Balance });
                case "redPackDrawRecord":
                    return Json(new { recordExist = p.RecordExist, createTime = p.RecordTime, amount = p.RecordAmount, orderId = p.RecordOrderId, completed = false });
                default:
                    return null;
            }
        }

        /// <summary>
        /// sign = md5hex_lower(fields in the client's order + key).
        /// </summary>
        static bool CheckSign(string action, JsonElement req)
        {
            string[] fields;
            switch (action)
            {
                case "redPackRand":
                    fields = new[] { "gamePackage", "id", "redPackStrategy", "timestamp" };
                    break;
                case "redPackDraw":
                    fields = new[] { "alipayAccount", "amount", "gamePackage", "id", "mobilePhone", "realName", "timestamp" };
                    break;
                default:
                    fields = new[] { "gamePackage", "id", "timestamp" };
                    break;
            }
            var sb = new StringBuilder();
            foreach (string f in fields)
            {
                sb.Append(Str(req, f));
            }
            sb.Append(SignKey);
            byte[] md5 = MD5.HashData(Encoding.UTF8.GetBytes(sb.ToString()));
            return Convert.ToHexStringLower(md5) == Str(req, "sign");
        }

        /// <summary>
        /// A field as the client wrote it into the sign text (missing or null as "").
        /// </summary>
        static string Str(JsonElement req, string name)
        {
            if (req.ValueKind != JsonValueKind.Object || !req.TryGetProperty(name, out JsonElement e))
            {
                return "";
            }
            switch (e.ValueKind)
            {
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    return e.GetRawText();
                default:
                    return "";
            }
        }

        static string Json(object value)
        {
            return JsonSerializer.Serialize(value);
        }

        static void Reply(HttpListenerContext context, int status, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
