// Stand-in for the game server: keeps one player's state in memory, seeded from the player*.json
// files in its data folder, and answers each action (POST /<action>, a JSON array of arguments)
// with {"code": .., "data": ..} worked out from that state and the request.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public static readonly string DefaultDataDir = Path.Combine(AppContext.BaseDirectory, "GameServerData");
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataDir;
        private Thread _thread;
        private volatile bool _stopped;

        /// <summary>The player's state; actions read and change it.</summary>
        public JsonData Player;

        public Server(string address, string dataDir)
        {
            Address = address.TrimEnd('/');
            _dataDir = dataDir;
            _listener.Prefixes.Add(Address + "/");
            Player = new JsonData();
            foreach (string file in Directory.GetFiles(dataDir, "player*.json").OrderBy(f => f))
            {
                JsonData seed = JsonMapper.ToObject(File.ReadAllText(file));
                foreach (string key in seed.Keys)
                {
                    Player[key] = seed[key];
                }
            }
        }

        public string Address { get; private set; }

        public static void Main(string[] args)
        {
            var server = new Server(args.Length > 0 ? args[0] : "http://127.0.0.1:18080", DefaultDataDir);
            server.Start();
            Console.WriteLine("Game server on " + server.Address);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _stopped = true;
            _listener.Close();
        }

        private void Loop()
        {
            while (!_stopped)
            {
                try
                {
                    Handle(_listener.GetContext());
                }
                catch (Exception) when (_stopped)
                {
                    // Stop closed the listener, while waiting or in the middle of an answer.
                    return;
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string action = context.Request.Url.AbsolutePath.Trim('/');
            if (context.Request.HttpMethod == "GET")
            {
                ServeFile(context, action);
                return;
            }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var request = new Request
            {
                Args = string.IsNullOrEmpty(body) ? new JsonData() : JsonMapper.ToObject(body),
            };
            MethodInfo handler = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttribute<ActionAttribute>()?.Name == action);
            var reply = new JsonData();
            if (handler == null)
            {
                context.Response.StatusCode = 404;
                Write(context, "no action " + action);
                return;
            }
            try
            {
                lock (this)
                {
                    reply["data"] = (JsonData)handler.Invoke(this, new object[] { request });
                }
                reply["code"] = 0;
            }
            catch (TargetInvocationException e) when (e.InnerException is ServerError)
            {
                reply["data"] = null;
                reply["code"] = ((ServerError)e.InnerException).Code;
            }
            catch (TargetInvocationException e)
            {
                reply["data"] = null;
                reply["code"] = 500;
                Console.WriteLine("[Server] " + action + " failed: " + e.InnerException.Message);
            }
            reply["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Console.WriteLine("[Server] " + action + " " + body + " -> " + reply["code"]);
            Write(context, reply.ToJson());
        }

        private static void Write(HttpListenerContext context, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private int Int(string key)
        {
            return int.Parse(Player[key].ToString());
        }

        /// <summary>The player's amount of an item, 0 when none is held.</summary>
        private int ItemAmount(string itemId)
        {
            JsonData items = Player["items"];
            return items.Keys.Contains(itemId) ? int.Parse(items[itemId].ToString()) : 0;
        }

        /// <summary>Adds the items (type 1) of flat (type, id, count) triples to the player's bag.</summary>
        private void AddItems(JsonData triples)
        {
            for (int i = 0; i + 2 < triples.Count; i += 3)
            {
                if ((int)triples[i] == 1)
                {
                    string id = triples[i + 1].ToString();
                    Player["items"][id] = ItemAmount(id) + (int)triples[i + 2];
                }
            }
        }

        /// <summary>Builds a JSON array of the given values.</summary>
        private static JsonData Array(params object[] values)
        {
            var array = new JsonData();
            array.SetJsonType(JsonType.Array);
            foreach (object v in values)
            {
                array.Add(v as JsonData ?? new JsonData(v));
            }
            return array;
        }
    }

    public class Request
    {
        public JsonData Args;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ActionAttribute : Attribute
    {
        public ActionAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>Thrown by an action to answer with an error code.</summary>
    public class ServerError : Exception
    {
        public ServerError(int code) : base("error " + code) { Code = code; }
        public int Code { get; private set; }
    }
}
