namespace BelvoNor.Controls
{
    partial class UserPanelVolumeSmall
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPanelVolumeSmall));
            this.volumeLabel = new System.Windows.Forms.Label();
            this.volumeDownButton = new BelvoNor.ImageButton();
            this.turnUpButton = new BelvoNor.ImageButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.volumeDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnUpButton)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // volumeLabel
            // 
            this.volumeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.volumeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.volumeLabel.ForeColor = System.Drawing.Color.MediumBlue;
            this.volumeLabel.Location = new System.Drawing.Point(29, 0);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(20, 26);
            this.volumeLabel.TabIndex = 0;
            this.volumeLabel.Text = "0";
            this.volumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // volumeDownButton
            // 
            this.volumeDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("volumeDownButton.BackgroundImage")));
            this.volumeDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.volumeDownButton.BaseImageName = "miniTurnDown";
            this.volumeDownButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.volumeDownButton.Location = new System.Drawing.Point(3, 3);
            this.volumeDownButton.Name = "volumeDownButton";
            this.volumeDownButton.Set = false;
            this.volumeDownButton.Size = new System.Drawing.Size(20, 20);
            this.volumeDownButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.volumeDownButton.TabIndex = 1;
            this.volumeDownButton.TabStop = false;
            // 
            // turnUpButton
            // 
            this.turnUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("turnUpButton.BackgroundImage")));
            this.turnUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.turnUpButton.BaseImageName = "miniTurnUp";
            this.turnUpButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.turnUpButton.Location = new System.Drawing.Point(55, 3);
            this.turnUpButton.Name = "turnUpButton";
            this.turnUpButton.Set = false;
            this.turnUpButton.Size = new System.Drawing.Size(20, 20);
            this.turnUpButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.turnUpButton.TabIndex = 2;
            this.turnUpButton.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Controls.Add(this.volumeLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.turnUpButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.volumeDownButton, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(78, 26);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // UserPanelVolumeSmall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserPanelVolumeSmall";
            this.Size = new System.Drawing.Size(78, 26);
            ((System.ComponentModel.ISupportInitialize)(this.volumeDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnUpButton)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton volumeDownButton;
        private ImageButton turnUpButton;
        private System.Windows.Forms.Label volumeLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
