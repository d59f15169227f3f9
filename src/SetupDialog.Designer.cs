namespace selviZa
{
    partial class SetupDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelDBDir = new System.Windows.Forms.Label();
            this.textBoxDBDir = new System.Windows.Forms.TextBox();
            this.buttonDBDir = new System.Windows.Forms.Button();
            this.labelBackupDir = new System.Windows.Forms.Label();
            this.textBoxBackupDir = new System.Windows.Forms.TextBox();
            this.buttonBackupDir = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDBDir
            // 
            this.labelDBDir.AutoSize = true;
            this.labelDBDir.Location = new System.Drawing.Point(12, 12);
            this.labelDBDir.Name = "labelDBDir";
            this.labelDBDir.Text = "Database folder";
            // 
            // textBoxDBDir
            // 
            this.textBoxDBDir.Location = new System.Drawing.Point(12, 30);
            this.textBoxDBDir.Name = "textBoxDBDir";
            this.textBoxDBDir.Size = new System.Drawing.Size(370, 20);
            this.textBoxDBDir.TabIndex = 0;
            // 
            // buttonDBDir
            // 
            this.buttonDBDir.Location = new System.Drawing.Point(388, 28);
            this.buttonDBDir.Name = "buttonDBDir";
            this.buttonDBDir.Size = new System.Drawing.Size(30, 23);
            this.buttonDBDir.TabIndex = 1;
            this.buttonDBDir.Text = "...";
            this.buttonDBDir.Click += new System.EventHandler(this.buttonDBDir_Click);
            // 
            // labelBackupDir
            // 
            this.labelBackupDir.AutoSize = true;
            this.labelBackupDir.Location = new System.Drawing.Point(12, 62);
            this.labelBackupDir.Name = "labelBackupDir";
            this.labelBackupDir.Text = "Backup folder";
            // 
            // textBoxBackupDir
            // 
            this.textBoxBackupDir.Location = new System.Drawing.Point(12, 80);
            this.textBoxBackupDir.Name = "textBoxBackupDir";
            this.textBoxBackupDir.Size = new System.Drawing.Size(370, 20);
            this.textBoxBackupDir.TabIndex = 2;
            // 
            // buttonBackupDir
            // 
            this.buttonBackupDir.Location = new System.Drawing.Point(388, 78);
            this.buttonBackupDir.Name = "buttonBackupDir";
            this.buttonBackupDir.Size = new System.Drawing.Size(30, 23);
            this.buttonBackupDir.TabIndex = 3;
            this.buttonBackupDir.Text = "...";
            this.buttonBackupDir.Click += new System.EventHandler(this.buttonBackupDir_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(262, 118);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(343, 118);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            // 
            // SetupDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(430, 153);
            this.Controls.Add(this.labelDBDir);
            this.Controls.Add(this.textBoxDBDir);
            this.Controls.Add(this.buttonDBDir);
            this.Controls.Add(this.labelBackupDir);
            this.Controls.Add(this.textBoxBackupDir);
            this.Controls.Add(this.buttonBackupDir);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelDBDir;
        private System.Windows.Forms.TextBox textBoxDBDir;
        private System.Windows.Forms.Button buttonDBDir;
        private System.Windows.Forms.Label labelBackupDir;
        private System.Windows.Forms.TextBox textBoxBackupDir;
        private System.Windows.Forms.Button buttonBackupDir;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
