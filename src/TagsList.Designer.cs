namespace selviZa
{
    partial class TagsList
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem newTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newTagToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveTagToolStripMenuItem;
        internal System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameTagToolStripMenuItem;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(
					typeof(TagsList));

			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.newTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newTagToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.renameTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.AccessibleDescription = null;
			this.menuStrip1.AccessibleName = null;
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.BackgroundImage = null;
			this.menuStrip1.Font = null;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem1,
			this.newTagToolStripMenuItem});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.AccessibleDescription = null;
			this.toolStripMenuItem1.AccessibleName = null;
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.BackgroundImage = null;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.ShortcutKeyDisplayString = null;
			// 
			// newTagToolStripMenuItem
			// 
			this.newTagToolStripMenuItem.AccessibleDescription = null;
			this.newTagToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.newTagToolStripMenuItem, "newTagToolStripMenuItem");
			this.newTagToolStripMenuItem.BackgroundImage = null;
			this.newTagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newTagToolStripMenuItem1,
			this.renameTagToolStripMenuItem,
			this.deleteTagToolStripMenuItem,
			this.moveTagToolStripMenuItem,
			this.toolStripSeparator1,
			this.closeToolStripMenuItem});
			this.newTagToolStripMenuItem.Name = "newTagToolStripMenuItem";
			this.newTagToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// newTagToolStripMenuItem1
			// 
			this.newTagToolStripMenuItem1.AccessibleDescription = null;
			this.newTagToolStripMenuItem1.AccessibleName = null;
			resources.ApplyResources(this.newTagToolStripMenuItem1, "newTagToolStripMenuItem1");
			this.newTagToolStripMenuItem1.BackgroundImage = null;
			this.newTagToolStripMenuItem1.Name = "newTagToolStripMenuItem1";
			this.newTagToolStripMenuItem1.ShortcutKeyDisplayString = null;
			this.newTagToolStripMenuItem1.Click += new System.EventHandler(this.newTagToolStripMenuItem1_Click);
			// 
			// renameTagToolStripMenuItem
			// 
			this.renameTagToolStripMenuItem.AccessibleDescription = null;
			this.renameTagToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.renameTagToolStripMenuItem, "renameTagToolStripMenuItem");
			this.renameTagToolStripMenuItem.BackgroundImage = null;
			this.renameTagToolStripMenuItem.Name = "renameTagToolStripMenuItem";
			this.renameTagToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.renameTagToolStripMenuItem.Click += new System.EventHandler(this.renameTagToolStripMenuItem_Click);
			// 
			// deleteTagToolStripMenuItem
			// 
			this.deleteTagToolStripMenuItem.AccessibleDescription = null;
			this.deleteTagToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.deleteTagToolStripMenuItem, "deleteTagToolStripMenuItem");
			this.deleteTagToolStripMenuItem.BackgroundImage = null;
			this.deleteTagToolStripMenuItem.Name = "deleteTagToolStripMenuItem";
			this.deleteTagToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.deleteTagToolStripMenuItem.Click += new System.EventHandler(this.deleteTagToolStripMenuItem_Click);
			// 
			// moveTagToolStripMenuItem
			// 
			this.moveTagToolStripMenuItem.AccessibleDescription = null;
			this.moveTagToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.moveTagToolStripMenuItem, "moveTagToolStripMenuItem");
			this.moveTagToolStripMenuItem.BackgroundImage = null;
			this.moveTagToolStripMenuItem.Name = "moveTagToolStripMenuItem";
			this.moveTagToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.moveTagToolStripMenuItem.Click += new System.EventHandler(this.moveTagToolStripMenuItem_Click);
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
			// checkedListBox1
			// 
			this.checkedListBox1.AccessibleDescription = null;
			this.checkedListBox1.AccessibleName = null;
			resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
			this.checkedListBox1.BackgroundImage = null;
			this.checkedListBox1.Font = null;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.KeyDown +=
				new System.Windows.Forms.KeyEventHandler(
					this.checkedListBox1_KeyDown);
			this.checkedListBox1.ItemCheck +=
				new System.Windows.Forms.ItemCheckEventHandler(
					this.checkedListBox1_ItemCheck);
			// 
			// TagsList
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.menuStrip1);
			this.Font = null;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "TagsList";

			this.Activated += new System.EventHandler(this.TagsList_Activated);
			this.FormClosing +=
				new System.Windows.Forms.FormClosingEventHandler(
					this.TagsList_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion
    }
}
