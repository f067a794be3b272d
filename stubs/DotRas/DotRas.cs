// 대역(stand-in): DotRas 라이브러리 중 zalsadex가 부르는 멤버만 둔다.
// 전화번호부는 이 프로세스 안에 두고, 다이얼은 항목 주소의 1723 포트(stubs/server의 VPN 대역)에
// 아이디와 비밀번호를 보내 접속을 연다. 접속이 닫히면 RasConnectionWatcher가 Disconnected를 알린다.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DotRas {
    public enum RasPhoneBookType { AllUsers }
    public enum RasVpnStrategy { PptpFirst }
    public enum RasDeviceType { Vpn }

    public class RasHandle {
    }

    public class RasDevice {
        /// <summary>
        /// This stub ignores both arguments and returns a new device for any name, while DotRas
        /// looks the name up among the RAS devices installed on the machine.
        /// </summary>
        public static RasDevice GetDeviceByName(string name, RasDeviceType deviceType) {
            return new RasDevice();
        }
    }

    public class RasEntry {
        public string Name { get; private set; }
        internal string PhoneNumber { get; private set; }

        /// <summary>
        /// This stub keeps only the name and server address and drops the VPN strategy and device,
        /// which the DotRas entry keeps as properties of its own.
        /// </summary>
        public static RasEntry CreateVpnEntry(string name, string serverAddress, RasVpnStrategy strategy, RasDevice device) {
            return new RasEntry { Name = name, PhoneNumber = serverAddress };
        }
    }

    public class RasEntryCollection : Collection<RasEntry> {
        public bool Remove(string name) {
            RasEntry entry = Find(name);
            return entry != null && Remove(entry);
        }

        internal RasEntry Find(string name) {
            foreach (RasEntry entry in this) {
                if (entry.Name == name) {
                    return entry;
                }
            }
            return null;
        }
    }

    public class RasPhoneBook : IDisposable {
        private static readonly Dictionary<string, RasEntryCollection> books = new Dictionary<string, RasEntryCollection>();

        public string Path { get; private set; }
        public RasEntryCollection Entries { get; private set; }

        public static string GetPhoneBookPath(RasPhoneBookType phoneBookType) {
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft\\Network\\Connections\\Pbk\\rasphone.pbk");
        }

        public void Open() {
            Path = GetPhoneBookPath(RasPhoneBookType.AllUsers);
            Entries = Load(Path);
        }

        internal static RasEntryCollection Load(string path) {
            lock (books) {
                if (!books.ContainsKey(path)) {
                    books[path] = new RasEntryCollection();
                }
                return books[path];
            }
        }

        public void Dispose() {
            Entries = null;
        }
    }

    public class RasConnection {
        private static readonly List<RasConnection> active = new List<RasConnection>();
        private TcpClient client;
        private RasHandle handle;
        private string entryName;
        private string phoneBookPath;
        internal event EventHandler Ended;

        public static RasConnection GetActiveConnectionByHandle(RasHandle handle) {
            lock (active) {
                return active.Find(c => c.handle == handle);
            }
        }

        public static RasConnection GetActiveConnectionByName(string entryName, string phoneBookPath) {
            lock (active) {
                return active.Find(c => c.entryName == entryName && c.phoneBookPath == phoneBookPath);
            }
        }

        internal static RasConnection Open(TcpClient client, RasHandle handle, string entryName, string phoneBookPath) {
            RasConnection connection = new RasConnection { client = client, handle = handle, entryName = entryName, phoneBookPath = phoneBookPath };
            lock (active) {
                active.Add(connection);
            }
            new Thread(connection.Watch) { IsBackground = true }.Start();
            return connection;
        }

        // 서버가 접속을 닫거나 HangUp으로 닫힐 때까지 기다린다.
        private void Watch() {
            try {
                while (client.GetStream().Read(new byte[256], 0, 256) > 0) {
                }
            }
            catch (Exception) {
            }
            lock (active) {
                active.Remove(this);
            }
            client.Close();
            Ended?.Invoke(this, EventArgs.Empty);
        }

        public void HangUp() {
            lock (active) {
                active.Remove(this);
            }
            client.Client.Shutdown(SocketShutdown.Both);
        }
    }

    public class RasConnectionEventArgs : EventArgs {
    }

    public class RasConnectionWatcher {
        private RasHandle handle;

        public bool EnableRaisingEvents { get; set; }
        public event EventHandler<RasConnectionEventArgs> Disconnected;

        public RasHandle Handle {
            get { return handle; }
            set {
                handle = value;
                RasConnection connection = RasConnection.GetActiveConnectionByHandle(value);
                if (connection != null) {
                    connection.Ended += (sender, e) => {
                        if (EnableRaisingEvents && handle == value) {
                            Disconnected?.Invoke(this, new RasConnectionEventArgs());
                        }
                    };
                }
            }
        }
    }

    public class StateChangedEventArgs : EventArgs {
    }

    public class DialCompletedEventArgs : EventArgs {
        public bool Cancelled { get; internal set; }
        public bool Connected { get; internal set; }
        public bool TimedOut { get; internal set; }
        public Exception Error { get; internal set; }
    }

    public class RasDialer {
        private const int Port = 1723;
        private const int TimeoutMilliseconds = 10000;

        public string EntryName { get; set; }
        public string PhoneBookPath { get; set; }
        public NetworkCredential Credentials { get; set; }
        public event EventHandler<DialCompletedEventArgs> DialCompleted;
        /// <summary>
        /// This stub declares the event but never raises it, while DotRas raises StateChanged as
        /// the dial passes through its connection states.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        // 전화번호부의 항목으로 다이얼을 시작하고, 끝나면 다이얼한 스레드의 동기화 컨텍스트에서 DialCompleted를 알린다.
        public RasHandle DialAsync() {
            RasEntry entry = RasPhoneBook.Load(PhoneBookPath).Find(EntryName);
            if (entry == null) {
                throw new InvalidOperationException("The entry " + EntryName + " is not in the phone book.");
            }
            RasHandle handle = new RasHandle();
            NetworkCredential credentials = Credentials;
            string entryName = EntryName, phoneBookPath = PhoneBookPath;
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(state => {
                DialCompletedEventArgs result = Dial(entry.PhoneNumber, credentials, handle, entryName, phoneBookPath);
                context.Post(arg => DialCompleted?.Invoke(this, result), null);
            });
            return handle;
        }

        private static DialCompletedEventArgs Dial(string address, NetworkCredential credentials, RasHandle handle, string entryName, string phoneBookPath) {
            TcpClient client = new TcpClient();
            try {
                if (!client.ConnectAsync(address, Port).Wait(TimeoutMilliseconds)) {
                    client.Close();
                    return new DialCompletedEventArgs { TimedOut = true };
                }
                NetworkStream stream = client.GetStream();
                StreamWriter writer = new StreamWriter(stream) { AutoFlush = true };
                writer.WriteLine(credentials.UserName + " " + credentials.Password);
                if (new StreamReader(stream).ReadLine() != "OK") {
                    throw new UnauthorizedAccessException("The user name or password is not valid on " + address + ".");
                }
                RasConnection.Open(client, handle, entryName, phoneBookPath);
                return new DialCompletedEventArgs { Connected = true };
            }
            catch (Exception error) {
                client.Close();
                return new DialCompletedEventArgs { Error = error };
            }
        }
    }
}
