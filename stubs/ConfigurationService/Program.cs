// Stand-in for the ValraVia configuration web service used for tests and runs in this repository; not part of the product.
// Usage: ConfigurationService <port> [tenders file]
// Listens on http://127.0.0.1:<port>/ and keeps, in memory, what ValraVia.WebServiceClient tells it, starting
// with the store's tenders in the tenders file when one is given (lines as PUT /tenders takes them):
//   PUT /tenders   the store's tenders, one per line: id, code, description, name, type, subtype, removable
//   GET /tenders?type=T&removableOnly=B&subType=S   those of type T (only removable ones when B, only subtype S when given)
//   PUT /cashout   the gift card cash-out: item id, tender code, item description, display description
//   GET /cashout   the cash-out last told (empty when none)
// Fields are URL-escaped and separated by tabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ConfigurationServiceStandIn
{
    public static class Program
    {
        static List<string[]> tenders = new List<string[]>();
        static string cashout = string.Empty;

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: ConfigurationService <port> [tenders file]");
                return 2;
            }
            if (args.Length > 1)
                tenders = Tenders(File.ReadAllText(args[1]));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"configuration service on http://127.0.0.1:{port}/");
            while (true)
            {
                var context = listener.GetContext();
                try { Handle(context); }
                catch (Exception e) { Reply(context, 500, e.Message); }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            string route = request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/');
            switch (route)
            {
                case "PUT /tenders":
                    tenders = Tenders(body);
                    Reply(context, 200, string.Empty);
                    break;
                case "GET /tenders":
                    string type = request.QueryString["type"], subType = request.QueryString["subType"];
                    bool removableOnly = bool.TryParse(request.QueryString["removableOnly"], out bool b) && b;
                    var found = tenders.Where(f => f[4] == type
                                                   && (!removableOnly || Uri.UnescapeDataString(f[6]) == "True")
                                                   && (string.IsNullOrEmpty(subType) || f[5] == subType));
                    Reply(context, 200, string.Join("\n", found.Select(f => string.Join("\t", f))));
                    break;
                case "PUT /cashout":
                    cashout = body;
                    Reply(context, 200, string.Empty);
                    break;
                case "GET /cashout":
                    Reply(context, 200, cashout);
                    break;
                default:
                    Reply(context, 404, "no such call");
                    break;
            }
        }

        static List<string[]> Tenders(string lines)
        {
            return lines.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')).ToList();
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
