// Stands in for the CRM server the add-in talks to (its SOAP service at <host>/soap.php, see
// SoapService.cs and CrmStore.cs), and for the two other remote addresses the add-in names: the
// update feed (GET /updates/OOP-updates.xml and the file it names) and the licence server
// (POST /external/api.php), which refuses every request.
//   mono CrmServer.exe --port 8088 --db crm.db --user demo --password demo [--ldap-key KEY] [--http-auth user:pass] [--listen +]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace CrmServer
{
    public static class Program
    {
        static string httpAuth;
        static SoapService soap;
        static string updatesDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updates");

        public static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                opt[args[i].TrimStart('-')] = args[i + 1];
            }
            if (!opt.ContainsKey("port") || !opt.ContainsKey("db") || !opt.ContainsKey("user") || !opt.ContainsKey("password"))
            {
                Console.Error.WriteLine("usage: CrmServer.exe --port PORT --db FILE --user NAME --password PASS [--ldap-key KEY] [--http-auth USER:PASS] [--listen +]");
                return 2;
            }
            opt.TryGetValue("http-auth", out httpAuth);
            string ldapKey;
            opt.TryGetValue("ldap-key", out ldapKey);

            var store = new CrmStore(opt["db"]);
            store.EnsureUser(opt["user"], opt["password"]);
            soap = new SoapService(store, ldapKey);

            var listener = new HttpListener();
            // --listen + answers every address and host name: a client never sends a request for a
            // loopback address through a proxy, so the proxy test names this machine otherwise.
            string listen;
            listener.Prefixes.Add("http://" + (opt.TryGetValue("listen", out listen) ? listen : "127.0.0.1") + ":" + opt["port"] + "/");
            listener.Start();
            Console.WriteLine("CRM stand-in listening on " + string.Join(" ", listener.Prefixes) + " (db " + opt["db"] + ", user " + opt["user"] + ")");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse resp = ctx.Response;
            string path = req.Url.AbsolutePath;
            try
            {
                if (path.StartsWith("/updates/"))
                {
                    ServeUpdate(req, resp, Path.GetFileName(path));
                }
                else if (path == "/external/api.php" && req.HttpMethod == "POST")
                {
                    // The licence server: reads the form (method=...&post_data=JSON) and refuses.
                    string form = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    Console.WriteLine("licence request refused: " + form.Split('&')[0]);
                    Send(resp, 200, "application/json", "{\"activated\":\"false\",\"trial_sent\":\"false\",\"registered\":\"false\"}");
                }
                else if (!Authorized(req))
                {
                    resp.AddHeader("WWW-Authenticate", "Basic realm=\"CRM\"");
                    Send(resp, 401, "text/plain", "Unauthorized");
                }
                else if (path.EndsWith("/soap.php") && req.HttpMethod == "POST")
                {
                    string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    int status;
                    string reply = soap.Handle(body, out status);
                    Send(resp, status, "text/xml; charset=utf-8", reply);
                }
                else if (path == "/" || path.EndsWith("/soap.php") || path.EndsWith("/index.php"))
                {
                    // SetupClient's HEAD (or GET, with HTTP authentication) probe and the settings
                    // screen's HTTP authentication test.
                    Send(resp, 200, "text/plain", req.HttpMethod == "HEAD" ? null : "CRM stand-in");
                }
                else
                {
                    Send(resp, 404, "text/plain", "Not found");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(req.HttpMethod + " " + path + ": " + e);
                try { Send(resp, 500, "text/plain", e.Message); } catch (Exception) { }
            }
        }

        static bool Authorized(HttpListenerRequest req)
        {
            if (httpAuth == null)
            {
                return true;
            }
            string header = req.Headers["Authorization"];
            return header != null && header.StartsWith("Basic ")
                && Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6).Trim())) == httpAuth;
        }

        // The feed names its download as {server}/updates/<file>: {server} becomes this listener's address.
        static void ServeUpdate(HttpListenerRequest req, HttpListenerResponse resp, string file)
        {
            string full = Path.Combine(updatesDir, file);
            if (file == "" || !File.Exists(full))
            {
                Send(resp, 404, "text/plain", "Not found");
            }
            else if (file.EndsWith(".xml"))
            {
                Send(resp, 200, "text/xml; charset=utf-8", File.ReadAllText(full).Replace("{server}", "http://" + req.Url.Authority));
            }
            else
            {
                byte[] data = File.ReadAllBytes(full);
                resp.StatusCode = 200;
                resp.ContentType = "application/zip";
                resp.ContentLength64 = data.Length;
                resp.OutputStream.Write(data, 0, data.Length);
                resp.Close();
            }
        }

        static void Send(HttpListenerResponse resp, int status, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            resp.StatusCode = status;
            resp.ContentType = type;
            resp.ContentLength64 = data.Length;
            if (text != null)
            {
                resp.OutputStream.Write(data, 0, data.Length);
            }
            resp.Close();
        }
    }
}
