/*
 * Runs a borderless VPN login window. It reads server groups from a data file, checks the user's
 * id and password with an account server over TCP, then dials a PPTP entry through DotRas and
 * shows a running connection clock. A connect click opens a socket whose callback returns to the
 * UI thread in check_server, which calls connectVPN to rebuild the phone-book entry and dial
 * asynchronously. dialer_DialCompleted either starts the timer and hands the handle to the
 * watcher, or moves vpnIndex through the selected group's addresses via selectNextVPN. Form1_Load
 * must run first, since it builds sections, book, dialer and watcher that the rest share.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DotRas;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace zalsadex {
    public partial class Form1 : Form {
        /// <summary>
        /// Server list file parsed by getSections; each group header is followed by the addresses
        /// tried in order.
        /// </summary>
        private string server_list_path = Directory.GetCurrentDirectory() + "\\Resource\\demon.dat";
        /// <summary>
        /// INI file read by GetIniValue for the account server address and the client name and
        /// title; static because GetIniValue is static.
        /// </summary>
        private static string iniPath = Directory.GetCurrentDirectory() + "\\system32.dll";
        private RasConnectionWatcher watcher;
        private RasDialer dialer;
        private RasHandle handle;
        /// <summary>
        /// Form1_Load replaces this with the INI client name before the dialer is built, so the
        /// dialer and the phone-book entry share one name.
        /// </summary>
        private string EntryName = "zalsadex";
        /// <summary>
        /// Index into the selected group's address list; reset to 0 on a new server selection and
        /// after every address has failed.
        /// </summary>
        private int vpnIndex = 0;
        /// <summary>
        /// Group name to address lines, as built by getSections; the combo box items are its keys.
        /// </summary>
        private Dictionary<string, List<string>> sections;
        private RasPhoneBook book;
        /// <summary>
        /// Second field of the account server's reply, shown by connection_timer_Tick.
        /// </summary>
        private string vpn_end_time = "";

        private string regSubkey = "Software\\zalsadex";
        /// <summary>
        /// Key given to WATCrypt both for the credentials sent to the server and for the copy kept
        /// in the registry, so setUserInfo and getUserInfo must use the same key.
        /// </summary>
        private string crypt_key = "CHANGEME";

        /// <summary>
        /// Flags for the winmm PlaySound call; every call here passes SND_ASYNC, so sounds play
        /// without blocking the UI thread.
        /// </summary>
        [Flags]
        public enum PlaySoundFlags : int {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may touch lbl_state; started
        /// after a successful dial and stopped in invoke_disconnect.
        /// </summary>
        Timer connection_timer = new Timer();
        DateTime start_time = DateTime.Now;

        [DllImport("winmm.DLL", EntryPoint = "PlaySound", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ThrowOnUnmappableChar = true)]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filepath);

        /// <summary>
        /// Reads one key from iniPath; a missing key yields the empty default, and values longer
        /// than the 255-character buffer come back truncated.
        /// </summary>
        private static string GetIniValue(string Section, string Key) {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, iniPath);
            return temp.ToString();
        }

        /// <summary>
        /// Rebuilds the entry so it points at sections[selected][vpnIndex], locks the inputs and
        /// starts an async dial whose result arrives in dialer_DialCompleted; if setting
        /// credentials or dialing throws, the inputs are unlocked again.
        /// </summary>
        private void connectVPN() {
            removeEntry();
            createEntry();

            try {
                lbl_state.Text = ((cmbServerList.SelectedItem as String) + " " + Resource.info_server_connecting);

                disable_connect();
                dialer.Credentials = new NetworkCredential(txt_id.Text, txt_password.Text);
                this.handle = dialer.DialAsync();
            }
            catch (Exception) {
                enable_connect();
            }
        }

        /// <summary>
        /// Reads the whole file as ASCII and splits on '\n'. A line containing '[' or ']' starts a
        /// new group, and any later line containing '.' is added to that group with its trailing
        /// '\r' removed. Lines without a dot, such as blanks, are skipped. A repeated header makes
        /// Dictionary.Add throw, and an address line before any header looks up the key "", which
        /// is absent.
        /// </summary>
        private Dictionary<string, List<string>> getSections() {
            FileStream fs = File.OpenRead(server_list_path);
            byte[] bfr = new byte[fs.Length];
            fs.Read(bfr, 0, bfr.Length);
            fs.Close();
            String info = Encoding.ASCII.GetString(bfr);
            String[] line_list = info.Split('\n');

            Dictionary<string, List<string>> new_dic = new Dictionary<string, List<string>>();

            String curr_key = "";
            foreach (string line in line_list) {
                if (0 <= line.IndexOfAny(new char[] { '[', ']' })) {
                    // The name is taken from the second character up to the first ']'; for "[A]"
                    // IndexOf(']') is 2, so Substring(1, 1) gives "A".
                    curr_key = line.Substring(1, line.IndexOf(']') - 1);
                    new_dic.Add(curr_key, new List<string>());
                }
                else {
                    if (0 <= line.IndexOf('.')) {
                        new_dic[curr_key].Add(line.TrimEnd('\r'));
                    }
                }
            }

            return new_dic;
        }

        /// <summary>
        /// Delegate used with Invoke to run invoke_disconnect on the form's thread.
        /// </summary>
        public delegate void enableConnect();

        private void disable_connect() {
            this.cmbServerList.Enabled = false;
            this.btn_connect.Enabled = false;
            this.txt_id.Enabled = false;
            this.txt_password.Enabled = false;
        }

        private void enable_connect() {
            this.cmbServerList.Enabled = true;
            this.btn_connect.Enabled = true;
            this.txt_id.Enabled = true;
            this.txt_password.Enabled = true;
            this.lbl_state.Visible = false;
        }

        /// <summary>
        /// Resets the form after the watched connection drops: inputs back on, entry removed,
        /// connect and close buttons shown, clock stopped and a sound started. Only after the modal
        /// message is dismissed are processes named one per line in process.dat ended, with CR and
        /// LF trimmed from each name.
        /// </summary>
        private void invoke_disconnect() {
            enable_connect();
            removeEntry();
            
            this.lbl_state.Visible = false;

            visible_connect();
            visible_close();

            connection_timer.Stop();
            PlaySound(Directory.GetCurrentDirectory() + "\\Resource\\sound\\before0s.wav", IntPtr.Zero, PlaySoundFlags.SND_ASYNC);

            // A throwaway TopMost owner keeps the message box above this TopMost form.
            Form top_form = new Form();
            top_form.TopMost = true;
            MessageBox.Show(top_form, Resource.error_connection_lost);

            String[] process_name = (File.ReadAllText(Directory.GetCurrentDirectory() + "\\Resource\\process.dat")).Split('\n');
            foreach (String name in process_name) {
                close_process(name.TrimEnd(new char[] {'\r','\n'}));
            }
        }

        private void watcher_Disconnected(object sender, RasConnectionEventArgs e) {
            // Invoke moves the work onto the form's thread because invoke_disconnect changes
            // controls.
            this.Invoke(new enableConnect(this.invoke_disconnect));
        }

        void dialer_StateChanged(object sender, StateChangedEventArgs e) {
        }

        // vpn 목록에서 다음 vpn이 남아 있으면 연결을 시도하고 true를 반환한다.
        // 남은 vpn이 없으면 false를 반환한다.
        private bool selectNextVPN() {
            List<string> sublist = sections[cmbServerList.SelectedItem as String];

            // The increment comes first; with three addresses and vpnIndex 2 it becomes 3, 3 > 3
            // is false, so the failure path runs and the index returns to 0.
            ++vpnIndex;
            if (sublist.Count > vpnIndex) {
                connectVPN();
                return true;
            }

            visible_connect();
            visible_close();
            enable_connect();

            vpnIndex = 0;
            Form top_form = new Form();
            top_form.TopMost = true;
            MessageBox.Show(top_form, Resource.error_server_connect_fail);
            return false;
        }

        void visible_connect() {
            btn_disconnect.Visible = false;
            btn_connect.Visible = true;
        }

        void visible_disconnect() {
            btn_connect.Visible = false;
            btn_disconnect.Visible = true;
        }

        void visible_close() {
            btn_close.Visible = true;
            btn_minimize.Visible = false;
        }

        void visible_minimize() {
            btn_close.Visible = false;
            btn_minimize.Visible = true;
        }

        /// <summary>
        /// Cancelled only resets the buttons; Connected starts the clock and arms the watcher; a
        /// timeout or error tries the next address of the same group; any other outcome changes
        /// nothing.
        /// </summary>
        void dialer_DialCompleted(object sender, DialCompletedEventArgs e) {
            if (e.Cancelled) {
                visible_connect();
                visible_close();
                return;
            }

            if (e.Connected) {
                // The clock shown by connection_timer_Tick counts from this moment.
                start_time = DateTime.Now;
                connection_timer.Start();
                
                // The watcher gets the handle only once connected, so its Disconnected event
                // concerns this connection.
                watcher.Handle = this.handle;
                visible_disconnect();
                visible_minimize();
            
                lbl_state.Text = Resource.info_connect_complete;
                PlaySound(Directory.GetCurrentDirectory() + "\\Resource\\sound\\networkcon.wav", IntPtr.Zero, PlaySoundFlags.SND_ASYNC);
            }
            else if (e.TimedOut) {
                selectNextVPN();
            }
            else if (null != e.Error) {
                selectNextVPN();
            }
        }

        /// <summary>
        /// Reopens the phone book, removes every entry whose name contains EntryName, then adds a
        /// PPTP VPN entry for the current address. Any exception, such as vpnIndex past the list or
        /// no PPTP device, is swallowed, and connectVPN goes on to dial anyway.
        /// </summary>
        private void createEntry() {
            try {
                book.Dispose();
                book.Open();
                clear_old_vpns();

                string curr_server = cmbServerList.SelectedItem as String;
                string curr_subserver = sections[curr_server][vpnIndex];

                RasEntry entry = RasEntry.CreateVpnEntry(EntryName, curr_subserver, RasVpnStrategy.PptpFirst, RasDevice.GetDeviceByName("(PPTP)", RasDeviceType.Vpn));
                book.Entries.Add(entry);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Reopens the phone book and deletes the entry by name; a missing entry or any other
        /// failure is ignored.
        /// </summary>
        private void removeEntry() {
            try {
                book.Dispose();
                book.Open();
                book.Entries.Remove(EntryName);
            }
            catch (Exception) {
            }
        }
        
        /// <summary>
        /// Looks up the live connection from the handle of the last DialAsync and hangs it up; with
        /// no such connection nothing happens, and errors are ignored.
        /// </summary>
        private void closeVPN() {
            try {
                RasConnection connection = RasConnection.GetActiveConnectionByHandle(this.handle);
                if (null != connection) {
                    connection.HangUp();
                }
            }
            catch (Exception) {
            }
        }

        delegate void connect_complete(Socket socket);
        
        /// <summary>
        /// Runs on the UI thread through Invoke. It sends the encrypted "id password" as ASCII,
        /// reads a two-byte length, then reads that many bytes and splits them on '|'. "T" in the
        /// first field stops with the already-connected message; otherwise the second field becomes
        /// vpn_end_time. Any other exception, including the network ones thrown here, falls through
        /// to saving the credentials and dialing.
        /// </summary>
        private void check_server(Socket socket) {
            try {
                // 소켓이 연결되지 않았다면, 통신하지 않는다.
                if (false == socket.Connected) {
                    throw new Exception(Resource.error_user_network_dead);
                }

                // id와 password를 암호화하여 문자열로 전송한다.
                var message = txt_id.Text + " " + txt_password.Text;
                WATCrypt crypt = new WATCrypt(crypt_key);
                message = crypt.Encrypt(message);
                int byte_count = socket.Send(Encoding.ASCII.GetBytes(message));

                if (0 == byte_count) {
                    throw new Exception(Resource.error_user_network_dead);
                }
                byte[] buffer = new byte[2];
                byte_count = socket.Receive(buffer, buffer.Length, SocketFlags.None);

                if (byte_count < 2) {
                    throw new Exception(Resource.error_user_network_dead);
                }
                // BitConverter uses the machine's byte order; on a little-endian machine the bytes
                // 0x05 0x00 give a length of 5.
                UInt16 message_size = BitConverter.ToUInt16(buffer, 0);
                buffer = new byte[message_size];

                byte_count = socket.Receive(buffer, buffer.Length, SocketFlags.None);

                // One Receive may return fewer bytes than asked for, and a short read is treated
                // as a dead network.
                if (byte_count < message_size) {
                    throw new Exception(Resource.error_user_network_dead);
                }

                string[] new_lines = Encoding.ASCII.GetString(buffer).Split('|');
                if (new_lines[0] == "T") {
                    throw new Exception(Resource.error_already_connected);
                }
                else {
                    // A reply without '|' throws here and lands in the catch, which lets the flow
                    // continue to connectVPN.
                    vpn_end_time = new_lines[1];
                }
            }
            catch (Exception error) {
                if (error.Message == Resource.error_already_connected) {
                    Form top_form = new Form();
                    top_form.TopMost = true;
                    MessageBox.Show(top_form, error.Message);
                    lbl_state.Visible = false;
                    visible_close();
                    return;
                }
            }
            finally {
                // Runs on every path, including the early return for an already-connected account.
                socket.Close();
            }

            if (chk_save_info.Checked) {
                setUserInfo(cmbServerList.SelectedItem as String, txt_id.Text, txt_password.Text);
            }

            connectVPN();
        }

        /// <summary>
        /// Both fields must be non-empty: the product of the lengths is zero when either is, e.g.
        /// id "abc" with an empty password gives 3 * 0 = 0.
        /// </summary>
        private void btn_connect_Click(object sender, EventArgs e) {
            visible_minimize();
            if ((txt_id.Text.Length * txt_password.Text.Length) == 0) {
                Form top_form = new Form();
                top_form.TopMost = true;
                MessageBox.Show(top_form, Resource.error_id_password);
                
                visible_close();
                return;
            }

            lbl_state.Text = Resource.info_id_password_check;
            lbl_state.Visible = true;

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            string server_ip = GetIniValue("server", "addr");
            // The callback runs off the UI thread; EndConnect failures are swallowed so that
            // check_server sees Connected as false and stops there.
            socket.BeginConnect(server_ip, 3840, (IAsyncResult ar) => {
                Socket connected_socket = ar.AsyncState as Socket;
                try
                {
                    connected_socket.EndConnect(ar);
                }
                catch (Exception)
                {
                }

                this.Invoke(new connect_complete(check_server), connected_socket);
            }, socket);
        }

        private void btn_close_click(object sender, EventArgs e) {
            closeVPN();
            Application.Exit();
        }

        /// <summary>
        /// Matches are collected first because removing from book.Entries while enumerating it
        /// would invalidate the enumerator; the substring test also catches names that only contain
        /// EntryName.
        /// </summary>
        void clear_old_vpns() {
            List<RasEntry> trash = new List<RasEntry>();
            foreach (RasEntry entry in book.Entries) {
                if (0 <= entry.Name.IndexOf(EntryName)) {
                    trash.Add(entry);
                }
            }

            foreach (RasEntry entry in trash) {
                book.Entries.Remove(entry);
            }
        }

        /// <summary>
        /// Ends every running process with that name; if none match, the loop does nothing.
        /// </summary>
        void close_process(string name) {
            Process[] localByName = Process.GetProcessesByName(name);
            foreach (Process p in localByName) {
                p.Kill();
            }
        }

        /// <summary>
        /// Stores server, id and password encrypted as one multi-string value under HKLM;
        /// getUserInfo reads back the same order at indices 0, 1 and 2.
        /// </summary>
        void setUserInfo(string server, string id, string psw) {
            WATCrypt crypt = new WATCrypt(crypt_key);
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(regSubkey, true);
            if (rk == null) {
                rk = Registry.LocalMachine.CreateSubKey(regSubkey);
            }
            var encoded = new String[3];
            encoded[0] = crypt.Encrypt(server);
            encoded[1] = crypt.Encrypt(id);
            encoded[2] = crypt.Encrypt(psw);
            rk.SetValue("account", encoded);
            rk.Close();
        }

        /// <summary>
        /// Returns null when the subkey is absent, which updatePrevUserInfo treats as nothing
        /// saved.
        /// </summary>
        List<string> getUserInfo() {
            WATCrypt crypt = new WATCrypt(crypt_key);
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(regSubkey, true);
            if (rk == null) {
                return null;
            }

            var encoded = rk.GetValue("account") as String[];
            rk.Close();
            var decoded = new List<String>();

            foreach (String str in encoded) {
                decoded.Add(crypt.Decrypt(str));
            }

            return decoded;
        }

        /// <summary>
        /// Setting SelectedIndex raises cmbServerList_SelectedIndexChanged, which unlocks the
        /// inputs and resets vpnIndex; if no item equals the saved server, the selection and the
        /// locked inputs stay as they were.
        /// </summary>
        private void updatePrevUserInfo() {
            List<string> account = getUserInfo();
            if (null == account) {
                return;
            }

            chk_save_info.Checked = true;
            txt_id.Text = account[1];
            txt_password.Text = account[2];
            int index = 0;
            foreach (String item in cmbServerList.Items) {
                if (item == account[0]) {
                    cmbServerList.SelectedIndex = index;
                    break;
                }
                ++index;
            }
        }

        /// <summary>
        /// Hangs up any connection already open under EntryName in the phone book's path, so a new
        /// dial can use the name.
        /// </summary>
        void close_old_connection() {
            try {
                book.Dispose();
                book.Open();
                RasConnection conn = RasConnection.GetActiveConnectionByName(EntryName, book.Path);
                if (null != conn) {
                    conn.HangUp();
                }
            }
            catch (Exception) {
            }
        }

        public Form1() {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: EntryName must come from the INI before the dialer uses it, book
        /// must exist before close_old_connection, and updatePrevUserInfo runs last because it
        /// needs the filled server list and its selection handler.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            txt_password.UseSystemPasswordChar = true;
            btn_url.BackgroundImage = Image.FromFile(Directory.GetCurrentDirectory() + "\\Resource\\image\\vpn.png");

            this.Text = GetIniValue("client", "name");
            this.trayIcon.Text = GetIniValue("client", "name");
            this.lbl_title.Text = GetIniValue("client", "title");
            this.EntryName = GetIniValue("client", "name");
            this.lbl_state.Visible = false;
            this.visible_connect();
            this.visible_close();
            connection_timer.Interval = 1000;   // 1초 간격으로 동작
            connection_timer.Tick += new EventHandler(connection_timer_Tick);

            sections = this.getSections();
            foreach (string key in sections.Keys) {
                cmbServerList.Items.Add(key);
            }

            // Everything except the server list stays locked until a server is chosen, which
            // enables the inputs through SelectedIndexChanged.
            disable_connect();
            cmbServerList.Enabled = true;

            book = new RasPhoneBook();

            close_old_connection();
            
            try
            {
                // If creating the dialer fails, the error is swallowed and dialer stays null, so a
                // later connectVPN fails into its catch.
                this.dialer = new RasDialer();
                this.dialer.EntryName = EntryName;
                this.dialer.PhoneBookPath = RasPhoneBook.GetPhoneBookPath(RasPhoneBookType.AllUsers);
                this.dialer.DialCompleted += new System.EventHandler<DotRas.DialCompletedEventArgs>(dialer_DialCompleted);
                this.dialer.StateChanged += new System.EventHandler<DotRas.StateChangedEventArgs>(dialer_StateChanged);
            } catch(Exception)
            {
            }

            this.watcher = new RasConnectionWatcher();
            this.watcher.Disconnected += new EventHandler<DotRas.RasConnectionEventArgs>(watcher_Disconnected);
            this.watcher.EnableRaisingEvents = true;

            updatePrevUserInfo();
        }

        private void connection_timer_Tick(object sender, EventArgs e) {
            TimeSpan ts = DateTime.Now - start_time;
            // One day, 2 hours, 3 minutes and 4 seconds format as "1 : 02 : 03 : 04".
            string str = string.Format("{0:0} : {1:00} : {2:00} : {3:00}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);

            lbl_state.Text = Resource.info_connect_time +
                (Environment.NewLine + Environment.NewLine) + str + (Environment.NewLine + Environment.NewLine)
                + Resource.info_vpn_id + (Environment.NewLine + Environment.NewLine) + txt_id.Text + (Environment.NewLine + Environment.NewLine)
                + Resource.info_vpn_end_time + (Environment.NewLine + Environment.NewLine) + vpn_end_time;
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e) {
            // Hangs up first, then deletes the entry the dial used.
            closeVPN();
            removeEntry();
        }

        private void open_login_Click(object sender, EventArgs e) {
            this.Visible = true;
            this.trayIcon.Visible = false;
            this.WindowState = FormWindowState.Normal;
        }

        private void close_login_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        private void Form1_Resize(object sender, EventArgs e) {
        }

        private void trayIcon_DoubleClick(object sender, EventArgs e) {
            open_login_Click(sender, e);
        }

        /// <summary>
        /// A new server always starts from its first address.
        /// </summary>
        private void cmbServerList_SelectedIndexChanged(object sender, EventArgs e) {
            enable_connect();
            vpnIndex = 0;
        }

        /// <summary>
        /// Opens the first line of notice.ini in iexplore; a missing file or failed start is
        /// ignored.
        /// </summary>
        private void btn_url_Click(object sender, EventArgs e) {
            try {
                var sr = File.OpenText(Directory.GetCurrentDirectory() + "\\Resource\\notice.ini");
                var url_str = sr.ReadLine();
                sr.Close();

                Process.Start("iexplore", url_str);
            }
            catch(Exception) {
            }
        }

        /// <summary>
        /// Hides the window to the tray icon, which is made visible again here.
        /// </summary>
        private void pic_close_Click(object sender, EventArgs e) {
            this.Visible = false;
            this.trayIcon.Visible = true;
        }

        private void chk_save_info_CheckedChanged(object sender, EventArgs e) {
            if (!chk_save_info.Checked) {
                try {
                    // Deletes the saved account when the box is unchecked; a missing subkey or any
                    // other failure is ignored.
                    Registry.LocalMachine.DeleteSubKey(this.regSubkey);
                }
                catch (Exception) {
                }
            }
        }

        protected override void WndProc(ref Message m) {
            base.WndProc(ref m);

            // 0x84 is the Win32 hit-test message; LParam packs the screen x in its low 16 bits and
            // y in its high 16 bits, cast to short so negative monitor coordinates stay negative.
            // Returning 2, the caption code, for the top 20 client pixels lets the borderless
            // window be dragged.
            if (m.Msg == 0x84) {
                var x = m.LParam.ToInt32();
                var low = (short)x;
                var high = (short)(x >> 16);
                var point = new Point(low, high);
                point = this.PointToClient(point);

                if (point.Y < 20) { m.Result = (IntPtr)2; }
            }
        }

        private void btn_disconnect_Click(object sender, EventArgs e) {
            // Only hangs up; resetting the form is left to invoke_disconnect, reached through the
            // watcher's Disconnected event.
            closeVPN();

        }

        /// <summary>
        /// Same as the close picture: the window is hidden to the tray while the connection stays
        /// up.
        /// </summary>
        private void btn_minimize_Click(object sender, EventArgs e) {
            pic_close_Click(sender, e);

        }

        private void chk_show_password_CheckedChanged(object sender, EventArgs e) {

            if (this.chk_show_password.CheckState == CheckState.Checked) {
                this.txt_password.UseSystemPasswordChar = false;
            } else if (this.chk_show_password.CheckState == CheckState.Unchecked) {
                this.txt_password.UseSystemPasswordChar = true;
            }
        }
    }
}
