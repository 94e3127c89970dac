namespace BelvoNor.Controls
{
    partial class UserPanelMainSmall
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
            this.icon3PictureBox = new System.Windows.Forms.PictureBox();
            this.icon2PictureBox = new System.Windows.Forms.PictureBox();
            this.icon1PictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.icon3PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon2PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon1PictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // icon3PictureBox
            // 
            this.icon3PictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icon3PictureBox.Location = new System.Drawing.Point(55, 3);
            this.icon3PictureBox.Name = "icon3PictureBox";
            this.icon3PictureBox.Size = new System.Drawing.Size(20, 20);
            this.icon3PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.icon3PictureBox.TabIndex = 2;
            this.icon3PictureBox.TabStop = false;
            this.icon3PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // icon2PictureBox
            // 
            this.icon2PictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icon2PictureBox.Location = new System.Drawing.Point(29, 3);
            this.icon2PictureBox.Name = "icon2PictureBox";
            this.icon2PictureBox.Size = new System.Drawing.Size(20, 20);
            this.icon2PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.icon2PictureBox.TabIndex = 5;
            this.icon2PictureBox.TabStop = false;
            this.icon2PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // icon1PictureBox
            // 
            this.icon1PictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icon1PictureBox.Location = new System.Drawing.Point(3, 3);
            this.icon1PictureBox.Name = "icon1PictureBox";
            this.icon1PictureBox.Size = new System.Drawing.Size(20, 20);
            this.icon1PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.icon1PictureBox.TabIndex = 4;
            this.icon1PictureBox.TabStop = false;
            this.icon1PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Controls.Add(this.icon3PictureBox, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.icon1PictureBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.icon2PictureBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(78, 26);
            this.tableLayoutPanel1.TabIndex = 2;
            this.tableLayoutPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            // 
            // UserPanelMainSmall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserPanelMainSmall";
            this.Size = new System.Drawing.Size(78, 26);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userPictureBox_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.icon3PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon2PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon1PictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox icon3PictureBox;
        private System.Windows.Forms.PictureBox icon2PictureBox;
        private System.Windows.Forms.PictureBox icon1PictureBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
