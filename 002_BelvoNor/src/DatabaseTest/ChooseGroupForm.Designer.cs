namespace DatabaseTest
{
	partial class ChooseGroupForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseGroupForm));
			this.groupLabel = new System.Windows.Forms.Label();
			this.manageClassGroupBox = new System.Windows.Forms.GroupBox();
			this.editClassButton = new BelvoNor.ImageButton();
			this.deleteButton = new BelvoNor.ImageButton();
			this.addNewGroupButton = new BelvoNor.ImageButton();
			this.groupListBox = new System.Windows.Forms.ListBox();
			this.acceptButton = new BelvoNor.ImageButton();
			this.teacherComboBox = new System.Windows.Forms.ComboBox();
			this.teacherGroupBox = new System.Windows.Forms.GroupBox();
			this.teacherFilterLabel = new System.Windows.Forms.Label();
			this.editTeacherButton = new BelvoNor.ImageButton();
			this.deleteTeacherButton = new BelvoNor.ImageButton();
			this.addTeacherButton = new BelvoNor.ImageButton();
			this.mainToolTip = new BelvoNor.Controls.BrinoriaTooltip();
			this.manageClassGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editClassButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addNewGroupButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.acceptButton)).BeginInit();
			this.teacherGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editTeacherButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteTeacherButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addTeacherButton)).BeginInit();
			this.SuspendLayout();
			// 
			// groupLabel
			// 
			this.groupLabel.AutoSize = true;
			this.groupLabel.ForeColor = System.Drawing.Color.White;
			this.groupLabel.Location = new System.Drawing.Point(9, 125);
			this.groupLabel.Name = "groupLabel";
			this.groupLabel.Size = new System.Drawing.Size(52, 13);
			this.groupLabel.TabIndex = 5;
			this.groupLabel.Text = "txtGroups";
			// 
			// manageClassGroupBox
			// 
			this.manageClassGroupBox.Controls.Add(this.editClassButton);
			this.manageClassGroupBox.Controls.Add(this.deleteButton);
			this.manageClassGroupBox.Controls.Add(this.addNewGroupButton);
			this.manageClassGroupBox.ForeColor = System.Drawing.Color.White;
			this.manageClassGroupBox.Location = new System.Drawing.Point(250, 125);
			this.manageClassGroupBox.Name = "manageClassGroupBox";
			this.manageClassGroupBox.Size = new System.Drawing.Size(138, 224);
			this.manageClassGroupBox.TabIndex = 4;
			this.manageClassGroupBox.TabStop = false;
			this.manageClassGroupBox.Text = "txtManageClassGroupBox";
			// 
			// editClassButton
			// 
			this.editClassButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editClassButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editClassButton.BackgroundImage")));
			this.editClassButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.editClassButton.BaseImageName = "edit_edit";
			this.editClassButton.Enabled = false;
			this.editClassButton.Location = new System.Drawing.Point(41, 19);
			this.editClassButton.Name = "editClassButton";
			this.editClassButton.Set = false;
			this.editClassButton.Size = new System.Drawing.Size(60, 60);
			this.editClassButton.TabIndex = 15;
			this.editClassButton.TabStop = false;
			this.editClassButton.Click += new System.EventHandler(this.editClassButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteButton.BackgroundImage")));
			this.deleteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.deleteButton.BaseImageName = "edit_remove";
			this.deleteButton.Location = new System.Drawing.Point(41, 151);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Set = false;
			this.deleteButton.Size = new System.Drawing.Size(60, 60);
			this.deleteButton.TabIndex = 14;
			this.deleteButton.TabStop = false;
			this.deleteButton.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// addNewGroupButton
			// 
			this.addNewGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addNewGroupButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addNewGroupButton.BackgroundImage")));
			this.addNewGroupButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.addNewGroupButton.BaseImageName = "edit_add";
			this.addNewGroupButton.Location = new System.Drawing.Point(41, 85);
			this.addNewGroupButton.Name = "addNewGroupButton";
			this.addNewGroupButton.Set = false;
			this.addNewGroupButton.Size = new System.Drawing.Size(60, 60);
			this.addNewGroupButton.TabIndex = 13;
			this.addNewGroupButton.TabStop = false;
			this.addNewGroupButton.Click += new System.EventHandler(this.newGroupButton_Click);
			// 
			// groupListBox
			// 
			this.groupListBox.FormattingEnabled = true;
			this.groupListBox.Location = new System.Drawing.Point(12, 141);
			this.groupListBox.Name = "groupListBox";
			this.groupListBox.Size = new System.Drawing.Size(208, 290);
			this.groupListBox.TabIndex = 0;
			this.groupListBox.SelectedIndexChanged += new System.EventHandler(this.groupListBox_SelectedIndexChanged);
			this.groupListBox.DoubleClick += new System.EventHandler(this.groupListBox_DoubleClick);
			this.groupListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.groupListBox_KeyDown);
			// 
			// acceptButton
			// 
			this.acceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.acceptButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("acceptButton.BackgroundImage")));
			this.acceptButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.acceptButton.BaseImageName = "edit_confirm";
			this.acceptButton.Location = new System.Drawing.Point(291, 371);
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.Set = false;
			this.acceptButton.Size = new System.Drawing.Size(60, 60);
			this.acceptButton.TabIndex = 15;
			this.acceptButton.TabStop = false;
			this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// teacherComboBox
			// 
			this.teacherComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.teacherComboBox.FormattingEnabled = true;
			this.teacherComboBox.Location = new System.Drawing.Point(9, 39);
			this.teacherComboBox.Name = "teacherComboBox";
			this.teacherComboBox.Size = new System.Drawing.Size(191, 21);
			this.teacherComboBox.TabIndex = 16;
			this.teacherComboBox.SelectedIndexChanged += new System.EventHandler(this.teacherComboBox_SelectedIndexChanged);
			// 
			// teacherGroupBox
			// 
			this.teacherGroupBox.Controls.Add(this.teacherFilterLabel);
			this.teacherGroupBox.Controls.Add(this.editTeacherButton);
			this.teacherGroupBox.Controls.Add(this.teacherComboBox);
			this.teacherGroupBox.Controls.Add(this.deleteTeacherButton);
			this.teacherGroupBox.Controls.Add(this.addTeacherButton);
			this.teacherGroupBox.ForeColor = System.Drawing.Color.White;
			this.teacherGroupBox.Location = new System.Drawing.Point(5, 12);
			this.teacherGroupBox.Name = "teacherGroupBox";
			this.teacherGroupBox.Size = new System.Drawing.Size(422, 99);
			this.teacherGroupBox.TabIndex = 19;
			this.teacherGroupBox.TabStop = false;
			this.teacherGroupBox.Text = "txtManageClassGroupBox";
			// 
			// teacherFilterLabel
			// 
			this.teacherFilterLabel.AutoSize = true;
			this.teacherFilterLabel.ForeColor = System.Drawing.Color.White;
			this.teacherFilterLabel.Location = new System.Drawing.Point(9, 23);
			this.teacherFilterLabel.Name = "teacherFilterLabel";
			this.teacherFilterLabel.Size = new System.Drawing.Size(52, 13);
			this.teacherFilterLabel.TabIndex = 17;
			this.teacherFilterLabel.Text = "txtGroups";
			// 
			// editTeacherButton
			// 
			this.editTeacherButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editTeacherButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editTeacherButton.BackgroundImage")));
			this.editTeacherButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.editTeacherButton.BaseImageName = "edit_edit";
			this.editTeacherButton.Enabled = false;
			this.editTeacherButton.Location = new System.Drawing.Point(215, 23);
			this.editTeacherButton.Name = "editTeacherButton";
			this.editTeacherButton.Set = false;
			this.editTeacherButton.Size = new System.Drawing.Size(60, 60);
			this.editTeacherButton.TabIndex = 15;
			this.editTeacherButton.TabStop = false;
			this.editTeacherButton.Click += new System.EventHandler(this.editTeacherButton_Click);
			// 
			// deleteTeacherButton
			// 
			this.deleteTeacherButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteTeacherButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteTeacherButton.BackgroundImage")));
			this.deleteTeacherButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.deleteTeacherButton.BaseImageName = "edit_remove";
			this.deleteTeacherButton.Location = new System.Drawing.Point(347, 23);
			this.deleteTeacherButton.Name = "deleteTeacherButton";
			this.deleteTeacherButton.Set = false;
			this.deleteTeacherButton.Size = new System.Drawing.Size(60, 60);
			this.deleteTeacherButton.TabIndex = 14;
			this.deleteTeacherButton.TabStop = false;
			this.deleteTeacherButton.Click += new System.EventHandler(this.deleteTeacherButton_Click);
			// 
			// addTeacherButton
			// 
			this.addTeacherButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addTeacherButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addTeacherButton.BackgroundImage")));
			this.addTeacherButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.addTeacherButton.BaseImageName = "edit_add";
			this.addTeacherButton.Location = new System.Drawing.Point(281, 23);
			this.addTeacherButton.Name = "addTeacherButton";
			this.addTeacherButton.Set = false;
			this.addTeacherButton.Size = new System.Drawing.Size(60, 60);
			this.addTeacherButton.TabIndex = 13;
			this.addTeacherButton.TabStop = false;
			this.addTeacherButton.Click += new System.EventHandler(this.addTeacherButton_Click);
			// 
			// ChooseGroupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 447);
			this.Controls.Add(this.teacherGroupBox);
			this.Controls.Add(this.acceptButton);
			this.Controls.Add(this.groupLabel);
			this.Controls.Add(this.manageClassGroupBox);
			this.Controls.Add(this.groupListBox);
			this.Name = "ChooseGroupForm";
			this.Text = "txtChooseGroupTitle";
			this.manageClassGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editClassButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addNewGroupButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acceptButton)).EndInit();
			this.teacherGroupBox.ResumeLayout(false);
			this.teacherGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editTeacherButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteTeacherButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addTeacherButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListBox groupListBox;
		private System.Windows.Forms.GroupBox manageClassGroupBox;
		private System.Windows.Forms.Label groupLabel;
		private BelvoNor.ImageButton deleteButton;
		private BelvoNor.ImageButton addNewGroupButton;
		private BelvoNor.ImageButton editClassButton;
		private BelvoNor.ImageButton acceptButton;
		private System.Windows.Forms.ComboBox teacherComboBox;
		private System.Windows.Forms.GroupBox teacherGroupBox;
		private BelvoNor.ImageButton editTeacherButton;
		private BelvoNor.ImageButton deleteTeacherButton;
		private BelvoNor.ImageButton addTeacherButton;
		private System.Windows.Forms.Label teacherFilterLabel;
		private BelvoNor.Controls.BrinoriaTooltip mainToolTip;
	}
}
