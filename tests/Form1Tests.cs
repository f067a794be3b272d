/*
 * Drives Form1 through its named controls, and through private fields and methods reached by
 * reflection, against the login and VPN server process started by ServerFixture and the in-process
 * DotRas stub. Each test builds a fresh Form1Tests, which wipes the Software\zalsadex registry key
 * before and after and collects the text of every message box it closes into messages, so tests
 * compare that list exactly. Connections end up in the stub's static active list, so Close hangs
 * up before the next test. The registry, phonebook, working folder, server process and message
 * boxes are all shared, so parallel runs are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DotRas;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zalsadex.Tests {
    // 작업 폴더를 테스트 출력 폴더(설정과 Resource가 복사된 곳)로 두고, 로그인/VPN 서버 대역을 띄운다.
    public class ServerFixture : IDisposable {
        /// <summary>
        /// Public so a test can kill the server to simulate a dropped link and then call Start
        /// again.
        /// </summary>
        public Process Server;

        public ServerFixture() {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Start();
        }

        public void Start() {
            // The first ReadLine blocks until the server prints its listening line, which it
            // writes only after both listeners have started, so no test connects before the ports
            // are open.
            Server = Process.Start(new ProcessStartInfo("mono", "server.exe") { UseShellExecute = false, RedirectStandardOutput = true });
            Server.StandardOutput.ReadLine();
        }

        public void Dispose() {
            Server.Kill();
        }
    }

    public class Form1Tests : IClassFixture<ServerFixture>, IDisposable {
        private readonly ServerFixture servers;
        /// <summary>
        /// Any box a test did not expect still lands here, so the assertions that compare the whole
        /// list also catch it.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while the UI thread pumps messages, that is, inside a
        /// modal MessageBox loop or WaitFor's DoEvents calls.
        /// </summary>
        private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 100 };
        private Form1 form;

        public Form1Tests(ServerFixture servers) {
            this.servers = servers;
            // Passing false makes a missing key no error, so each test starts with no saved login,
            // whatever an earlier run left behind.
            Registry.LocalMachine.DeleteSubKeyTree("Software\\zalsadex", false);
            // 모달 메시지 상자의 문구를 모으고 닫는다.
            boxCloser.Tick += (sender, e) => {
                // The matching forms are copied with ToList before any is closed, because closing
                // a form changes Application.OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            boxCloser.Start();
        }

        public void Dispose() {
            // Runs before the timer is disposed, so a box shown while hanging up still gets
            // closed.
            Close();
            boxCloser.Dispose();
            // Removes anything the test itself stored, such as the remembered login.
            Registry.LocalMachine.DeleteSubKeyTree("Software\\zalsadex", false);
        }

        // 접속 중이면 끊고 폼을 닫는다.
        private void Close() {
            if (form != null && !form.IsDisposed) {
                if (Get<Button>("btn_disconnect").Visible) {
                    Get<Button>("btn_disconnect").PerformClick();
                    // Waiting for the connect button keeps a live connection in the stub's static
                    // list from leaking into the next test's ActiveConnection checks.
                    WaitFor(() => Get<Button>("btn_connect").Visible);
                }
                form.Close();
            }
        }

        private void Start(Form1 started = null) {
            // A prebuilt form can be passed so a subclass such as DragProbe is shown instead of a
            // plain Form1.
            form = started ?? new Form1();
            form.Show();
        }

        private T Get<T>(string name) where T : Control {
            // The indexer searches only controls placed directly on the form, by Name; a missing
            // name gives null.
            return (T)form.Controls[name];
        }

        private object Field(string name) {
            // Reads a private instance field; a wrong name gives a null FieldInfo and an exception
            // on GetValue.
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(Control control) {
            // PictureBox has no PerformClick, so the protected OnClick is invoked to raise Click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void WaitFor(Func<bool> done) {
            // Polls for up to 20 seconds. The condition is checked before the deadline, so a
            // condition that turns true on the last poll still passes.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done()) {
                Assert.True(DateTime.Now < end, "timed out");
                // Pumping lets the DialCompleted callback the stub posts to the UI context run,
                // and lets boxCloser tick.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void Connect(string server, string id, string password) {
            // The items are plain strings, so a server name selects its entry, and the selection
            // change is what enables the id, password and connect controls.
            Get<ComboBox>("cmbServerList").SelectedItem = server;
            Get<TextBox>("txt_id").Text = id;
            Get<TextBox>("txt_password").Text = password;
            // The dial runs on a pool thread, so callers must then wait for the disconnect button
            // or for a message.
            Get<Button>("btn_connect").PerformClick();
        }

        private void WaitConnected() {
            WaitFor(() => Get<Button>("btn_disconnect").Visible);
        }

        private static RasConnection ActiveConnection() {
            // The stub keeps its active list in static state, so this finds the form's connection
            // within the same process.
            return RasConnection.GetActiveConnectionByName("zalsadex", RasPhoneBook.GetPhoneBookPath(RasPhoneBookType.AllUsers));
        }

        [Fact]
        public void Start_ShowsSettingsAndServersAndHangsUpOldConnection() {
            RasPhoneBook book = new RasPhoneBook();
            book.Open();
            book.Entries.Add(RasEntry.CreateVpnEntry("zalsadex", "127.0.0.1", RasVpnStrategy.PptpFirst, null));
            // Dials straight through the stub before the form exists to leave a connection behind,
            // which the form must hang up when it starts.
            new RasDialer { EntryName = "zalsadex", PhoneBookPath = book.Path, Credentials = new NetworkCredential("test1", "pass1") }.DialAsync();
            WaitFor(() => ActiveConnection() != null);

            Start();
            Assert.Null(ActiveConnection());
            Assert.Equal("zalsadex", form.Text);
            Assert.Equal("ZALSADEX VPN 로그인", Get<Label>("lbl_title").Text);
            Assert.NotNull(Get<Button>("btn_url").BackgroundImage);
            Assert.Equal(new[] { "local", "backup" }, Get<ComboBox>("cmbServerList").Items.Cast<string>());
            // Until a server is picked, the id, password and connect controls stay disabled.
            Assert.False(Get<TextBox>("txt_id").Enabled || Get<TextBox>("txt_password").Enabled || Get<Button>("btn_connect").Enabled);
            Get<ComboBox>("cmbServerList").SelectedIndex = 0;
            Assert.True(Get<TextBox>("txt_id").Enabled && Get<TextBox>("txt_password").Enabled && Get<Button>("btn_connect").Enabled);
        }

        [Fact]
        public void EmptyField_ShowsErrorAndDialsNothing() {
            Start();
            Connect("local", "test1", "");
            // An empty password must give exactly this one box and leave the connect button
            // usable.
            Assert.Equal(new[] { Resource.error_id_password }, messages);
            Assert.True(Get<Button>("btn_connect").Visible && Get<Button>("btn_connect").Enabled);
            Assert.Null(ActiveConnection());
        }

        [Theory]
        [InlineData("\n")]
        [InlineData("\r\n")]
        public void Connect_ShowsTimeIdAndEndTime(string newline) {
            // 서버 목록이 Windows 줄끝(CRLF)이어도 주소에 '\r'이 붙지 않아야 한다.
            string list = File.ReadAllText("Resource/demon.dat");
            // The test relies on the form having read the list by the time Start returns, so the
            // file is restored right afterwards and later tests see the original.
            File.WriteAllText("Resource/demon.dat", list.Replace("\n", newline));
            Start();
            File.WriteAllText("Resource/demon.dat", list);
            Connect("local", "test1", "pass1");
            WaitConnected();
            Assert.True(Get<Button>("btn_minimize").Visible);
            WaitFor(() => Get<Label>("lbl_state").Text.Contains(Resource.info_connect_time));
            Assert.Contains("test1", Get<Label>("lbl_state").Text);
            // lbl_state must show the end time the login server returns for the account.
            Assert.Contains("2099-12-31", Get<Label>("lbl_state").Text);
            Assert.NotNull(ActiveConnection());
        }

        [Fact]
        public void AlreadyConnected_ShowsErrorAndDialsNothing() {
            // A raw session on the VPN port puts test2 in the server's session set, so the login
            // server answers "T|" for that id. The using block holds the session open until the
            // form reacts.
            using (TcpClient other = new TcpClient("127.0.0.1", 1723)) {
                StreamWriter writer = new StreamWriter(other.GetStream()) { AutoFlush = true };
                writer.WriteLine("test2 pass2");
                Assert.Equal("OK", new StreamReader(other.GetStream()).ReadLine());
                Start();
                Connect("local", "test2", "pass2");
                WaitFor(() => messages.Count > 0);
            }
            Assert.Equal(new[] { Resource.error_already_connected }, messages);
            Assert.Null(ActiveConnection());
            Assert.False(Get<Button>("btn_disconnect").Visible);
        }

        [Fact]
        public void FailOver_TriesEachAddressThenFailsOrConnects() {
            Start();
            // With a wrong password every address under backup is tried and refused, so exactly
            // one failure box appears and the form returns to idle.
            Connect("backup", "test1", "wrong");
            WaitFor(() => messages.Count > 0);
            Assert.Equal(new[] { Resource.error_server_connect_fail }, messages);
            Assert.True(Get<Button>("btn_connect").Visible && Get<Button>("btn_connect").Enabled);

            Connect("backup", "test1", "pass1");
            WaitConnected();
            // A later successful connect must add no box to the one left from the failed attempt.
            Assert.Single(messages);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Disconnect_ReturnsToIdleAndClosesListedPrograms(bool serverDrops) {
            string program = Path.Combine(Path.GetTempPath(), "gameclient");
            // A copy of sleep under the name gameclient gives a process the form should end on
            // disconnect. Left alone it would run 60 seconds, past WaitFor's deadline.
            File.Copy("/bin/sleep", program, true);
            Process game = Process.Start(program, "60");
            Start();
            Connect("local", "test1", "pass1");
            WaitConnected();
            if (serverDrops) {
                // Killing the server closes the VPN socket, so the stub's Watch loop ends, removes
                // the connection and raises Ended, which the watcher turns into Disconnected.
                servers.Server.Kill();
            }
            else {
                Get<Button>("btn_disconnect").PerformClick();
            }
            WaitFor(() => game.HasExited);
            if (serverDrops) {
                // The fixture is shared across the class, so the server is brought back for later
                // tests.
                servers.Start();
            }
            // Both a dropped server and a user disconnect are expected to show the connection-lost
            // box.
            Assert.Equal(new[] { Resource.error_connection_lost }, messages);
            Assert.True(Get<Button>("btn_connect").Visible && Get<Button>("btn_connect").Enabled);
            Assert.Null(ActiveConnection());
        }

        [Fact]
        public void RememberLogin_StoresEncryptedAndRestoresUntilUnticked() {
            Start();
            Get<CheckBox>("chk_save_info").Checked = true;
            Connect("backup", "test1", "pass1");
            WaitConnected();
            string[] stored = (string[])Registry.LocalMachine.OpenSubKey("Software\\zalsadex").GetValue("account");
            Assert.Equal(3, stored.Length);
            // None of the three stored strings may equal the plain server, id or password, so the
            // saved login must be stored in changed form.
            Assert.Empty(stored.Intersect(new[] { "backup", "test1", "pass1" }));
            Close();

            Start();
            Assert.True(Get<CheckBox>("chk_save_info").Checked);
            Assert.Equal("backup", Get<ComboBox>("cmbServerList").SelectedItem);
            Assert.Equal("test1", Get<TextBox>("txt_id").Text);
            Assert.Equal("pass1", Get<TextBox>("txt_password").Text);
            Get<CheckBox>("chk_save_info").Checked = false;
            // Unticking must delete the whole key, not just its values.
            Assert.Null(Registry.LocalMachine.OpenSubKey("Software\\zalsadex"));
        }

        [Fact]
        public void ShowPassword_TogglesMasking() {
            Start();
            Get<CheckBox>("chk_show_password").Checked = true;
            Assert.False(Get<TextBox>("txt_password").UseSystemPasswordChar);
            Get<CheckBox>("chk_show_password").Checked = false;
            Assert.True(Get<TextBox>("txt_password").UseSystemPasswordChar);
        }

        [Fact]
        public void Tray_HidesToIconAndComesBack() {
            Start();
            NotifyIcon icon = (NotifyIcon)Field("trayIcon");
            // The close picture hides the form to the tray rather than exiting.
            Click(Get<PictureBox>("pic_close"));
            Assert.False(form.Visible);
            Assert.True(icon.Visible);
            // A tray double click cannot be produced by input here, so the private handler is
            // invoked directly.
            typeof(Form1).GetMethod("trayIcon_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { icon, EventArgs.Empty });
            Assert.True(form.Visible);
            Click(Get<Button>("btn_minimize"));
            Assert.False(form.Visible);
            ((ToolStripMenuItem)Field("open_login")).PerformClick();
            Assert.True(form.Visible);
            Assert.False(icon.Visible);
        }

        [Fact]
        public void Exit_HangsUpAndRemovesEntry() {
            Start();
            Get<Button>("btn_close").PerformClick();
            Assert.True(form.IsDisposed);

            // mono의 Application.Exit는 FormClosed를 내지 않으므로 창을 닫아 Form1_FormClosed를 부른다.
            Start();
            Connect("local", "test1", "pass1");
            WaitConnected();
            form.Close();
            Assert.Null(ActiveConnection());
            RasPhoneBook book = new RasPhoneBook();
            book.Open();
            // Closing the form must remove its entry from the stub's shared phonebook as well as
            // hang up.
            Assert.DoesNotContain(book.Entries, entry => entry.Name == "zalsadex");
        }

        [Fact]
        public void Notice_OpensFirstLineInBrowser() {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zalsadex-browser")).FullName;
            string opened = Path.Combine(folder, "opened");
            File.Delete(opened);
            // A fake iexplore shell script writes its first argument to a file, and putting its
            // folder first on PATH makes the form's browser launch run it.
            File.WriteAllText(Path.Combine(folder, "iexplore"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + folder + "/iexplore").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            Start();
            Get<Button>("btn_url").PerformClick();
            // The length check avoids reading the file after the redirect has created it but
            // before echo has written it.
            WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
            Environment.SetEnvironmentVariable("PATH", path);
            // echo adds a newline, hence the trailing \n in the expected text.
            Assert.Equal("http://127.0.0.1/notice\n", File.ReadAllText(opened));
        }

        /// <summary>
        /// The subclass exists to reach the protected WndProc with a hand-built message.
        /// </summary>
        private class DragProbe : Form1 {
            public IntPtr HitTest(int y) {
                System.Drawing.Point point = PointToScreen(new System.Drawing.Point(50, y));
                // lParam packs the screen point with y in the high 16 bits and x in the low 16.
                // For example, a form at (100, 200) with y = 5 gives screen (150, 205), so (205 <<
                // 16) | 150 = 13435030.
                Message message = Message.Create(Handle, 0x84, IntPtr.Zero, (IntPtr)((point.Y << 16) | point.X));
                WndProc(ref message);
                return message.Result;
            }
        }

        [Fact]
        public void Drag_TopTwentyPixelsActAsCaption() {
            DragProbe probe = new DragProbe();
            Start(probe);
            // A point 5 px below the top must get result 2, and one at 100 px must not.
            Assert.Equal((IntPtr)2, probe.HitTest(5));
            Assert.NotEqual((IntPtr)2, probe.HitTest(100));
        }
    }
}
