namespace selviZa
{
    partial class DBUtility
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
            this.labelMain = new System.Windows.Forms.Label();
            this.labelMainDB = new System.Windows.Forms.Label();
            this.labelSaved = new System.Windows.Forms.Label();
            this.labelSavedDB = new System.Windows.Forms.Label();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonGetback = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMain
            // 
            this.labelMain.Location = new System.Drawing.Point(12, 14);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(90, 16);
            this.labelMain.Text = "Main DB";
            // 
            // labelMainDB
            // 
            this.labelMainDB.Location = new System.Drawing.Point(108, 14);
            this.labelMainDB.Name = "labelMainDB";
            this.labelMainDB.Size = new System.Drawing.Size(230, 16);
            // 
            // labelSaved
            // 
            this.labelSaved.Location = new System.Drawing.Point(12, 38);
            this.labelSaved.Name = "labelSaved";
            this.labelSaved.Size = new System.Drawing.Size(90, 16);
            this.labelSaved.Text = "Saved DB";
            // 
            // labelSavedDB
            // 
            this.labelSavedDB.Location = new System.Drawing.Point(108, 38);
            this.labelSavedDB.Name = "labelSavedDB";
            this.labelSavedDB.Size = new System.Drawing.Size(230, 16);
            // 
            // buttonBackup
            // 
            this.buttonBackup.Location = new System.Drawing.Point(12, 66);
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.Size = new System.Drawing.Size(114, 23);
            this.buttonBackup.TabIndex = 0;
            this.buttonBackup.Text = "Back up";
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(132, 66);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(114, 23);
            this.buttonTest.TabIndex = 1;
            this.buttonTest.Text = "Test a backup...";
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Location = new System.Drawing.Point(252, 66);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(114, 23);
            this.buttonRestore.TabIndex = 2;
            this.buttonRestore.Text = "Restore...";
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(12, 96);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(114, 23);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete main DB";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonGetback
            // 
            this.buttonGetback.Location = new System.Drawing.Point(132, 96);
            this.buttonGetback.Name = "buttonGetback";
            this.buttonGetback.Size = new System.Drawing.Size(114, 23);
            this.buttonGetback.TabIndex = 4;
            this.buttonGetback.Text = "Get back saved DB";
            this.buttonGetback.Click += new System.EventHandler(this.buttonGetback_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(252, 96);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(114, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Text = "Close";
            // 
            // DBUtility
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(378, 131);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.labelMainDB);
            this.Controls.Add(this.labelSaved);
            this.Controls.Add(this.labelSavedDB);
            this.Controls.Add(this.buttonBackup);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonGetback);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBUtility";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelMain;
        private System.Windows.Forms.Label labelMainDB;
        private System.Windows.Forms.Label labelSaved;
        private System.Windows.Forms.Label labelSavedDB;
        private System.Windows.Forms.Button buttonBackup;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonGetback;
        private System.Windows.Forms.Button buttonClose;
    }
}
