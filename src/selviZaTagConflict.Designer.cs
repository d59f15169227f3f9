namespace selviZa
{
    partial class selviZaTagConflict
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
            this.labelPC = new System.Windows.Forms.Label();
            this.labelDev = new System.Windows.Forms.Label();
            this.listBoxPC = new System.Windows.Forms.ListBox();
            this.listBoxDev = new System.Windows.Forms.ListBox();
            this.buttonPC = new System.Windows.Forms.Button();
            this.buttonDev = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPC
            // 
            this.labelPC.AutoSize = true;
            this.labelPC.Location = new System.Drawing.Point(12, 9);
            this.labelPC.Name = "labelPC";
            this.labelPC.Text = "PC tags";
            // 
            // labelDev
            // 
            this.labelDev.AutoSize = true;
            this.labelDev.Location = new System.Drawing.Point(192, 9);
            this.labelDev.Name = "labelDev";
            this.labelDev.Text = "Device tags";
            // 
            // listBoxPC
            // 
            this.listBoxPC.Location = new System.Drawing.Point(12, 28);
            this.listBoxPC.Name = "listBoxPC";
            this.listBoxPC.Size = new System.Drawing.Size(170, 186);
            this.listBoxPC.TabIndex = 0;
            // 
            // listBoxDev
            // 
            this.listBoxDev.Location = new System.Drawing.Point(192, 28);
            this.listBoxDev.Name = "listBoxDev";
            this.listBoxDev.Size = new System.Drawing.Size(170, 186);
            this.listBoxDev.TabIndex = 1;
            // 
            // buttonPC
            // 
            this.buttonPC.Location = new System.Drawing.Point(12, 222);
            this.buttonPC.Name = "buttonPC";
            this.buttonPC.Size = new System.Drawing.Size(170, 23);
            this.buttonPC.TabIndex = 2;
            this.buttonPC.Text = "Use the PC tags";
            this.buttonPC.Click += new System.EventHandler(this.buttonPC_Click);
            // 
            // buttonDev
            // 
            this.buttonDev.Location = new System.Drawing.Point(192, 222);
            this.buttonDev.Name = "buttonDev";
            this.buttonDev.Size = new System.Drawing.Size(170, 23);
            this.buttonDev.TabIndex = 3;
            this.buttonDev.Text = "Use the device tags";
            this.buttonDev.Click += new System.EventHandler(this.buttonDev_Click);
            // 
            // selviZaTagConflict
            // 
            this.ClientSize = new System.Drawing.Size(374, 257);
            this.Controls.Add(this.labelPC);
            this.Controls.Add(this.labelDev);
            this.Controls.Add(this.listBoxPC);
            this.Controls.Add(this.listBoxDev);
            this.Controls.Add(this.buttonPC);
            this.Controls.Add(this.buttonDev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selviZaTagConflict";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tag conflict";
            this.Shown += new System.EventHandler(this.selviZaTagConflict_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelPC;
        private System.Windows.Forms.Label labelDev;
        private System.Windows.Forms.ListBox listBoxPC;
        private System.Windows.Forms.ListBox listBoxDev;
        private System.Windows.Forms.Button buttonPC;
        private System.Windows.Forms.Button buttonDev;
    }
}
