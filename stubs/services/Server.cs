// Stand-in for the web services that nordelor and dalneRix call: their hosts can't be reached here.
// One small HTTP server on 127.0.0.1. Programs reach it through ServiceRedirect, so a request for
// http(s)://<host>/<path> arrives as /<host>/<path>. Each service is a static method marked [Service("<host>/<path>")]
// in one of the files beside this one ("<host>/<folder>/*" takes any path below that folder); the data lives in SQLite files in the data folder.
//   mono services.exe [port] [dataFolder]      (defaults: 18080, ./data beside the program)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using Mono.Data.Sqlite;

namespace LocalServices
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ServiceAttribute : Attribute
    {
        public readonly string Path;
        public ServiceAttribute(string path) { Path = path.ToLowerInvariant(); }
    }

    public class Request
    {
        public HttpListenerContext Context;
        public string Path;               // <host>/<path>, as the program asked for it
        public NameValueCollection Form;  // query string and url-encoded body
        public string Body;
        public string Reply = "";
        public byte[] ReplyBytes;
        public int Status = 200;
    }

    public static class Server
    {
        public static string DataFolder;
        static readonly Dictionary<string, MethodInfo> services = new Dictionary<string, MethodInfo>();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            DataFolder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Directory.CreateDirectory(DataFolder);
            BatchWorker.Start();
            foreach (MethodInfo m in typeof(Server).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                foreach (ServiceAttribute a in m.GetCustomAttributes(typeof(ServiceAttribute), false))
                    services[a.Path] = m;

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("services on http://127.0.0.1:{0}/ data {1}", port, DataFolder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Handle(context); }
                catch (Exception err) { Console.WriteLine(err); }
            }
        }

        // services.db in the data folder, with the tables (create ... if not exists) that a service file needs
        internal static SqliteConnection Open(string schema)
        {
            var con = new SqliteConnection("Data Source=" + Path.Combine(DataFolder, "services.db") + ";Version=3");
            con.Open();
            Command(con, schema).ExecuteNonQuery();
            return con;
        }

        internal static SqliteCommand Command(SqliteConnection con, string sql, params object[] values)
        {
            var cmd = new SqliteCommand(sql, con);
            foreach (object v in values) cmd.Parameters.Add(new SqliteParameter { Value = v ?? "" });
            return cmd;
        }

        static void Handle(HttpListenerContext context)
        {
            Request r = new Request { Context = context };
            r.Path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
            using (StreamReader sr = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                r.Body = sr.ReadToEnd();
            r.Form = HttpUtility.ParseQueryString(context.Request.Url.Query.TrimStart('?'), Encoding.UTF8);
            if ((context.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded") || !r.Body.TrimStart().StartsWith("<"))
                r.Form.Add(HttpUtility.ParseQueryString(r.Body, Encoding.UTF8));
            Console.WriteLine("{0} {1}", context.Request.HttpMethod, r.Path);

            MethodInfo m;
            string key = r.Path.ToLowerInvariant(), folder = key;
            bool found = services.TryGetValue(key, out m);
            while (!found && folder.Contains("/"))
            {
                folder = folder.Substring(0, folder.LastIndexOf('/'));
                found = services.TryGetValue(folder + "/*", out m);
            }
            if (found)
            {
                try { m.Invoke(null, new object[] { r }); }
                catch (TargetInvocationException err) { Console.WriteLine(err.InnerException); r.Status = 500; r.Reply = err.InnerException.Message; }
            }
            else
            {
                r.Status = 404;
                r.Reply = "no service " + r.Path;
            }
            byte[] bytes = r.ReplyBytes ?? Encoding.UTF8.GetBytes(r.Reply);
            context.Response.StatusCode = r.Status;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
