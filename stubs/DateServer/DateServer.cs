// Stand-in for the date server that DailyRewardDownloader asks ("GetTime.php"): answers every GET on
// 127.0.0.1 with the current local date and time as dd.MM.yyyy/HH:mm:ss.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class DateServer
{
    private const string DATE_FORMAT = "dd.MM.yyyy/HH:mm:ss";

    private static HttpListener listener;

    public static string Start(int port)
    {
        if (port == 0)
        {
            port = GetFreePort();
        }

        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();

        Thread thread = new Thread(Serve);
        thread.IsBackground = true;
        thread.Start(listener);

        return "http://127.0.0.1:" + port + "/GetTime.php";
    }

    public static void Stop()
    {
        if (listener != null)
        {
            listener.Close();
            listener = null;
        }
    }

    private static int GetFreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private static void Serve(object state)
    {
        HttpListener server = (HttpListener)state;

        while (server.IsListening)
        {
            try
            {
                Answer(server.GetContext());
            }
            catch (Exception)
            {
                // The listener was stopped or the client went away.
            }
        }
    }

    private static void Answer(HttpListenerContext context)
    {
        string now = DateTime.Now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        byte[] body = Encoding.UTF8.GetBytes(now);

        context.Response.ContentType = "text/plain";
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.OutputStream.Close();
    }
}
