// Stand-in for Unity's legacy networking, plain, over loopback: a server listens on 127.0.0.1 at the
// port the scripts give, clients connect to it, RPCs and serialized views travel as lines of text,
// and the master server's host list is a file in UNITY_DATA_DIR that other processes on this
// machine read. Messages from the network are handled at the start of a frame, on the main thread.
// Network.Instantiate makes the object on the calling peer only; other peers are not sent it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum NetworkConnectionError
    {
        NoError = 0,
        CreateSocketOrThreadFailure = -2,
        ConnectionFailed = 15,
    }

    public enum RPCMode
    {
        Server = 0,
        Others = 1,
        All = 2,
    }

    public enum MasterServerEvent
    {
        RegistrationSucceeded = 3,
        HostListReceived = 4,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute
    {
    }

    public struct NetworkPlayer
    {
        public string ipAddress;
        public int port;
    }

    /// <summary>
    /// Carries nothing, so handlers get no sender, timestamp or view, which Unity fills in.
    /// </summary>
    public struct NetworkMessageInfo
    {
    }

    public class HostData
    {
        public string gameType;
        public string gameName;
        public string comment;
        public string[] ip;
        public int port;
    }

    /// <summary>Writes values on the server and reads them, in the same order, on a client.</summary>
    public class BitStream
    {
        internal readonly List<string> values;
        int next;
        public BitStream(List<string> received) { values = received ?? new List<string>(); isReading = received != null; }
        public bool isReading { get; private set; }
        public bool isWriting { get { return !isReading; } }
        /// <summary>
        /// Only bool and int are supported. Unity's BitStream also takes float, Vector3, Quaternion
        /// and more.
        /// </summary>
        public void Serialize(ref bool value) { string v = Next(Network.Encode(value)); value = (bool)Network.Decode(v); }
        public void Serialize(ref int value) { string v = Next(Network.Encode(value)); value = (int)Network.Decode(v); }
        string Next(string written)
        {
            if (isWriting)
                values.Add(written);
            return isWriting ? written : next < values.Count ? values[next++] : written;
        }
    }

    public class NetworkView : Behaviour
    {
        /// <summary>While not connected nothing happens. RPCMode.All also calls the method on this peer.</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            if (!Network.isServer && !Network.isClient)
                return;
            if (mode == RPCMode.All)
                Network.Call(name, args);
            // Server and Others both go to every connected peer, and a server does not pass a
            // client's RPC on. Unity sends Server to the server alone and relays Others to the
            // other clients. Only bool and int arguments survive Encode.
            Network.Send("rpc\t" + name + string.Concat(args.Select(a => "\t" + Network.Encode(a))));
        }
    }

    public static class Network
    {
        static TcpListener listener;
        static readonly List<StreamWriter> peers = new List<StreamWriter>();
        static readonly List<TcpClient> sockets = new List<TcpClient>();
        internal static int port;
        public static bool isServer { get; private set; }
        public static bool isClient { get; private set; }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            try
            {
                listener = new TcpListener(IPAddress.Loopback, listenPort);
                // connections only sets the listen backlog, so any number of clients can join,
                // unlike Unity, which refuses more than that. useNat is ignored.
                listener.Start(connections);
            }
            catch (SocketException e)
            {
                Debug.Log("InitializeServer failed: " + e.Message);
                listener = null;
                return NetworkConnectionError.CreateSocketOrThreadFailure;
            }
            port = listenPort;
            isServer = true;
            var server = listener;
            new Thread(() => Accept(server)) { IsBackground = true }.Start();
            Engine.Post(() => Engine.Broadcast("OnServerInitialized"));
            return NetworkConnectionError.NoError;
        }

        static void Accept(TcpListener server)
        {
            try
            {
                while (true)
                {
                    var client = server.AcceptTcpClient();
                    var remote = (IPEndPoint)client.Client.RemoteEndPoint;
                    Add(client);
                    var player = new NetworkPlayer { ipAddress = remote.Address.ToString(), port = remote.Port };
                    Engine.Post(() => Engine.Broadcast("OnPlayerConnected", player));
                }
            }
            catch (Exception)
            {
                // The listener was closed.
            }
        }

        public static NetworkConnectionError Connect(HostData host)
        {
            var client = new TcpClient();
            try
            {
                client.Connect(host.ip[0], host.port);
            }
            catch (SocketException e)
            {
                Debug.Log("Connect failed: " + e.Message);
                return NetworkConnectionError.ConnectionFailed;
            }
            isClient = true;
            Add(client);
            Engine.Post(() => Engine.Broadcast("OnConnectedToServer"));
            return NetworkConnectionError.NoError;
        }

        static void Add(TcpClient client)
        {
            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
            lock (peers)
            {
                peers.Add(writer);
                sockets.Add(client);
            }
            new Thread(() => Receive(client, writer)) { IsBackground = true }.Start();
        }

        static void Receive(TcpClient client, StreamWriter writer)
        {
            try
            {
                var reader = new StreamReader(client.GetStream());
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var parts = line.Split('\t');
                    Engine.Post(() => Handle(parts));
                }
            }
            catch (Exception)
            {
                // The connection was closed.
            }
            lock (peers)
                peers.Remove(writer);
        }

        static void Handle(string[] parts)
        {
            // Lines read from a connection that has since been closed are dropped.
            if (!isServer && !isClient)
                return;
            var args = parts.Skip(2).Select(Decode).ToArray();
            // Serialized state goes to every view whose object has that name, where Unity matches
            // by view ID.
            if (parts[0] == "rpc")
                Call(parts[1], args);
            else if (parts[0] == "ser")
                foreach (var c in Views().Where(c => c.name == parts[1]))
                    Engine.Send(c, "OnSerializeNetworkView", new BitStream(parts.Skip(2).ToList()), new NetworkMessageInfo());
        }

        /// <summary>Calls the [RPC] method of that name on every script that has one.</summary>
        internal static void Call(string name, object[] args)
        {
            // Every live script with such a method gets the call, where Unity delivers it only to
            // scripts on the sending view's object.
            foreach (var c in Engine.Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                var m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null && m.GetCustomAttribute<RPC>() != null)
                    Engine.Send(c, name, args);
            }
        }

        static IEnumerable<MonoBehaviour> Views()
        {
            return Engine.Live().Where(g => g.networkView).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>Each frame the server writes the views' state and sends it to its clients.</summary>
        internal static void Serialize()
        {
            // Unity sends at Network.sendRate, 15 a second by default, not every frame.
            if (!isServer)
                return;
            foreach (var c in Views())
            {
                var stream = new BitStream(null);
                Engine.Send(c, "OnSerializeNetworkView", stream, new NetworkMessageInfo());
                if (stream.values.Count > 0)
                    Send("ser\t" + c.name + string.Concat(stream.values.Select(v => "\t" + v)));
            }
        }

        internal static void Send(string line)
        {
            lock (peers)
                foreach (var peer in peers.ToList())
                    try { peer.WriteLine(line); } catch (IOException) { peers.Remove(peer); }
        }

        internal static string Encode(object value) { return value is bool ? ((bool)value ? "b1" : "b0") : "i" + value; }
        internal static object Decode(string text) { return text[0] == 'b' ? (object)(text == "b1") : int.Parse(text.Substring(1)); }

        /// <summary>
        /// No OnDisconnectedFromServer or OnPlayerDisconnected message is sent, either here or when
        /// a peer drops, unlike Unity.
        /// </summary>
        public static void Disconnect()
        {
            if (listener != null)
                listener.Stop();
            listener = null;
            lock (peers)
            {
                foreach (var s in sockets)
                    s.Close();
                sockets.Clear();
                peers.Clear();
            }
            isServer = isClient = false;
        }

        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            return Object.Instantiate(prefab, position, rotation);
        }
    }

    /// <summary>The host list: a file in UNITY_DATA_DIR, a line a host, so that other processes on
    /// this machine find it. Hosts of processes that have ended are passed over.</summary>
    public static class MasterServer
    {
        static HostData[] hostList = new HostData[0];
        static string File { get { return Path.Combine(Application.persistentDataPath, "MasterServer.txt"); } }
        static readonly int pid = Environment.ProcessId;

        static List<string[]> Read()
        {
            if (!System.IO.File.Exists(File))
                return new List<string[]>();
            return System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).Where(p => p.Length == 5 && Alive(int.Parse(p[4]))).ToList();
        }

        static bool Alive(int id)
        {
            try { return !System.Diagnostics.Process.GetProcessById(id).HasExited; }
            catch (ArgumentException) { return false; }
        }

        static void Write(IEnumerable<string[]> hosts) { System.IO.File.WriteAllLines(File, hosts.Select(h => string.Join("\t", h))); }

        public static void RegisterHost(string gameTypeName, string gameName, string comment)
        {
            var hosts = Read().Where(h => h[4] != pid.ToString()).ToList();
            hosts.Add(new[] { gameTypeName, gameName, comment, Network.port.ToString(), pid.ToString() });
            Write(hosts);
            Engine.Post(() => Engine.Broadcast("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded));
        }

        public static void UnregisterHost()
        {
            Write(Read().Where(h => h[4] != pid.ToString()));
        }

        public static void RequestHostList(string gameTypeName)
        {
            // The list is filled at once and no HostListReceived event is broadcast. Unity sends
            // OnMasterServerEvent with that event when the list arrives.
            hostList = Read().Where(h => h[0] == gameTypeName).Select(h => new HostData
            {
                gameType = h[0], gameName = h[1], comment = h[2], ip = new[] { "127.0.0.1" }, port = int.Parse(h[3]),
            }).ToArray();
        }

        public static HostData[] PollHostList() { return hostList; }

        internal static void Clear() { hostList = new HostData[0]; }
    }
}
