// Stand-in for the game's servers (the connector, the image host and the prize server), reached through
// http_proxy. It answers from a folder: a form post with an Action field gets the file named after the
// action; any other request gets the file at its path; a missing file is a 404.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

public static class StandInServer
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: Server FOLDER [PORT]");
            return;
        }
        int port = args.Length > 1 ? int.Parse(args[1]) : 8080;
        Start(args[0], port);
        Console.WriteLine("serving " + Path.GetFullPath(args[0]) + " on port " + port);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(string folder, int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://+:" + port + "/");
        listener.Start();
        new Thread(() => Serve(listener, folder)) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(HttpListener listener, string folder)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            Answer(context, folder);
        }
    }

    static void Answer(HttpListenerContext context, string folder)
    {
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        string action = HttpUtility.ParseQueryString(body)["Action"];
        string path = action ?? Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
        string file = Path.Combine(folder, path);
        Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url + " " + body + " -> " + path);
        using (HttpListenerResponse response = context.Response)
        {
            if (!File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
