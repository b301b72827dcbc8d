// Stand-in of the association's web API (.../wp-json/app/v1/), which can't be reached from this
// machine: a small HTTP server on 127.0.0.1 that serves the members and feeds kept in data/.
// login2 checks a member's credentials and issues a new token; every feed answers only to a valid
// token (?t=...), in the shape that the app reads: category feeds as an object keyed by category
// id, lists as an array. Any other address answers 404.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace DallaTix.Server
{
    public class ApiServer
    {
        public const string ApiPath = "/wp-json/app/v1/";
        static readonly string[] CategoryFeeds = { "cat-news", "cat-formazione", "cat-servizi", "cat-convenzioni" };
        static readonly string[] ListFeeds = { "news", "formazione", "servizi", "bandi", "convenzioni" };

        readonly HttpListener listener = new HttpListener();
        readonly string dataDir;
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        public ApiServer(int port, string dataDir)
        {
            this.dataDir = dataDir;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    Answer(context);
                }
            });
        }

        public void Stop() => listener.Close();

        void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var query = context.Request.QueryString;
            var response = context.Response;
            JObject body = null;
            if (path.StartsWith(ApiPath))
            {
                var feed = path.Substring(ApiPath.Length).Trim('/');
                if (feed == "login2")
                    body = Login(query["u"], query["p"]);
                else if (CategoryFeeds.Contains(feed) || ListFeeds.Contains(feed))
                    body = tokens.ContainsKey(query["t"] ?? "") ? Feed(feed) : Error("Token non valido o scaduto");
            }
            if (body == null)
                response.StatusCode = 404;
            var bytes = Encoding.UTF8.GetBytes(body?.ToString() ?? "Not Found");
            response.ContentType = body != null ? "application/json; charset=utf-8" : "text/plain";
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        JObject Login(string username, string password)
        {
            var member = Read("members").Children<JObject>()
                .FirstOrDefault(m => (string)m["user_login"] == username && (string)m["password"] == password);
            if (member == null)
                return Error("Username o password non corretti");
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = username;
            var user = (JObject)member.DeepClone();
            user.Remove("password");
            return new JObject { ["status"] = true, ["token"] = token, ["user"] = user };
        }

        JObject Feed(string feed)
        {
            var items = Read(feed);
            if (feed.StartsWith("cat-"))
                items = new JObject(items.Children<JObject>().Select(category => new JProperty((string)category["id"], category)));
            return new JObject { ["status"] = true, ["items"] = items };
        }

        JToken Read(string name) => JToken.Parse(File.ReadAllText(Path.Combine(dataDir, name + ".json")));

        static JObject Error(string message) => new JObject { ["status"] = false, ["error"] = message };
    }
}
