namespace selviZa
{
    partial class DeviceManageList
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceManageList));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullSyncToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullSyncFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDBStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AccessibleDescription = null;
            this.listView1.AccessibleName = null;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.BackgroundImage = null;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.Font = null;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "nodevice.ico");
            this.imageList1.Images.SetKeyName(1, "device.ico");
            // 
            // menuStrip1
            // 
            this.menuStrip1.AccessibleDescription = null;
            this.menuStrip1.AccessibleName = null;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackgroundImage = null;
            this.menuStrip1.Font = null;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.AccessibleDescription = null;
            this.optionToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.optionToolStripMenuItem, "optionToolStripMenuItem");
            this.optionToolStripMenuItem.BackgroundImage = null;
            this.optionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.syncNowToolStripMenuItem,
            this.fullSyncToDeviceToolStripMenuItem,
            this.fullSyncFromDeviceToolStripMenuItem,
            this.showDBStatusToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.addDeviceToolStripMenuItem,
            this.deleteDeviceToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.optionToolStripMenuItem.DropDownOpening += new System.EventHandler(this.optionToolStripMenuItem_DropDownOpening);
            // 
            // syncNowToolStripMenuItem
            // 
            this.syncNowToolStripMenuItem.AccessibleDescription = null;
            this.syncNowToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.syncNowToolStripMenuItem, "syncNowToolStripMenuItem");
            this.syncNowToolStripMenuItem.BackgroundImage = null;
            this.syncNowToolStripMenuItem.Name = "syncNowToolStripMenuItem";
            this.syncNowToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.syncNowToolStripMenuItem.Click += new System.EventHandler(this.syncNowToolStripMenuItem_Click);
            // 
            // fullSyncToDeviceToolStripMenuItem
            // 
            this.fullSyncToDeviceToolStripMenuItem.AccessibleDescription = null;
            this.fullSyncToDeviceToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fullSyncToDeviceToolStripMenuItem, "fullSyncToDeviceToolStripMenuItem");
            this.fullSyncToDeviceToolStripMenuItem.BackgroundImage = null;
            this.fullSyncToDeviceToolStripMenuItem.Name = "fullSyncToDeviceToolStripMenuItem";
            this.fullSyncToDeviceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.fullSyncToDeviceToolStripMenuItem.Click += new System.EventHandler(this.fullSyncToDeviceToolStripMenuItem_Click);
            // 
            // fullSyncFromDeviceToolStripMenuItem
            // 
            this.fullSyncFromDeviceToolStripMenuItem.AccessibleDescription = null;
            this.fullSyncFromDeviceToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fullSyncFromDeviceToolStripMenuItem, "fullSyncFromDeviceToolStripMenuItem");
            this.fullSyncFromDeviceToolStripMenuItem.BackgroundImage = null;
            this.fullSyncFromDeviceToolStripMenuItem.Name = "fullSyncFromDeviceToolStripMenuItem";
            this.fullSyncFromDeviceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.fullSyncFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.fullSyncFromDeviceToolStripMenuItem_Click);
            // 
            // showDBStatusToolStripMenuItem
            // 
            this.showDBStatusToolStripMenuItem.AccessibleDescription = null;
            this.showDBStatusToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.showDBStatusToolStripMenuItem, "showDBStatusToolStripMenuItem");
            this.showDBStatusToolStripMenuItem.BackgroundImage = null;
            this.showDBStatusToolStripMenuItem.Name = "showDBStatusToolStripMenuItem";
            this.showDBStatusToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.showDBStatusToolStripMenuItem.Click += new System.EventHandler(this.showDBStatusToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.AccessibleDescription = null;
            this.refreshToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.BackgroundImage = null;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // addDeviceToolStripMenuItem
            // 
            this.addDeviceToolStripMenuItem.AccessibleDescription = null;
            this.addDeviceToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.addDeviceToolStripMenuItem, "addDeviceToolStripMenuItem");
            this.addDeviceToolStripMenuItem.BackgroundImage = null;
            this.addDeviceToolStripMenuItem.Name = "addDeviceToolStripMenuItem";
            this.addDeviceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.addDeviceToolStripMenuItem.Click += new System.EventHandler(this.addDeviceToolStripMenuItem_Click);
            // 
            // deleteDeviceToolStripMenuItem
            // 
            this.deleteDeviceToolStripMenuItem.AccessibleDescription = null;
            this.deleteDeviceToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteDeviceToolStripMenuItem, "deleteDeviceToolStripMenuItem");
            this.deleteDeviceToolStripMenuItem.BackgroundImage = null;
            this.deleteDeviceToolStripMenuItem.Name = "deleteDeviceToolStripMenuItem";
            this.deleteDeviceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deleteDeviceToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.AccessibleDescription = null;
            this.closeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.BackgroundImage = null;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AccessibleDescription = null;
            this.statusStrip1.AccessibleName = null;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackgroundImage = null;
            this.statusStrip1.Font = null;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.AccessibleDescription = null;
            this.toolStripProgressBar1.AccessibleName = null;
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AccessibleDescription = null;
            this.toolStripStatusLabel1.AccessibleName = null;
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.BackgroundImage = null;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // DeviceManageList
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.menuStrip1);
            this.Font = null;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DeviceManageList";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceManageList_FormClosed);
            this.Shown += new System.EventHandler(this.DeviceManageList_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceManageList_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncNowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDeviceToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDBStatusToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripMenuItem fullSyncToDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullSyncFromDeviceToolStripMenuItem;
    }
}
