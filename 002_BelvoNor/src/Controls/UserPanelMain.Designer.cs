namespace BelvoNor.Controls
{
    partial class UserPanelMain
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.icon3PictureBox = new System.Windows.Forms.PictureBox();
            this.icon2PictureBox = new System.Windows.Forms.PictureBox();
            this.icon1PictureBox = new System.Windows.Forms.PictureBox();
            this.userPictureBox = new System.Windows.Forms.PictureBox();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icon3PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon2PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon1PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.icon3PictureBox);
            this.mainPanel.Controls.Add(this.icon2PictureBox);
            this.mainPanel.Controls.Add(this.icon1PictureBox);
            this.mainPanel.Controls.Add(this.userPictureBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(110, 91);
            this.mainPanel.TabIndex = 1;
            this.mainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // icon3PictureBox
            // 
            this.icon3PictureBox.Location = new System.Drawing.Point(3, 62);
            this.icon3PictureBox.Name = "icon3PictureBox";
            this.icon3PictureBox.Size = new System.Drawing.Size(26, 26);
            this.icon3PictureBox.TabIndex = 2;
            this.icon3PictureBox.TabStop = false;
            this.icon3PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // icon2PictureBox
            // 
            this.icon2PictureBox.Location = new System.Drawing.Point(3, 32);
            this.icon2PictureBox.Name = "icon2PictureBox";
            this.icon2PictureBox.Size = new System.Drawing.Size(26, 26);
            this.icon2PictureBox.TabIndex = 5;
            this.icon2PictureBox.TabStop = false;
            this.icon2PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // icon1PictureBox
            // 
            this.icon1PictureBox.Location = new System.Drawing.Point(3, 3);
            this.icon1PictureBox.Name = "icon1PictureBox";
            this.icon1PictureBox.Size = new System.Drawing.Size(26, 26);
            this.icon1PictureBox.TabIndex = 4;
            this.icon1PictureBox.TabStop = false;
            this.icon1PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // userPictureBox
            // 
            this.userPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.userPictureBox.Location = new System.Drawing.Point(30, 3);
            this.userPictureBox.Name = "userPictureBox";
            this.userPictureBox.Size = new System.Drawing.Size(77, 88);
            this.userPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.userPictureBox.TabIndex = 0;
            this.userPictureBox.TabStop = false;
            this.userPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // UserPanelMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "UserPanelMain";
            this.Size = new System.Drawing.Size(110, 91);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.icon3PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon2PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon1PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.PictureBox icon3PictureBox;
        private System.Windows.Forms.PictureBox icon2PictureBox;
        private System.Windows.Forms.PictureBox icon1PictureBox;
        public System.Windows.Forms.PictureBox userPictureBox;
    }
}
