// Stand-in for the stats web service that PBInfo calls (see StatsServer.cs):
// `dotnet run --project stubs/Stats -- <port>` serves it on 127.0.0.1:<port> until stopped.
using System;
using System.Globalization;
using System.Threading;

namespace Stats
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8080;
            if (args.Length > 0 && !int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
            {
                Console.Error.WriteLine("usage: Stats <port>");
                return 2;
            }
            var stop = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            using (StatsServer server = StatsServer.Start(port))
            {
                Console.WriteLine("Stats stand-in listening on http://" + server.Address + "/ (host " + StatsServer.HostName + ")");
                stop.Wait();
            }
            return 0;
        }
    }
}
