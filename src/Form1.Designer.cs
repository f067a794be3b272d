namespace zalsadex {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btn_connect = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.txt_id = new System.Windows.Forms.TextBox();
            this.txt_password = new System.Windows.Forms.TextBox();
            this.lbl_id = new System.Windows.Forms.Label();
            this.lbl_password = new System.Windows.Forms.Label();
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.open_login = new System.Windows.Forms.ToolStripMenuItem();
            this.close_login = new System.Windows.Forms.ToolStripMenuItem();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmbServerList = new System.Windows.Forms.ComboBox();
            this.lbl_server = new System.Windows.Forms.Label();
            this.chk_save_info = new System.Windows.Forms.CheckBox();
            this.btn_url = new System.Windows.Forms.Button();
            this.pic_close = new System.Windows.Forms.PictureBox();
            this.chk_show_password = new System.Windows.Forms.CheckBox();
            this.lbl_state = new System.Windows.Forms.Label();
            this.btn_disconnect = new System.Windows.Forms.Button();
            this.btn_minimize = new System.Windows.Forms.Button();
            this.lbl_title = new System.Windows.Forms.Label();
            this.trayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_connect
            // 
            this.btn_connect.Location = new System.Drawing.Point(10, 332);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new System.Drawing.Size(237, 49);
            this.btn_connect.TabIndex = 0;
            this.btn_connect.Text = "접속하기";
            this.btn_connect.UseVisualStyleBackColor = true;
            this.btn_connect.Click += new System.EventHandler(this.btn_connect_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(10, 387);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(237, 51);
            this.btn_close.TabIndex = 1;
            this.btn_close.Text = "프로그램 종료";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_click);
            // 
            // txt_id
            // 
            this.txt_id.Location = new System.Drawing.Point(10, 214);
            this.txt_id.Name = "txt_id";
            this.txt_id.Size = new System.Drawing.Size(237, 19);
            this.txt_id.TabIndex = 3;
            // 
            // txt_password
            // 
            this.txt_password.Location = new System.Drawing.Point(12, 266);
            this.txt_password.Name = "txt_password";
            this.txt_password.Size = new System.Drawing.Size(235, 19);
            this.txt_password.TabIndex = 4;
            // 
            // lbl_id
            // 
            this.lbl_id.BackColor = System.Drawing.Color.White;
            this.lbl_id.Location = new System.Drawing.Point(10, 194);
            this.lbl_id.Name = "lbl_id";
            this.lbl_id.Size = new System.Drawing.Size(64, 12);
            this.lbl_id.TabIndex = 6;
            this.lbl_id.Text = "아이디";
            this.lbl_id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_password
            // 
            this.lbl_password.BackColor = System.Drawing.Color.White;
            this.lbl_password.Location = new System.Drawing.Point(10, 247);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(104, 16);
            this.lbl_password.TabIndex = 7;
            this.lbl_password.Text = "비밀번호";
            this.lbl_password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trayMenu
            // 
            this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.open_login,
            this.close_login});
            this.trayMenu.Name = "trayMenu";
            this.trayMenu.Size = new System.Drawing.Size(106, 48);
            // 
            // open_login
            // 
            this.open_login.Name = "open_login";
            this.open_login.Size = new System.Drawing.Size(105, 22);
            this.open_login.Text = "&open";
            this.open_login.Click += new System.EventHandler(this.open_login_Click);
            // 
            // close_login
            // 
            this.close_login.Name = "close_login";
            this.close_login.Size = new System.Drawing.Size(105, 22);
            this.close_login.Text = "&close";
            this.close_login.Click += new System.EventHandler(this.close_login_Click);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.trayMenu;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "icon";
            this.trayIcon.Visible = true;
            this.trayIcon.DoubleClick += new System.EventHandler(this.trayIcon_DoubleClick);
            // 
            // cmbServerList
            // 
            this.cmbServerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServerList.Font = new System.Drawing.Font("Arial", 12F);
            this.cmbServerList.FormattingEnabled = true;
            this.cmbServerList.IntegralHeight = false;
            this.cmbServerList.ItemHeight = 18;
            this.cmbServerList.Location = new System.Drawing.Point(10, 119);
            this.cmbServerList.Name = "cmbServerList";
            this.cmbServerList.Size = new System.Drawing.Size(237, 26);
            this.cmbServerList.TabIndex = 8;
            this.cmbServerList.SelectedIndexChanged += new System.EventHandler(this.cmbServerList_SelectedIndexChanged);
            // 
            // lbl_server
            // 
            this.lbl_server.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_server.Font = new System.Drawing.Font("Gulim", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_server.Location = new System.Drawing.Point(53, 153);
            this.lbl_server.Name = "lbl_server";
            this.lbl_server.Size = new System.Drawing.Size(123, 21);
            this.lbl_server.TabIndex = 9;
            this.lbl_server.Text = "서버 선택";
            this.lbl_server.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chk_save_info
            // 
            this.chk_save_info.AutoSize = true;
            this.chk_save_info.Location = new System.Drawing.Point(12, 299);
            this.chk_save_info.Name = "chk_save_info";
            this.chk_save_info.Size = new System.Drawing.Size(140, 16);
            this.chk_save_info.TabIndex = 11;
            this.chk_save_info.Text = "아이디,비밀번호 저장";
            this.chk_save_info.UseVisualStyleBackColor = false;
            this.chk_save_info.CheckedChanged += new System.EventHandler(this.chk_save_info_CheckedChanged);
            // 
            // btn_url
            // 
            this.btn_url.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_url.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_url.Location = new System.Drawing.Point(1, 28);
            this.btn_url.Name = "btn_url";
            this.btn_url.Size = new System.Drawing.Size(254, 77);
            this.btn_url.TabIndex = 12;
            this.btn_url.TabStop = false;
            this.btn_url.UseVisualStyleBackColor = true;
            this.btn_url.Click += new System.EventHandler(this.btn_url_Click);
            // 
            // pic_close
            // 
            this.pic_close.BackColor = System.Drawing.Color.Transparent;
            this.pic_close.BackgroundImage = global::zalsadex.Properties.Resources.btn_exit;
            this.pic_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic_close.Location = new System.Drawing.Point(242, 7);
            this.pic_close.Name = "pic_close";
            this.pic_close.Size = new System.Drawing.Size(13, 15);
            this.pic_close.TabIndex = 14;
            this.pic_close.TabStop = false;
            this.pic_close.Click += new System.EventHandler(this.pic_close_Click);
            // 
            // lbl_state
            // 
            this.lbl_state.BackColor = System.Drawing.Color.White;
            this.lbl_state.Location = new System.Drawing.Point(10, 186);
            this.lbl_state.Name = "lbl_state";
            this.lbl_state.Size = new System.Drawing.Size(237, 143);
            this.lbl_state.TabIndex = 15;
            this.lbl_state.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_disconnect
            // 
            this.btn_disconnect.Location = new System.Drawing.Point(10, 332);
            this.btn_disconnect.Name = "btn_disconnect";
            this.btn_disconnect.Size = new System.Drawing.Size(237, 49);
            this.btn_disconnect.TabIndex = 16;
            this.btn_disconnect.Text = "접속 끊기 ";
            this.btn_disconnect.UseVisualStyleBackColor = true;
            this.btn_disconnect.Visible = false;
            this.btn_disconnect.Click += new System.EventHandler(this.btn_disconnect_Click);
            // 
            // btn_minimize
            // 
            this.btn_minimize.Location = new System.Drawing.Point(10, 387);
            this.btn_minimize.Name = "btn_minimize";
            this.btn_minimize.Size = new System.Drawing.Size(237, 51);
            this.btn_minimize.TabIndex = 17;
            this.btn_minimize.Text = "최소화";
            this.btn_minimize.UseVisualStyleBackColor = true;
            this.btn_minimize.Click += new System.EventHandler(this.btn_minimize_Click);
            // 
            // lbl_title
            // 
            this.lbl_title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(9, 9);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(200, 12);
            this.lbl_title.TabIndex = 18;
            this.lbl_title.Text = "ZALSADEX 프로그램";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chk_show_password
            // 
            this.chk_show_password.AutoSize = true;
            this.chk_show_password.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chk_show_password.Location = new System.Drawing.Point(115, 248);
            this.chk_show_password.Name = "chk_show_password";
            this.chk_show_password.Size = new System.Drawing.Size(96, 16);
            this.chk_show_password.TabIndex = 15;
            this.chk_show_password.Text = "비밀번호보기";
            this.chk_show_password.UseVisualStyleBackColor = false;
            this.chk_show_password.CheckedChanged += new System.EventHandler(this.chk_show_password_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::zalsadex.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(257, 450);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.btn_minimize);
            this.Controls.Add(this.lbl_state);
            this.Controls.Add(this.pic_close);
            this.Controls.Add(this.btn_url);
            this.Controls.Add(this.chk_save_info);
            this.Controls.Add(this.lbl_server);
            this.Controls.Add(this.cmbServerList);
            this.Controls.Add(this.lbl_password);
            this.Controls.Add(this.lbl_id);
            this.Controls.Add(this.txt_password);
            this.Controls.Add(this.chk_show_password);
            this.Controls.Add(this.txt_id);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_connect);
            this.Controls.Add(this.btn_disconnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.trayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_connect;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.TextBox txt_id;
        private System.Windows.Forms.TextBox txt_password;
        private System.Windows.Forms.Label lbl_id;
        private System.Windows.Forms.Label lbl_password;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.ToolStripMenuItem open_login;
        private System.Windows.Forms.ToolStripMenuItem close_login;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ComboBox cmbServerList;
        private System.Windows.Forms.Label lbl_server;
        private System.Windows.Forms.CheckBox chk_save_info;
        private System.Windows.Forms.Button btn_url;
        private System.Windows.Forms.PictureBox pic_close;
        private System.Windows.Forms.Label lbl_state;
        private System.Windows.Forms.Button btn_disconnect;
        private System.Windows.Forms.Button btn_minimize;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.CheckBox chk_show_password;
    }
}
