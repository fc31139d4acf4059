/*
 * Hosts the server in-process for ServerTests. It swaps Console.In and Console.Out for the whole
 * process, then runs the server's non-public Main on a background thread. Start waits until the
 * startup text "服务已启动" has been printed once for each start so far. Type queues a line for the
 * server's ReadLine, and Stop types an empty line and joins the thread. Every printed character
 * collects in one ConsoleOutput, so tests take a mark from Length and read only what came after it
 * with Since. Proxy opens duplex channels from the "ImplementService" endpoint config, optionally
 * through a Relay that makes the connection come from another loopback address.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Server.IContract;

namespace Backend.Tests
{
    /// <summary>
    /// Runs the server's own Program.Main on the test config's loopback endpoint, typing at its
    /// console through Console.In and reading everything printed through Console.Out.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The real console is captured when the fixture is built, so that Dispose can put it back.
        /// </summary>
        private readonly TextReader stdin = Console.In;
        private readonly TextWriter stdout = Console.Out;
        private readonly ConsoleInput input = new ConsoleInput();
        private readonly MethodInfo main = System.Type.GetType("Server.WcfService.Program, Server").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        private Thread server;
        private int starts;

        public readonly ConsoleOutput Output = new ConsoleOutput();

        public ServerFixture()
        {
            // These redirect the whole process, which is only workable because the assembly runs
            // no tests in parallel.
            Console.SetIn(input);
            Console.SetOut(Output);
            Start();
        }

        public void Start()
        {
            // As a background thread, a server that never returns cannot keep the test process
            // alive. Main gets an empty argument array.
            server = new Thread(() => main.Invoke(null, new object[] { new string[0] })) { IsBackground = true };
            server.Start();
            starts++;
            // Output is never cleared, so the count is cumulative. After one Stop and Start, the
            // wait is for the second occurrence.
            WaitFor(() => Output.Count("服务已启动") == starts);
        }

        /// <summary>
        /// A line typed at the server's console; an empty line stops it.
        /// </summary>
        public void Type(string line)
        {
            input.Lines.Add(line);
        }

        public void Stop()
        {
            Type("");
            // Waits, with no time limit, for Main to return after reading the empty line.
            server.Join();
        }

        public void Dispose()
        {
            Stop();
            Console.SetIn(stdin);
            Console.SetOut(stdout);
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms and throws TimeoutException once 20 seconds have passed with the
            // condition still false.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                {
                    throw new TimeoutException();
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// A proxy of its own on the test config's client endpoint; with a relay, its socket
        /// reaches the server through it.
        /// </summary>
        public static IWcfContract Proxy(object callback, Relay relay = null)
        {
            // The callback object is wrapped in an InstanceContext, so the server's callbacks on
            // this channel call it.
            var factory = new DuplexChannelFactory<IWcfContract>(new InstanceContext(callback), "ImplementService");
            // The overload with a via URI keeps the server's endpoint address as the message
            // target but opens the socket to the relay's port.
            return relay == null ? factory.CreateChannel()
                : factory.CreateChannel(factory.Endpoint.Address, new Uri("net.tcp://127.0.0.1:" + relay.Port + "/ImplementService"));
        }

        private class ConsoleInput : TextReader
        {
            /// <summary>
            /// Take blocks until a line is added, so the server's ReadLine waits for Type.
            /// </summary>
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

            public override string ReadLine()
            {
                return Lines.Take();
            }
        }
    }

    public class ConsoleOutput : TextWriter
    {
        private readonly StringBuilder text = new StringBuilder();

        /// <summary>
        /// TextWriter requires an Encoding. Nothing here encodes, since all text stays in the
        /// StringBuilder.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }

        public int Length
        {
            // Every member takes the same lock, because the server thread writes while test
            // threads read.
            get { lock (text) return text.Length; }
        }

        public override void Write(char value)
        {
            lock (text) text.Append(value);
        }

        public override void Write(string value)
        {
            lock (text) text.Append(value);
        }

        public string Since(int mark)
        {
            // Returns the text added since mark, a value taken earlier from Length. A mark of 0
            // gives everything.
            lock (text) return text.ToString(mark, text.Length - mark);
        }

        public int Count(string part)
        {
            string all = Since(0);
            int count = 0;
            // Each search resumes one character after the last match, so overlapping matches
            // count: "aa" is found twice in "aaa".
            for (int at = all.IndexOf(part, StringComparison.Ordinal); at >= 0; at = all.IndexOf(part, at + 1, StringComparison.Ordinal))
            {
                count++;
            }
            return count;
        }
    }

    /// <summary>
    /// Forwards connections to the server from a socket bound to another loopback address, so that
    /// the server sees the caller at that address.
    /// </summary>
    public class Relay : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which is read back once the listener has
        /// started.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public readonly int Port;

        public Relay(string fromAddress, int serverPort)
        {
            listener.Start();
            // Port is read back once the listener has started, so the number is the chosen one.
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient inbound = await listener.AcceptTcpClientAsync();
                    var outbound = new TcpClient(new IPEndPoint(IPAddress.Parse(fromAddress), 0));
                    await outbound.ConnectAsync(IPAddress.Loopback, serverPort);
                    // The two copies pump each direction and are not awaited, so the loop goes
                    // straight back to accepting the next connection.
                    var pumpIn = inbound.GetStream().CopyToAsync(outbound.GetStream());
                    var pumpOut = outbound.GetStream().CopyToAsync(inbound.GetStream());
                }
            });
        }

        public void Dispose()
        {
            // Only the listener is stopped. Connections already being forwarded are not closed by
            // this call.
            listener.Stop();
        }
    }
}
