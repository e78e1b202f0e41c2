// Stand-in for the message server (port 5656) and a workstation (port 5657), hosts that these
// machines lack: it listens on 127.0.0.1 and shows each message number it receives.
using System.Net;
using System.Net.Sockets;

foreach (int port in new[] { 5656, 5657 })
{
    var listener = new TcpListener(IPAddress.Loopback, port);
    listener.Start();
    new Thread(() =>
    {
        while (true)
        {
            using var client = listener.AcceptTcpClient();
            string number = new StreamReader(client.GetStream()).ReadToEnd();
            if (number != "")
                Console.WriteLine((port == 5656 ? "message server" : "workstation") + " received message " + number);
        }
    }).Start();
}
Console.WriteLine("message server stand-in listening on 127.0.0.1:5656 and 5657");
