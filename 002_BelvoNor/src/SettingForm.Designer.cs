using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor
{
    partial class SettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pcVolumeIndicator = new BelvoNor.VolumeIndicator();
            this.pcDownButton = new BelvoNor.ImageButton();
            this.pcUpButton = new BelvoNor.ImageButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.aux1VolumeIndicator = new BelvoNor.VolumeIndicator();
            this.aux1DownButton = new BelvoNor.ImageButton();
            this.aux1UpButton = new BelvoNor.ImageButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.aux2VolumeIndicator = new BelvoNor.VolumeIndicator();
            this.aux2DownButton = new BelvoNor.ImageButton();
            this.aux2UpButton = new BelvoNor.ImageButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.aux3VolumeIndicator = new BelvoNor.VolumeIndicator();
            this.aux3DownButton = new BelvoNor.ImageButton();
            this.aux3UpButton = new BelvoNor.ImageButton();
            this.serialTextBox = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.confirmSerialButton = new BelvoNor.ImageButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timerComboBox = new System.Windows.Forms.ComboBox();
            this.confirmTimerButton = new BelvoNor.ImageButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.studentMicVolumeIndicator = new VolumeIndicator();
            this.studentMicDownButton = new BelvoNor.ImageButton();
            this.studentMicUpButton = new BelvoNor.ImageButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.teacherMicVolumeIndicator = new VolumeIndicator();
            this.teacherMicDownButton = new BelvoNor.ImageButton();
            this.teacherMicUpButton = new BelvoNor.ImageButton();
            this.teacherMicWireless = new System.Windows.Forms.CheckBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.settingsExitButton = new BelvoNor.ImageButton();
            this.openInfoButton = new BelvoNor.ImageButton();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcUpButton)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aux1DownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aux1UpButton)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aux2DownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aux2UpButton)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aux3DownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aux3UpButton)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.confirmSerialButton)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.confirmTimerButton)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.studentMicDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.studentMicUpButton)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teacherMicDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teacherMicUpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsExitButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openInfoButton)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pcVolumeIndicator);
            this.groupBox2.Controls.Add(this.pcDownButton);
            this.groupBox2.Controls.Add(this.pcUpButton);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox2.Location = new System.Drawing.Point(97, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox2.Size = new System.Drawing.Size(305, 86);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "_Głośność komputera";
            // 
            // pcVolumeIndicator
            // 
            this.pcVolumeIndicator.ActiveBarColor = Color.FromArgb(77, 121, 233);
            this.pcVolumeIndicator.BackColor = Color.FromArgb(152, 189, 227);
            this.pcVolumeIndicator.BarWidth = 75;
            this.pcVolumeIndicator.BottomMargin = 0;
            this.pcVolumeIndicator.InActiveBarColor = Color.FromArgb(155, 155, 155);
            this.pcVolumeIndicator.LeftMargin = 0;
            this.pcVolumeIndicator.Location = new System.Drawing.Point(72, 19);
            this.pcVolumeIndicator.MaxValue = 8;
            this.pcVolumeIndicator.MinBarHeight = 5;
            this.pcVolumeIndicator.MinValue = 0;
            this.pcVolumeIndicator.Name = "pcVolumeIndicator";
            this.pcVolumeIndicator.RightMargin = 0;
            this.pcVolumeIndicator.Size = new System.Drawing.Size(165, 53);
            this.pcVolumeIndicator.TabIndex = 16;
            this.pcVolumeIndicator.TopMargin = 0;
            this.pcVolumeIndicator.Value = 5;
            this.pcVolumeIndicator.ZeroBarColor = Color.LightGray;
            // 
            // pcDownButton
            // 
            this.pcDownButton.Anchor = AnchorStyles.Left;
            this.pcDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pcDownButton.BackgroundImage")));
            this.pcDownButton.BackgroundImageLayout = ImageLayout.None;
            this.pcDownButton.BaseImageName = "turnDown";
            this.pcDownButton.Location = new System.Drawing.Point(6, 19);
            this.pcDownButton.Name = "pcDownButton";
            this.pcDownButton.Set = false;
            this.pcDownButton.Size = new System.Drawing.Size(60, 60);
            this.pcDownButton.TabIndex = 1;
            this.pcDownButton.TabStop = false;
            this.pcDownButton.MouseDown += new MouseEventHandler(this.pcDownButton_MouseDown);
            // 
            // pcUpButton
            // 
            this.pcUpButton.Anchor = AnchorStyles.Right;
            this.pcUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pcUpButton.BackgroundImage")));
            this.pcUpButton.BackgroundImageLayout = ImageLayout.None;
            this.pcUpButton.BaseImageName = "turnUp";
            this.pcUpButton.Location = new System.Drawing.Point(239, 19);
            this.pcUpButton.Name = "pcUpButton";
            this.pcUpButton.Set = false;
            this.pcUpButton.Size = new System.Drawing.Size(60, 60);
            this.pcUpButton.TabIndex = 0;
            this.pcUpButton.TabStop = false;
            this.pcUpButton.MouseDown += new MouseEventHandler(this.pcUpButton_MouseDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.aux1VolumeIndicator);
            this.groupBox1.Controls.Add(this.aux1DownButton);
            this.groupBox1.Controls.Add(this.aux1UpButton);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox1.Location = new System.Drawing.Point(97, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(305, 86);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "_Głośność wejścia 1";
            // 
            // aux1VolumeIndicator
            // 
            this.aux1VolumeIndicator.ActiveBarColor = Color.FromArgb(77, 121, 233);
            this.aux1VolumeIndicator.BackColor = Color.FromArgb(152, 189, 227);
            this.aux1VolumeIndicator.BarWidth = 75;
            this.aux1VolumeIndicator.BottomMargin = 0;
            this.aux1VolumeIndicator.InActiveBarColor = Color.FromArgb(155, 155, 155);
            this.aux1VolumeIndicator.LeftMargin = 0;
            this.aux1VolumeIndicator.Location = new System.Drawing.Point(72, 19);
            this.aux1VolumeIndicator.MaxValue = 10;
            this.aux1VolumeIndicator.MinBarHeight = 5;
            this.aux1VolumeIndicator.MinValue = 0;
            this.aux1VolumeIndicator.Name = "aux1VolumeIndicator";
            this.aux1VolumeIndicator.RightMargin = 0;
            this.aux1VolumeIndicator.Size = new System.Drawing.Size(165, 53);
            this.aux1VolumeIndicator.TabIndex = 17;
            this.aux1VolumeIndicator.TopMargin = 0;
            this.aux1VolumeIndicator.Value = 5;
            this.aux1VolumeIndicator.ZeroBarColor = Color.LightGray;
            // 
            // aux1DownButton
            // 
            this.aux1DownButton.Anchor = AnchorStyles.Left;
            this.aux1DownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aux1DownButton.BackgroundImage")));
            this.aux1DownButton.BackgroundImageLayout = ImageLayout.None;
            this.aux1DownButton.BaseImageName = "turnDown";
            this.aux1DownButton.Location = new System.Drawing.Point(6, 19);
            this.aux1DownButton.Name = "aux1DownButton";
            this.aux1DownButton.Set = false;
            this.aux1DownButton.Size = new System.Drawing.Size(60, 60);
            this.aux1DownButton.TabIndex = 1;
            this.aux1DownButton.TabStop = false;
            this.aux1DownButton.MouseDown += new MouseEventHandler(this.pcDownButton_MouseDown);
            // 
            // aux1UpButton
            // 
            this.aux1UpButton.Anchor = AnchorStyles.Right;
            this.aux1UpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aux1UpButton.BackgroundImage")));
            this.aux1UpButton.BackgroundImageLayout = ImageLayout.None;
            this.aux1UpButton.BaseImageName = "turnUp";
            this.aux1UpButton.Location = new System.Drawing.Point(239, 19);
            this.aux1UpButton.Name = "aux1UpButton";
            this.aux1UpButton.Set = false;
            this.aux1UpButton.Size = new System.Drawing.Size(60, 60);
            this.aux1UpButton.TabIndex = 0;
            this.aux1UpButton.TabStop = false;
            this.aux1UpButton.MouseDown += new MouseEventHandler(this.pcUpButton_MouseDown);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.aux2VolumeIndicator);
            this.groupBox3.Controls.Add(this.aux2DownButton);
            this.groupBox3.Controls.Add(this.aux2UpButton);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox3.Location = new System.Drawing.Point(97, 231);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox3.Size = new System.Drawing.Size(305, 86);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "_Głośność wejścia 2";
            // 
            // aux2VolumeIndicator
            // 
            this.aux2VolumeIndicator.ActiveBarColor = Color.FromArgb(77, 121, 233);
            this.aux2VolumeIndicator.BackColor = Color.FromArgb(152, 189, 227);
            this.aux2VolumeIndicator.BarWidth = 75;
            this.aux2VolumeIndicator.BottomMargin = 0;
            this.aux2VolumeIndicator.InActiveBarColor = Color.FromArgb(155, 155, 155);
            this.aux2VolumeIndicator.LeftMargin = 0;
            this.aux2VolumeIndicator.Location = new System.Drawing.Point(70, 17);
            this.aux2VolumeIndicator.MaxValue = 10;
            this.aux2VolumeIndicator.MinBarHeight = 5;
            this.aux2VolumeIndicator.MinValue = 0;
            this.aux2VolumeIndicator.Name = "aux2VolumeIndicator";
            this.aux2VolumeIndicator.RightMargin = 0;
            this.aux2VolumeIndicator.Size = new System.Drawing.Size(165, 53);
            this.aux2VolumeIndicator.TabIndex = 18;
            this.aux2VolumeIndicator.TopMargin = 0;
            this.aux2VolumeIndicator.Value = 5;
            this.aux2VolumeIndicator.ZeroBarColor = Color.LightGray;
            // 
            // aux2DownButton
            // 
            this.aux2DownButton.Anchor = AnchorStyles.Left;
            this.aux2DownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aux2DownButton.BackgroundImage")));
            this.aux2DownButton.BackgroundImageLayout = ImageLayout.None;
            this.aux2DownButton.BaseImageName = "turnDown";
            this.aux2DownButton.Location = new System.Drawing.Point(6, 19);
            this.aux2DownButton.Name = "aux2DownButton";
            this.aux2DownButton.Set = false;
            this.aux2DownButton.Size = new System.Drawing.Size(60, 60);
            this.aux2DownButton.TabIndex = 1;
            this.aux2DownButton.TabStop = false;
            this.aux2DownButton.MouseDown += new MouseEventHandler(this.pcDownButton_MouseDown);
            // 
            // aux2UpButton
            // 
            this.aux2UpButton.Anchor = AnchorStyles.Right;
            this.aux2UpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aux2UpButton.BackgroundImage")));
            this.aux2UpButton.BackgroundImageLayout = ImageLayout.None;
            this.aux2UpButton.BaseImageName = "turnUp";
            this.aux2UpButton.Location = new System.Drawing.Point(239, 19);
            this.aux2UpButton.Name = "aux2UpButton";
            this.aux2UpButton.Set = false;
            this.aux2UpButton.Size = new System.Drawing.Size(60, 60);
            this.aux2UpButton.TabIndex = 0;
            this.aux2UpButton.TabStop = false;
            this.aux2UpButton.MouseDown += new MouseEventHandler(this.pcUpButton_MouseDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.aux3VolumeIndicator);
            this.groupBox4.Controls.Add(this.aux3DownButton);
            this.groupBox4.Controls.Add(this.aux3UpButton);
            this.groupBox4.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox4.Location = new System.Drawing.Point(97, 333);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox4.Size = new System.Drawing.Size(305, 86);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "_Głośność wejścia 3";
            // 
            // aux3VolumeIndicator
            // 
            this.aux3VolumeIndicator.ActiveBarColor = Color.FromArgb(77, 121, 233);
            this.aux3VolumeIndicator.BackColor = Color.FromArgb(152, 189, 227);
            this.aux3VolumeIndicator.BarWidth = 75;
            this.aux3VolumeIndicator.BottomMargin = 0;
            this.aux3VolumeIndicator.InActiveBarColor = Color.FromArgb(155, 155, 155);
            this.aux3VolumeIndicator.LeftMargin = 0;
            this.aux3VolumeIndicator.Location = new System.Drawing.Point(70, 17);
            this.aux3VolumeIndicator.MaxValue = 10;
            this.aux3VolumeIndicator.MinBarHeight = 5;
            this.aux3VolumeIndicator.MinValue = 0;
            this.aux3VolumeIndicator.Name = "aux3VolumeIndicator";
            this.aux3VolumeIndicator.RightMargin = 0;
            this.aux3VolumeIndicator.Size = new System.Drawing.Size(165, 53);
            this.aux3VolumeIndicator.TabIndex = 18;
            this.aux3VolumeIndicator.TopMargin = 0;
            this.aux3VolumeIndicator.Value = 5;
            this.aux3VolumeIndicator.ZeroBarColor = Color.LightGray;
            // 
            // aux3DownButton
            // 
            this.aux3DownButton.Anchor = AnchorStyles.Left;
            this.aux3DownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aux3DownButton.BackgroundImage")));
            this.aux3DownButton.BackgroundImageLayout = ImageLayout.None;
            this.aux3DownButton.BaseImageName = "turnDown";
            this.aux3DownButton.Location = new System.Drawing.Point(6, 20);
            this.aux3DownButton.Name = "aux3DownButton";
            this.aux3DownButton.Set = false;
            this.aux3DownButton.Size = new System.Drawing.Size(60, 60);
            this.aux3DownButton.TabIndex = 1;
            this.aux3DownButton.TabStop = false;
            this.aux3DownButton.MouseDown += new MouseEventHandler(this.pcDownButton_MouseDown);
            // 
            // aux3UpButton
            // 
            this.aux3UpButton.Anchor = AnchorStyles.Right;
            this.aux3UpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aux3UpButton.BackgroundImage")));
            this.aux3UpButton.BackgroundImageLayout = ImageLayout.None;
            this.aux3UpButton.BaseImageName = "turnUp";
            this.aux3UpButton.Location = new System.Drawing.Point(239, 19);
            this.aux3UpButton.Name = "aux3UpButton";
            this.aux3UpButton.Set = false;
            this.aux3UpButton.Size = new System.Drawing.Size(60, 60);
            this.aux3UpButton.TabIndex = 0;
            this.aux3UpButton.TabStop = false;
            this.aux3UpButton.MouseDown += new MouseEventHandler(this.pcUpButton_MouseDown);
            // 
            // serialTextBox
            // 
            this.serialTextBox.Location = new System.Drawing.Point(6, 38);
            this.serialTextBox.Name = "serialTextBox";
            this.serialTextBox.Size = new System.Drawing.Size(219, 20);
            this.serialTextBox.TabIndex = 13;
            this.serialTextBox.TextChanged += new System.EventHandler(this.serialTextBox_TextChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.serialTextBox);
            this.groupBox5.Controls.Add(this.confirmSerialButton);
            this.groupBox5.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox5.Location = new System.Drawing.Point(515, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox5.Size = new System.Drawing.Size(305, 86);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "_Numer seryjny";
            // 
            // confirmSerialButton
            // 
            this.confirmSerialButton.Anchor = AnchorStyles.Right;
            this.confirmSerialButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("confirmSerialButton.BackgroundImage")));
            this.confirmSerialButton.BackgroundImageLayout = ImageLayout.None;
            this.confirmSerialButton.BaseImageName = "accept";
            this.confirmSerialButton.Location = new System.Drawing.Point(239, 19);
            this.confirmSerialButton.Name = "confirmSerialButton";
            this.confirmSerialButton.Set = false;
            this.confirmSerialButton.Size = new System.Drawing.Size(60, 60);
            this.confirmSerialButton.TabIndex = 14;
            this.confirmSerialButton.TabStop = false;
            this.confirmSerialButton.Click += new System.EventHandler(this.confirmSerialButton_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.timerComboBox);
            this.groupBox6.Controls.Add(this.confirmTimerButton);
            this.groupBox6.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox6.Location = new System.Drawing.Point(515, 121);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox6.Size = new System.Drawing.Size(305, 86);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "_Timer";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "_Czas odliczania w minutach";
            // 
            // timerComboBox
            // 
            this.timerComboBox.FormattingEnabled = true;
            this.timerComboBox.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "45",
            "60",
            "90"});
            this.timerComboBox.Location = new System.Drawing.Point(78, 45);
            this.timerComboBox.Name = "timerComboBox";
            this.timerComboBox.Size = new System.Drawing.Size(82, 21);
            this.timerComboBox.TabIndex = 19;
            // 
            // confirmTimerButton
            // 
            this.confirmTimerButton.Anchor = AnchorStyles.Right;
            this.confirmTimerButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("confirmTimerButton.BackgroundImage")));
            this.confirmTimerButton.BackgroundImageLayout = ImageLayout.None;
            this.confirmTimerButton.BaseImageName = "accept";
            this.confirmTimerButton.Location = new System.Drawing.Point(239, 19);
            this.confirmTimerButton.Name = "confirmTimerButton";
            this.confirmTimerButton.Set = false;
            this.confirmTimerButton.Size = new System.Drawing.Size(60, 60);
            this.confirmTimerButton.TabIndex = 14;
            this.confirmTimerButton.TabStop = false;
            this.confirmTimerButton.Click += new System.EventHandler(this.confirmTimerButton_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.studentMicVolumeIndicator);
            this.groupBox7.Controls.Add(this.studentMicDownButton);
            this.groupBox7.Controls.Add(this.studentMicUpButton);
            this.groupBox7.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox7.Location = new System.Drawing.Point(515, 231);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox7.Size = new System.Drawing.Size(305, 86);
            this.groupBox7.TabIndex = 26;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "_Głośność wejść mic";
            // 
            // studentMicVolumeIndicator
            // 
            this.studentMicVolumeIndicator.ActiveBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(121)))), ((int)(((byte)(233)))));
            this.studentMicVolumeIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.studentMicVolumeIndicator.BarWidth = 75;
            this.studentMicVolumeIndicator.BottomMargin = 0;
            this.studentMicVolumeIndicator.InActiveBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.studentMicVolumeIndicator.LeftMargin = 0;
            this.studentMicVolumeIndicator.Location = new System.Drawing.Point(72, 19);
            this.studentMicVolumeIndicator.MaxValue = 8;
            this.studentMicVolumeIndicator.MinBarHeight = 5;
            this.studentMicVolumeIndicator.MinValue = 0;
            this.studentMicVolumeIndicator.Name = "studentMicVolumeIndicator";
            this.studentMicVolumeIndicator.RightMargin = 0;
            this.studentMicVolumeIndicator.Size = new System.Drawing.Size(165, 53);
            this.studentMicVolumeIndicator.TabIndex = 16;
            this.studentMicVolumeIndicator.TopMargin = 0;
            this.studentMicVolumeIndicator.Value = 5;
            this.studentMicVolumeIndicator.ZeroBarColor = System.Drawing.Color.LightGray;
            // 
            // studentMicDownButton
            // 
            this.studentMicDownButton.Anchor = AnchorStyles.Left;
            this.studentMicDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("studentMicDownButton.BackgroundImage")));
            this.studentMicDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.studentMicDownButton.BaseImageName = "turnDown";
            this.studentMicDownButton.Location = new System.Drawing.Point(6, 19);
            this.studentMicDownButton.Name = "studentMicDownButton";
            this.studentMicDownButton.Set = false;
            this.studentMicDownButton.Size = new System.Drawing.Size(60, 60);
            this.studentMicDownButton.TabIndex = 1;
            this.studentMicDownButton.TabStop = false;
            this.studentMicDownButton.MouseDown += new MouseEventHandler(this.studentMicDownButton_MouseDown);
            // 
            // studentMicUpButton
            // 
            this.studentMicUpButton.Anchor = AnchorStyles.Right;
            this.studentMicUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("studentMicUpButton.BackgroundImage")));
            this.studentMicUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.studentMicUpButton.BaseImageName = "turnUp";
            this.studentMicUpButton.Location = new System.Drawing.Point(239, 19);
            this.studentMicUpButton.Name = "studentMicUpButton";
            this.studentMicUpButton.Set = false;
            this.studentMicUpButton.Size = new System.Drawing.Size(60, 60);
            this.studentMicUpButton.TabIndex = 0;
            this.studentMicUpButton.TabStop = false;
            this.studentMicUpButton.MouseDown += new MouseEventHandler(this.studentMicUpButton_MouseDown);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.teacherMicVolumeIndicator);
            this.groupBox8.Controls.Add(this.teacherMicDownButton);
            this.groupBox8.Controls.Add(this.teacherMicUpButton);
            this.groupBox8.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox8.Location = new System.Drawing.Point(515, 333);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox8.Size = new System.Drawing.Size(305, 86);
            this.groupBox8.TabIndex = 28;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "_Głośność mic nauczyciela";
            // 
            // teacherMicVolumeIndicator
            // 
            this.teacherMicVolumeIndicator.ActiveBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(121)))), ((int)(((byte)(233)))));
            this.teacherMicVolumeIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.teacherMicVolumeIndicator.BarWidth = 75;
            this.teacherMicVolumeIndicator.BottomMargin = 0;
            this.teacherMicVolumeIndicator.InActiveBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.teacherMicVolumeIndicator.LeftMargin = 0;
            this.teacherMicVolumeIndicator.Location = new System.Drawing.Point(72, 19);
            this.teacherMicVolumeIndicator.MaxValue = 8;
            this.teacherMicVolumeIndicator.MinBarHeight = 5;
            this.teacherMicVolumeIndicator.MinValue = 0;
            this.teacherMicVolumeIndicator.Name = "teacherMicVolumeIndicator";
            this.teacherMicVolumeIndicator.RightMargin = 0;
            this.teacherMicVolumeIndicator.Size = new System.Drawing.Size(165, 53);
            this.teacherMicVolumeIndicator.TabIndex = 16;
            this.teacherMicVolumeIndicator.TopMargin = 0;
            this.teacherMicVolumeIndicator.Value = 5;
            this.teacherMicVolumeIndicator.ZeroBarColor = System.Drawing.Color.LightGray;
            // 
            // teacherMicDownButton
            // 
            this.teacherMicDownButton.Anchor = AnchorStyles.Left;
            this.teacherMicDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teacherMicDownButton.BackgroundImage")));
            this.teacherMicDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.teacherMicDownButton.BaseImageName = "turnDown";
            this.teacherMicDownButton.Location = new System.Drawing.Point(6, 19);
            this.teacherMicDownButton.Name = "teacherMicDownButton";
            this.teacherMicDownButton.Set = false;
            this.teacherMicDownButton.Size = new System.Drawing.Size(60, 60);
            this.teacherMicDownButton.TabIndex = 1;
            this.teacherMicDownButton.TabStop = false;
            this.teacherMicDownButton.MouseDown += new MouseEventHandler(this.teacherMicDownButton_MouseDown);
            // 
            // teacherMicUpButton
            // 
            this.teacherMicUpButton.Anchor = AnchorStyles.Right;
            this.teacherMicUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teacherMicUpButton.BackgroundImage")));
            this.teacherMicUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.teacherMicUpButton.BaseImageName = "turnUp";
            this.teacherMicUpButton.Location = new System.Drawing.Point(239, 19);
            this.teacherMicUpButton.Name = "teacherMicUpButton";
            this.teacherMicUpButton.Set = false;
            this.teacherMicUpButton.Size = new System.Drawing.Size(60, 60);
            this.teacherMicUpButton.TabIndex = 0;
            this.teacherMicUpButton.TabStop = false;
            this.teacherMicUpButton.MouseDown += new MouseEventHandler(this.teacherMicUpButton_MouseDown);
            // 
            // teacherMicWireless
            // 
            this.teacherMicWireless.AutoSize = true;
            this.teacherMicWireless.Location = new System.Drawing.Point(521, 425);
            this.teacherMicWireless.Name = "teacherMicWireless";
            this.teacherMicWireless.Size = new System.Drawing.Size(80, 17);
            this.teacherMicWireless.TabIndex = 30;
            this.teacherMicWireless.Text = "checkBox1";
            this.teacherMicWireless.UseVisualStyleBackColor = true;
            this.teacherMicWireless.CheckedChanged += new System.EventHandler(this.teacherMicWireless_CheckedChanged);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = (Image)ButtonImages.microphone;
            this.pictureBox8.Location = new System.Drawing.Point(440, 352);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(60, 60);
            this.pictureBox8.TabIndex = 29;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = (Image)ButtonImages.microphone;
            this.pictureBox7.Location = new System.Drawing.Point(440, 250);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(60, 60);
            this.pictureBox7.TabIndex = 27;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(440, 140);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(60, 60);
            this.pictureBox6.TabIndex = 25;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(440, 38);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(60, 60);
            this.pictureBox5.TabIndex = 24;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = (Image)ButtonImages.aux2;
            this.pictureBox4.Location = new System.Drawing.Point(22, 250);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(60, 60);
            this.pictureBox4.TabIndex = 23;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = (Image)ButtonImages.aux3;
            this.pictureBox3.Location = new System.Drawing.Point(22, 352);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(60, 60);
            this.pictureBox3.TabIndex = 22;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = (Image)ButtonImages.aux1;
            this.pictureBox2.Location = new System.Drawing.Point(22, 148);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(60, 60);
            this.pictureBox2.TabIndex = 21;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Image)ButtonImages.computer;
            this.pictureBox1.Location = new System.Drawing.Point(22, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // settingsExitButton
            // 
            this.settingsExitButton.Anchor = AnchorStyles.Right;
            this.settingsExitButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("settingsExitButton.BackgroundImage")));
            this.settingsExitButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.settingsExitButton.BaseImageName = "exit";
            this.settingsExitButton.Location = new System.Drawing.Point(440, 457);
            this.settingsExitButton.Name = "settingsExitButton";
            this.settingsExitButton.Set = false;
            this.settingsExitButton.Size = new System.Drawing.Size(60, 60);
            this.settingsExitButton.TabIndex = 19;
            this.settingsExitButton.TabStop = false;
            this.settingsExitButton.Click += new System.EventHandler(this.settingsExitButton_Click);
            // 
            // openInfoButton
            // 
            this.openInfoButton.Anchor = AnchorStyles.Right;
            this.openInfoButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("openInfoButton.BackgroundImage")));
            this.openInfoButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.openInfoButton.BaseImageName = "info";
            this.openInfoButton.Location = new System.Drawing.Point(351, 457);
            this.openInfoButton.Name = "openInfoButton";
            this.openInfoButton.Set = false;
            this.openInfoButton.Size = new System.Drawing.Size(60, 60);
            this.openInfoButton.TabIndex = 15;
            this.openInfoButton.TabStop = false;
            this.openInfoButton.Click += new System.EventHandler(this.openInfoButton_Click);
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(152, 189, 227);
            this.ClientSize = new System.Drawing.Size(841, 529);
            this.Controls.Add(this.teacherMicWireless);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.settingsExitButton);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.openInfoButton);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "SettingForm";
            this.Text = "_Ustawienia";
            this.KeyDown += new KeyEventHandler(this.SettingForm_KeyDown);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcUpButton)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aux1DownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aux1UpButton)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aux2DownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aux2UpButton)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aux3DownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aux3UpButton)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.confirmSerialButton)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.confirmTimerButton)).EndInit();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.studentMicDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.studentMicUpButton)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teacherMicDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teacherMicUpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsExitButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openInfoButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private ImageButton pcUpButton;
        private ImageButton pcDownButton;
        private ImageButton aux1DownButton;
        private ImageButton aux1UpButton;
        private ImageButton aux2DownButton;
        private ImageButton aux2UpButton;
        private ImageButton aux3DownButton;
        private ImageButton aux3UpButton;
        private TextBox serialTextBox;
        private ImageButton confirmSerialButton;
        private VolumeIndicator pcVolumeIndicator;
        private VolumeIndicator aux1VolumeIndicator;
        private VolumeIndicator aux2VolumeIndicator;
        private VolumeIndicator aux3VolumeIndicator;
        private ImageButton openInfoButton;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private ComboBox timerComboBox;
        private ImageButton confirmTimerButton;
        private Label label1;
        private ImageButton settingsExitButton;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private GroupBox groupBox7;
        private VolumeIndicator studentMicVolumeIndicator;
        private ImageButton studentMicDownButton;
        private ImageButton studentMicUpButton;
        private PictureBox pictureBox8;
        private GroupBox groupBox8;
        private VolumeIndicator teacherMicVolumeIndicator;
        private ImageButton teacherMicDownButton;
        private ImageButton teacherMicUpButton;
        private CheckBox teacherMicWireless;
    }
}
