// Replacement for the public time service that FBTournamentTimeManager asks for the current time.
// A small HTTP responder on 127.0.0.1, port from the first argument; the game reaches it through the
// standard http_proxy setting. A GET with zone=Z gets {"status":"OK","timestamp":T}, T being the
// current local time in zone Z as Unix seconds; an unknown zone gets {"status":"FAIL"}; anything
// else gets 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public static class TimeApi
{
    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("Time service replacement on 127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static TcpListener Start(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
        return listener;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            string body = request.Length > 1 && request[0] == "GET" ? Answer(request[1]) : null;
            string status = body == null ? "404 Not Found" : "200 OK";
            body = body ?? "";
            byte[] response = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/json\r\nContent-Length: "
                + Encoding.UTF8.GetByteCount(body) + "\r\nConnection: close\r\n\r\n" + body);
            stream.Write(response, 0, response.Length);
        }
    }

    /// <summary>
    /// The request target may be a path or, through a proxy, a whole address.
    /// </summary>
    public static string Answer(string target)
    {
        string zone = HttpUtility.ParseQueryString(new Uri(new Uri("http://localhost/"), target).Query)["zone"];
        if (zone == null)
        {
            return null;
        }
        try
        {
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(zone));
            return "{\"status\":\"OK\",\"timestamp\":" + (long)(local - DateTime.UnixEpoch).TotalSeconds + "}";
        }
        catch (Exception e) when (e is TimeZoneNotFoundException || e is InvalidTimeZoneException)
        {
            return "{\"status\":\"FAIL\"}";
        }
    }
}
