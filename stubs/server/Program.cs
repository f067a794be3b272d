// 대역(stand-in): zalsadex의 로그인 서버(127.0.0.1:3840)와 다이얼이 닿는 VPN 서버(127.0.0.1:1723).
// 계정은 이 파일 옆 accounts.txt의 "아이디 비밀번호 종료시간" 줄에서 읽는다.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace zalsadex {
    class Server {
        // Form1의 crypt_key와 같은 키
        private const string CryptKey = "CHANGEME";
        private static Dictionary<string, string[]> accounts = new Dictionary<string, string[]>();
        private static HashSet<string> sessions = new HashSet<string>();

        static void Main() {
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"))) {
                string[] fields = line.Split(' ');
                if (fields.Length == 3) {
                    accounts[fields[0]] = fields;
                }
            }
            TcpListener login = new TcpListener(IPAddress.Loopback, 3840);
            TcpListener vpn = new TcpListener(IPAddress.Loopback, 1723);
            login.Start();
            vpn.Start();
            Console.WriteLine("login 127.0.0.1:3840, vpn 127.0.0.1:1723");
            new Thread(() => Serve(vpn, Dial)).Start();
            Serve(login, Login);
        }

        private static void Serve(TcpListener listener, Action<TcpClient> handler) {
            while (true) {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => {
                    try {
                        handler(client);
                    }
                    catch (Exception error) {
                        Console.WriteLine(error.Message);
                    }
                    client.Close();
                }) { IsBackground = true }.Start();
            }
        }

        // 암호화된 "아이디 비밀번호"를 받아, 2바이트 길이와 "T|"(VPN 접속 중) 또는 "F|종료시간"으로 답한다.
        private static void Login(TcpClient client) {
            NetworkStream stream = client.GetStream();
            byte[] buffer = new byte[1024];
            int count = stream.Read(buffer, 0, buffer.Length);
            string id = new WATCrypt(CryptKey).Decrypt(Encoding.ASCII.GetString(buffer, 0, count)).Split(' ')[0];
            string answer;
            lock (sessions) {
                answer = sessions.Contains(id) ? "T|" : "F|" + (accounts.ContainsKey(id) ? accounts[id][2] : "");
            }
            byte[] message = Encoding.ASCII.GetBytes(answer);
            byte[] reply = new byte[2 + message.Length];
            BitConverter.GetBytes((ushort)message.Length).CopyTo(reply, 0);
            message.CopyTo(reply, 2);
            stream.Write(reply, 0, reply.Length);
            Console.WriteLine("login " + id + ": " + answer);
        }

        // "아이디 비밀번호" 줄을 받아 기간이 남은 계정이면 OK로 답하고, 접속이 닫힐 때까지 세션을 연다.
        private static void Dial(TcpClient client) {
            NetworkStream stream = client.GetStream();
            string[] user = (new StreamReader(stream).ReadLine() ?? "").Split(' ');
            string[] account;
            bool valid = user.Length == 2 && accounts.TryGetValue(user[0], out account)
                && account[1] == user[1] && DateTime.Parse(account[2]) > DateTime.Now;
            byte[] reply = Encoding.ASCII.GetBytes(valid ? "OK\n" : "NO\n");
            stream.Write(reply, 0, reply.Length);
            Console.WriteLine("vpn " + user[0] + ": " + (valid ? "connected" : "refused"));
            if (!valid) {
                return;
            }
            lock (sessions) {
                sessions.Add(user[0]);
            }
            try {
                while (stream.Read(new byte[256], 0, 256) > 0) {
                }
            }
            finally {
                lock (sessions) {
                    sessions.Remove(user[0]);
                }
                Console.WriteLine("vpn " + user[0] + ": closed");
            }
        }
    }
}
