// Stand-in for Microsoft SQL Server (which can't be had here): listens on 127.0.0.1 and serves each
// client connection on its own thread. Usage: SqlServer --port 1433 --data DIR --schema FILE
using System.Net;
using System.Net.Sockets;

var options = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2) options[args[i].TrimStart('-')] = args[i + 1];
string dataDir = Path.GetFullPath(options.GetValueOrDefault("data", "."));
Directory.CreateDirectory(dataDir);
var engine = new Engine(dataDir, options.GetValueOrDefault("schema", ""));
var listener = new TcpListener(IPAddress.Loopback, int.Parse(options.GetValueOrDefault("port", "1433")));
listener.Start();
Console.WriteLine("SQL Server stand-in on " + listener.LocalEndpoint + ", data in " + dataDir);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() =>
    {
        using (client)
        {
            try { new TdsSession(client, engine).Run(); }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }
    }) { IsBackground = true }.Start();
}
