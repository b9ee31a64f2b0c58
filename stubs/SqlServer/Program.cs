// Stands in for Microsoft SQL Server (TDS front end over SQLite).
// dotnet SqlServer.dll --data DIR [--init SCRIPT.sql --database NAME] [--port PORT --user USER --password PASSWORD]
//   DIR holds one SQLite file per database, NAME.db. --init makes DIR/NAME.db afresh and runs the T-SQL script in it
//   (batches split by GO lines). With --port it then listens on the loopback address, port PORT, for the SQL login USER/PASSWORD.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServer;

static class Program
{
    static int Main(string[] args)
    {
        var a = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2) a[args[i].TrimStart('-').ToLowerInvariant()] = args[i + 1];
        if (!a.TryGetValue("data", out var vrlKatalog))
        {
            Console.Error.WriteLine("usage: SqlServer --data DIR [--init SCRIPT --database NAME] [--port PORT --user USER --password PASSWORD]");
            return 2;
        }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Directory.CreateDirectory(vrlKatalog);
        if (a.TryGetValue("init", out var vrlSkrypt))
        {
            string vrlPlik = Path.Combine(vrlKatalog, a["database"] + ".db");
            foreach (var p in new[] { "", "-journal" }) File.Delete(vrlPlik + p);
            File.WriteAllBytes(vrlPlik, Array.Empty<byte>());
            using var s = new Silnik(vrlKatalog);
            try
            {
                s.Otworz(a["database"]);
                s.Partia(File.ReadAllText(vrlSkrypt), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), new TdsPisarz(), 0);
            }
            catch (Exception e) when (e is BladSql or Microsoft.Data.Sqlite.SqliteException)
            {
                Console.Error.WriteLine($"{vrlSkrypt}: {e.Message}");
                return 1;
            }
        }
        if (!a.TryGetValue("port", out var vrlPort)) return 0;
        var vrlUst = new Ustawienia(a["user"], a["password"], vrlKatalog);
        var l = new TcpListener(IPAddress.Loopback, int.Parse(vrlPort));
        l.Start();
        Console.WriteLine($"Listening on {IPAddress.Loopback}:{vrlPort}");
        while (true)
        {
            var k = l.AcceptTcpClient();
            new Thread(() => new Sesja(k, vrlUst).Obsluz()) { IsBackground = true }.Start();
        }
    }
}
