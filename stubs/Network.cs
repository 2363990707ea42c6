// Stand-in for the engine's legacy networking (Network, NetworkView, RPC), which the phones carry
// over their Bluetooth link: here one TCP connection on 127.0.0.1, the port given by the player's
// pick ("host PORT" / "join PORT" in the host). Messages are handled on the main thread, in frames.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum RPCMode { Others }

    [AttributeUsage (AttributeTargets.Method)]
    public class RPC : Attribute
    {
    }

    public class NetworkView : Behaviour
    {
        /// <summary>Calls the [RPC] method of that name on the other device's object with a NetworkView.</summary>
        public void RPC (string name, RPCMode mode, params object[] args)
        {
            // The mode argument is ignored in this stub: the line always goes to the one linked
            // device, while Unity routes a call by its RPCMode.
            Network.Send (name + "\t" + string.Join ("\t", args.Select (Encode)));
        }

        static string Encode (object a)
        {
            var c = CultureInfo.InvariantCulture;
            if (a is Vector3 v)
                return "v" + v.x.ToString ("R", c) + ";" + v.y.ToString ("R", c) + ";" + v.z.ToString ("R", c);
            return a is int i ? "i" + i.ToString (c) : "s" + a;
        }

        internal static object Decode (string s)
        {
            var c = CultureInfo.InvariantCulture;
            if (s [0] == 'v') {
                var p = s.Substring (1).Split (';').Select (f => float.Parse (f, c)).ToArray ();
                return new Vector3 (p [0], p [1], p [2]);
            }
            return s [0] == 'i' ? int.Parse (s.Substring (1), c) : (object)s.Substring (1);
        }
    }

    public static class Network
    {
        static TcpListener listener;
        static TcpClient link;
        static StreamWriter writer;
        static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action> ();

        internal static bool linked { get { return link != null; } }

        /// <summary>Listens on 127.0.0.1; OnServerInitialized, then OnPlayerConnected when the other device joins.</summary>
        public static void InitializeServer (int connections, int listenPort, bool useNat)
        {
            // The connections and useNat arguments are ignored in this stub.
            listener = new TcpListener (IPAddress.Loopback, listenPort);
            listener.Start ();
            inbox.Enqueue (() => Engine.Broadcast ("OnServerInitialized"));
            listener.AcceptTcpClientAsync ().ContinueWith (t => {
                if (t.IsCompletedSuccessfully)
                    Open (t.Result, "OnPlayerConnected");
            });
        }

        /// <summary>OnConnectedToServer once linked.</summary>
        public static void Connect (string IP, int remotePort)
        {
            try {
                Open (new TcpClient (IP, remotePort), "OnConnectedToServer");
            } catch (SocketException e) {
                // A failed connect is only logged in this stub, while Unity's Connect returns an
                // error code and sends OnFailedToConnect.
                Debug.Log ("Connect failed: " + e.Message);
            }
        }

        static void Open (TcpClient client, string message)
        {
            link = client;
            writer = new StreamWriter (client.GetStream ()) { AutoFlush = true };
            inbox.Enqueue (() => Engine.Broadcast (message));
            var reader = new StreamReader (client.GetStream ());
            new Thread (() => {
                try {
                    for (string line; (line = reader.ReadLine ()) != null;) {
                        string received = line;
                        inbox.Enqueue (() => Receive (received));
                    }
                } catch (IOException) {
                }
            }) { IsBackground = true }.Start ();
        }

        internal static void Send (string line)
        {
            try {
                writer?.WriteLine (line);
            } catch (IOException) {
                Debug.Log ("The other device has left.");
                writer = null;
            }
        }

        static void Receive (string line)
        {
            var parts = line.Split ('\t');
            var args = parts.Skip (1).Where (p => p.Length > 0).Select (NetworkView.Decode).ToArray ();
            // Each behaviour whose object has a NetworkView is tried in this stub, unlike Unity,
            // which calls the RPC only on scripts of the object whose NetworkView matches.
            foreach (var b in Engine.Behaviours.Where (b => b.GetComponent<NetworkView> () != null)) {
                var m = b.GetType ().GetMethod (parts [0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null && m.GetCustomAttribute<RPC> () != null)
                    m.Invoke (b, args);
            }
        }

        /// <summary>Handles what arrived; with a link up, a frame also takes its real time so messages can arrive.</summary>
        internal static void Poll ()
        {
            if (linked)
                Thread.Sleep ((int)(Time.deltaTime * 1000));
            while (inbox.TryDequeue (out var handle))
                handle ();
        }

        internal static void Close ()
        {
            link?.Close ();
            listener?.Stop ();
            link = null;
            listener = null;
            writer = null;
            inbox.Clear ();
        }
    }
}
