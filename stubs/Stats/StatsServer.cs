// Stand-in for the stats web service (stats.app-studio.example) that PBInfo calls:
// pb_listener2.php (run log -> user id and app id) and app_event_listener.php (game events).
// A small HTTP/1.1 server bound to 127.0.0.1 only; state is kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stats
{
    /// <summary>One run log that a device sent to pb_listener2.php.</summary>
    public sealed class StatsLogEntry
    {
        public string UniqueId, UserId, AppId, Platform, OsVersion, AppVersion, BundleId, AppName;
        public int LastRunTime;
        public override string ToString()
        {
            return "user " + UserId + " device " + UniqueId + " app " + AppId + " (" + BundleId + ", " + AppName + ") "
                + Platform + " " + OsVersion + " " + AppVersion + " last run " + LastRunTime + "s";
        }
    }

    /// <summary>One event that a device sent to app_event_listener.php.</summary>
    public sealed class StatsEvent
    {
        public string AppId, Platform, Name;
        public override string ToString() { return Name + " (app " + AppId + ", " + Platform + ")"; }
    }

    /// <summary>
    /// The stats service stand-in. Start it with <see cref="Start"/> (port 0 picks a free port),
    /// point the Unity stand-in's WWW host map at <see cref="Address"/>, stop it with Dispose/Stop.
    /// </summary>
    public sealed class StatsServer : IDisposable
    {
        /// <summary>The XOR key PBInfo encodes the "a=" parameter with.</summary>
        public const string XorKey = "YOUR_XOR_KEY";
        /// <summary>The app key PBInfo sends inside the encoded text.</summary>
        public const string AppKey = "YOUR_APP_KEY";
        /// <summary>The host name the game's URLs name.</summary>
        public const string HostName = "stats.app-studio.example";

        private readonly TcpListener m_listener;
        private readonly Thread m_thread;
        private volatile bool m_running;
        private readonly object m_lock = new object();

        private readonly Dictionary<string, int> m_userIds = new Dictionary<string, int>();
        private readonly Dictionary<string, int> m_visits = new Dictionary<string, int>();
        private readonly Dictionary<string, int> m_appIds = new Dictionary<string, int>(StringComparer.Ordinal);
        private readonly List<StatsLogEntry> m_logs = new List<StatsLogEntry>();
        private readonly List<StatsEvent> m_events = new List<StatsEvent>();
        private int m_nextUserId = 1001;
        private int m_nextAppId = 14;

        /// <summary>Prints each request it answers to standard output (default true).</summary>
        public bool Verbose = true;

        public int Port { get; private set; }
        /// <summary>"127.0.0.1:port", the value for the WWW host map.</summary>
        public string Address { get { return "127.0.0.1:" + Port; } }

        private StatsServer(int port)
        {
            // the apps the service knows: Word Search was registered as app 13
            m_appIds["com.valranix.wordgames1.wordsearch"] = 13;

            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_running = true;
            m_thread = new Thread(AcceptLoop) { IsBackground = true, Name = "StatsServer" };
            m_thread.Start();
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 = any free port).</summary>
        public static StatsServer Start(int port)
        {
            return new StatsServer(port);
        }

        /// <summary>Run logs received so far (a copy).</summary>
        public List<StatsLogEntry> Logs { get { lock (m_lock) return new List<StatsLogEntry>(m_logs); } }
        /// <summary>Events received so far (a copy).</summary>
        public List<StatsEvent> Events { get { lock (m_lock) return new List<StatsEvent>(m_events); } }

        /// <summary>The user id given to a device's unique id, or null.</summary>
        public string UserIdFor(string uniqueId)
        {
            lock (m_lock) { int id; return m_userIds.TryGetValue(uniqueId, out id) ? id.ToString(CultureInfo.InvariantCulture) : null; }
        }

        public void Stop()
        {
            if (!m_running) return;
            m_running = false;
            try { m_listener.Stop(); } catch (Exception) { }
            m_thread.Join(2000);
        }

        public void Dispose() { Stop(); }

        // ---------------------------------------------------------------- HTTP

        private void AcceptLoop()
        {
            while (m_running)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (Exception) { if (!m_running) return; continue; }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 5000;
                    NetworkStream stream = client.GetStream();
                    string head = ReadHead(stream);
                    if (head == null) return;
                    string requestLine = head.Split(new[] { "\r\n" }, StringSplitOptions.None)[0];
                    string[] parts = requestLine.Split(' ');
                    int status;
                    string body;
                    if (parts.Length < 2 || (parts[0] != "GET" && parts[0] != "POST"))
                    {
                        status = 405; body = "method not allowed";
                    }
                    else
                    {
                        body = Handle(parts[1], out status);
                    }
                    byte[] bodyBytes = Encoding.UTF8.GetBytes(body);
                    string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Error";
                    string response = "HTTP/1.1 " + status + " " + reason + "\r\n"
                        + "Content-Type: text/plain; charset=utf-8\r\n"
                        + "Content-Length: " + bodyBytes.Length + "\r\n"
                        + "Connection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(response);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(bodyBytes, 0, bodyBytes.Length);
                    stream.Flush();
                }
                catch (Exception e)
                {
                    if (Verbose) Console.WriteLine("[Stats] connection error: " + e.Message);
                }
            }
        }

        private static string ReadHead(Stream stream)
        {
            var buffer = new MemoryStream();
            int matched = 0;
            byte[] end = { 13, 10, 13, 10 };
            while (buffer.Length < 16384)
            {
                int b = stream.ReadByte();
                if (b < 0) break;
                buffer.WriteByte((byte)b);
                matched = (b == end[matched]) ? matched + 1 : (b == 13 ? 1 : 0);
                if (matched == 4) break;
            }
            if (buffer.Length == 0) return null;
            return Encoding.ASCII.GetString(buffer.ToArray());
        }

        // ---------------------------------------------------------------- service

        /// <summary>Answers one request target ("/path?query").</summary>
        private string Handle(string target, out int status)
        {
            string path = target, query = string.Empty;
            int q = target.IndexOf('?');
            if (q >= 0) { path = target.Substring(0, q); query = target.Substring(q + 1); }
            string a = QueryValue(query, "a");

            string answer;
            if (path.EndsWith("/pb_listener2.php", StringComparison.Ordinal))
            {
                status = 200;
                answer = LogRun(a);
            }
            else if (path.EndsWith("/app_event_listener.php", StringComparison.Ordinal))
            {
                status = 200;
                answer = LogEvent(a);
            }
            else
            {
                status = 404;
                answer = "not found";
            }
            if (Verbose) Console.WriteLine("[Stats] " + path + " -> " + answer);
            return answer;
        }

        private string LogRun(string a)
        {
            string text = Decode(a);
            if (text == null) return "0,bad request";
            // userID;uniqueID;appKey;platform;osVersion;appID;appVersion;lastRunTime[;;bundleID;appName]
            string[] f = text.Split(';');
            if (f.Length < 8) return "0,bad request";
            if (f[2] != AppKey) return "0,invalid key";

            lock (m_lock)
            {
                string uniqueId = f[1];
                int userId;
                if (!m_userIds.TryGetValue(uniqueId, out userId))
                {
                    userId = m_nextUserId++;
                    m_userIds[uniqueId] = userId;
                }
                int visits;
                m_visits.TryGetValue(uniqueId, out visits);
                m_visits[uniqueId] = ++visits;

                string bundleId = f.Length > 9 ? f[9] : string.Empty;
                string appName = f.Length > 10 ? f[10] : string.Empty;
                string appId = f[5];
                if (appId == "0" || appId.Length == 0)
                {
                    string appKey = bundleId.Length > 0 ? bundleId : appName;
                    int id;
                    if (appKey.Length == 0) return "0,unknown app";
                    if (!m_appIds.TryGetValue(appKey, out id))
                    {
                        id = m_nextAppId++;
                        m_appIds[appKey] = id;
                    }
                    appId = id.ToString(CultureInfo.InvariantCulture);
                }
                int lastRun;
                int.TryParse(f[7], NumberStyles.Integer, CultureInfo.InvariantCulture, out lastRun);
                var entry = new StatsLogEntry
                {
                    UniqueId = uniqueId, UserId = userId.ToString(CultureInfo.InvariantCulture), AppId = appId,
                    Platform = f[3], OsVersion = f[4], AppVersion = f[6], LastRunTime = lastRun,
                    BundleId = bundleId, AppName = appName,
                };
                m_logs.Add(entry);
                if (Verbose) Console.WriteLine("[Stats] run log: " + entry);
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // 1,<userId>,<visits of this device>,<server time>,<appId>
                return "1," + userId + "," + visits + "," + now + "," + appId;
            }
        }

        private string LogEvent(string a)
        {
            string text = Decode(a);
            if (text == null) return "0,bad request";
            // appID;platform;appKey;eventName
            string[] f = text.Split(';');
            if (f.Length < 4) return "0,bad request";
            if (f[2] != AppKey) return "0,invalid key";
            var ev = new StatsEvent { AppId = f[0], Platform = f[1], Name = f[3] };
            lock (m_lock) m_events.Add(ev);
            if (Verbose) Console.WriteLine("[Stats] event: " + ev);
            return "1,ok";
        }

        private static string QueryValue(string query, string name)
        {
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                string key = eq >= 0 ? pair.Substring(0, eq) : pair;
                if (key == name) return Uri.UnescapeDataString(eq >= 0 ? pair.Substring(eq + 1) : string.Empty);
            }
            return null;
        }

        /// <summary>Hex of the text XORed with the key -> the text (null if it is not hex).</summary>
        public static string Decode(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0) return null;
            var sb = new StringBuilder(hex.Length / 2);
            for (int i = 0; i < hex.Length / 2; i++)
            {
                int b;
                if (!int.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b)) return null;
                sb.Append((char)(b ^ (XorKey[i % XorKey.Length] & 0xFF)));
            }
            return sb.ToString();
        }
    }
}
