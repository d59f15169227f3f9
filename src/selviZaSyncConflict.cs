/*
 * Shows the PC and device copies of one note side by side and records which one the user picks.
 * The caller sets WinNote and DevNote before showing the form. Shown fills both panes, each button
 * stores one of four action codes in Action and closes, and the caller reads Action and Loc
 * afterwards. Size and column widths are read from application settings at construction and
 * written back on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace selviZa {
    public class selviZaSyncConflict : Form {
		/// <summary>
		/// These are the codes stored in Action; if the form is closed without a button, Action
		/// keeps its default of 0.
		/// </summary>
		private const int WINCHOOSE = 1;
		private const int WINDUP = 2;
		private const int DEVCHOOSE = 3;
		private const int DEVDUP = 4;

		public selviZaNote DevNote, WinNote;
		public int Action;
		/// <summary>
		/// Carries the screen position both ways: it is applied on Load and replaced with the final
		/// Location on close.
		/// </summary>
		public Point Loc;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private Button bWinChoose;
		private Button bWinDup;
		private RichTextBox rtbWin;
		private Label lbWin;
		private ListView lvWin;
		private ColumnHeader Color;
		private ColumnHeader TagBits;
		private ColumnHeader LastUpdate;
		private TableLayoutPanel tableLayoutPanel3;
		private RichTextBox rtbDev;
		private Button bDevChoose;
		private Button bDevDup;
		private Label lbDev;
		private ListView lvDev;
		private ColumnHeader ColorDev;
		private ColumnHeader TagBitsDev;
		private ColumnHeader LastUpdateDev;
		private ImageList imageList1;

        public selviZaSyncConflict(Point po) {
			Loc = po;
            InitializeComponent();
			// Must follow InitializeComponent, because it writes to list columns that only exist
			// afterwards.
			InitWindowSize();
        }

		private void InitWindowSize()
		{
			Size = Properties.Settings.Default.ConflictSize;
			// Both lists share one set of widths.
			lvWin.Columns[0].Width = lvDev.Columns[0].Width = Properties.Settings.Default.ConflictColorWidth;
			lvWin.Columns[1].Width = lvDev.Columns[1].Width = Properties.Settings.Default.ConflictTagWidth;
			lvWin.Columns[2].Width = lvDev.Columns[2].Width = Properties.Settings.Default.ConflictLastUpdateWidth;
		}

		private void selviZaSyncConflict_FormClosed(object sender, FormClosedEventArgs e)
		{
			Properties.Settings.Default.ConflictSize = Size;
			// Only lvWin's widths are stored, so a column resized in lvDev alone is not
			// remembered.
			Properties.Settings.Default.ConflictColorWidth = lvWin.Columns[0].Width;
			Properties.Settings.Default.ConflictTagWidth = lvWin.Columns[1].Width;
			Properties.Settings.Default.ConflictLastUpdateWidth = lvWin.Columns[2].Width;
			Loc = Location;
		}


		private void selviZaSyncConflict_Shown(object sender, EventArgs e)
		{
			lvWin.Items.Add(SetLVI(WinNote));
			lvDev.Items.Add(SetLVI(DevNote));
			rtbWin.Text = WinNote.Text;
			rtbDev.Text = DevNote.Text;
			// A deletion on either side disables both duplicate buttons, leaving only the two choose
			// actions.
			if (selviZaNote.KIdDeleted == WinNote.Id2)
			{
				lbWin.Text = "PC Data (Deleted)";
				bDevDup.Enabled = false;
				bWinDup.Enabled = false;
				rtbWin.BackColor = System.Drawing.Color.LightGray;
			}
			if (selviZaNote.KIdDeleted == DevNote.Id2)
			{
				lbDev.Text = "Device Data (Deleted)";
				bWinDup.Enabled = false;
				bDevDup.Enabled = false;
				rtbDev.BackColor = System.Drawing.Color.LightGray;
			}
		}

		// just visible info
		private ListViewItem SetLVI(selviZaNote note)
		{
			// note.Color indexes imageList1, so 0 through 4 give the White, Red, Blue, Yellow and
			// Green icons.
			ListViewItem lvi = new ListViewItem("", note.Color);
			lvi.SubItems.Add(string.Format("0x{0:X2}", note.Tag));
			lvi.SubItems.Add(selviZaMain.Epoch2DateTime(note.LastUpdate).ToLocalTime().ToString());
			return lvi;
		}

		private void bWinChoose_Click(object sender, EventArgs e)
		{
			Action = WINCHOOSE;
			Close();
		}

		private void bWinDup_Click(object sender, EventArgs e)
		{
			Action = WINDUP;
			Close();
		}

		private void bDevChoose_Click(object sender, EventArgs e)
		{
			Action = DEVCHOOSE;
			Close();
		}

		private void bDevDup_Click(object sender, EventArgs e)
		{
			Action = DEVDUP;
			Close();
		}

		private void selviZaSyncConflict_Load(object sender, EventArgs e)
		{
			// A negative coordinate, such as (-1, -1), leaves the form at its default start
			// position.
			if ((0 <= Loc.X) && (0 <= Loc.Y)) {
				Location = Loc;
			}
		}

		private void selviZaSyncConflict_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ((0 >= Action) && (Action > DEVDUP)) {
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(selviZaSyncConflict));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.rtbDev = new System.Windows.Forms.RichTextBox();
			this.bDevChoose = new System.Windows.Forms.Button();
			this.bDevDup = new System.Windows.Forms.Button();
			this.lbDev = new System.Windows.Forms.Label();
			this.lvDev = new System.Windows.Forms.ListView();
			this.ColorDev = new System.Windows.Forms.ColumnHeader();
			this.TagBitsDev = new System.Windows.Forms.ColumnHeader();
			this.LastUpdateDev = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.rtbWin = new System.Windows.Forms.RichTextBox();
			this.bWinChoose = new System.Windows.Forms.Button();
			this.bWinDup = new System.Windows.Forms.Button();
			this.lbWin = new System.Windows.Forms.Label();
			this.lvWin = new System.Windows.Forms.ListView();
			this.Color = new System.Windows.Forms.ColumnHeader();
			this.TagBits = new System.Windows.Forms.ColumnHeader();
			this.LastUpdate = new System.Windows.Forms.ColumnHeader();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AccessibleDescription = null;
			this.tableLayoutPanel1.AccessibleName = null;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.BackgroundImage = null;
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Font = null;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AccessibleDescription = null;
			this.tableLayoutPanel3.AccessibleName = null;
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.BackgroundImage = null;
			this.tableLayoutPanel3.Controls.Add(this.rtbDev, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.bDevChoose, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.bDevDup, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.lbDev, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.lvDev, 0, 2);
			this.tableLayoutPanel3.Font = null;
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// rtbDev
			// 
			this.rtbDev.AccessibleDescription = null;
			this.rtbDev.AccessibleName = null;
			resources.ApplyResources(this.rtbDev, "rtbDev");
			this.rtbDev.BackColor = System.Drawing.SystemColors.Window;
			this.rtbDev.BackgroundImage = null;
			this.tableLayoutPanel3.SetColumnSpan(this.rtbDev, 2);
			this.rtbDev.Font = null;
			this.rtbDev.Name = "rtbDev";
			this.rtbDev.ReadOnly = true;
			// 
			// bDevChoose
			// 
			resources.ApplyResources(this.bDevChoose, "bDevChoose");
			this.bDevChoose.AccessibleName = null;
			this.bDevChoose.BackgroundImage = null;
			this.bDevChoose.Font = null;
			this.bDevChoose.Name = "bDevChoose";
			this.bDevChoose.UseVisualStyleBackColor = true;
			this.bDevChoose.Click += new System.EventHandler(this.bDevChoose_Click);
			// 
			// bDevDup
			// 
			resources.ApplyResources(this.bDevDup, "bDevDup");
			this.bDevDup.AccessibleName = null;
			this.bDevDup.BackgroundImage = null;
			this.bDevDup.Font = null;
			this.bDevDup.Name = "bDevDup";
			this.bDevDup.UseVisualStyleBackColor = true;
			this.bDevDup.Click += new System.EventHandler(this.bDevDup_Click);
			// 
			// lbDev
			// 
			this.lbDev.AccessibleDescription = null;
			this.lbDev.AccessibleName = null;
			resources.ApplyResources(this.lbDev, "lbDev");
			this.tableLayoutPanel3.SetColumnSpan(this.lbDev, 2);
			this.lbDev.Name = "lbDev";
			// 
			// lvDev
			// 
			this.lvDev.AccessibleDescription = null;
			this.lvDev.AccessibleName = null;
			resources.ApplyResources(this.lvDev, "lvDev");
			this.lvDev.BackgroundImage = null;
			this.lvDev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.ColorDev,
				this.TagBitsDev,
				this.LastUpdateDev});
			this.tableLayoutPanel3.SetColumnSpan(this.lvDev, 2);
			this.lvDev.Font = null;
			this.lvDev.Name = "lvDev";
			this.lvDev.SmallImageList = this.imageList1;
			this.lvDev.UseCompatibleStateImageBehavior = false;
			this.lvDev.View = System.Windows.Forms.View.Details;
			// 
			// ColorDev
			// 
			resources.ApplyResources(this.ColorDev, "ColorDev");
			// 
			// TagBitsDev
			// 
			resources.ApplyResources(this.TagBitsDev, "TagBitsDev");
			// 
			// LastUpdateDev
			// 
			resources.ApplyResources(this.LastUpdateDev, "LastUpdateDev");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "White.ico");
			this.imageList1.Images.SetKeyName(1, "Red.ico");
			this.imageList1.Images.SetKeyName(2, "Blue.ico");
			this.imageList1.Images.SetKeyName(3, "Yellow.ico");
			this.imageList1.Images.SetKeyName(4, "Green.ico");
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AccessibleDescription = null;
			this.tableLayoutPanel2.AccessibleName = null;
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.BackgroundImage = null;
			this.tableLayoutPanel2.Controls.Add(this.rtbWin, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.bWinChoose, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.bWinDup, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.lbWin, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.lvWin, 0, 2);
			this.tableLayoutPanel2.Font = null;
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// rtbWin
			// 
			this.rtbWin.AccessibleDescription = null;
			this.rtbWin.AccessibleName = null;
			resources.ApplyResources(this.rtbWin, "rtbWin");
			this.rtbWin.BackColor = System.Drawing.SystemColors.Window;
			this.rtbWin.BackgroundImage = null;
			this.tableLayoutPanel2.SetColumnSpan(this.rtbWin, 2);
			this.rtbWin.Font = null;
			this.rtbWin.Name = "rtbWin";
			this.rtbWin.ReadOnly = true;
			// 
			// bWinChoose
			// 
			resources.ApplyResources(this.bWinChoose, "bWinChoose");
			this.bWinChoose.AccessibleName = null;
			this.bWinChoose.BackgroundImage = null;
			this.bWinChoose.Font = null;
			this.bWinChoose.Name = "bWinChoose";
			this.bWinChoose.UseVisualStyleBackColor = true;
			this.bWinChoose.Click += new System.EventHandler(this.bWinChoose_Click);
			// 
			// bWinDup
			// 
			resources.ApplyResources(this.bWinDup, "bWinDup");
			this.bWinDup.AccessibleName = null;
			this.bWinDup.BackgroundImage = null;
			this.bWinDup.Font = null;
			this.bWinDup.Name = "bWinDup";
			this.bWinDup.UseVisualStyleBackColor = true;
			this.bWinDup.Click += new System.EventHandler(this.bWinDup_Click);
			// 
			// lbWin
			// 
			this.lbWin.AccessibleDescription = null;
			this.lbWin.AccessibleName = null;
			resources.ApplyResources(this.lbWin, "lbWin");
			this.tableLayoutPanel2.SetColumnSpan(this.lbWin, 2);
			this.lbWin.Name = "lbWin";
			// 
			// lvWin
			// 
			this.lvWin.AccessibleDescription = null;
			this.lvWin.AccessibleName = null;
			resources.ApplyResources(this.lvWin, "lvWin");
			this.lvWin.BackgroundImage = null;
			this.lvWin.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.Color,
				this.TagBits,
				this.LastUpdate});
			this.tableLayoutPanel2.SetColumnSpan(this.lvWin, 2);
			this.lvWin.Font = null;
			this.lvWin.Name = "lvWin";
			this.lvWin.SmallImageList = this.imageList1;
			this.lvWin.UseCompatibleStateImageBehavior = false;
			this.lvWin.View = System.Windows.Forms.View.Details;
			// 
			// Color
			// 
			resources.ApplyResources(this.Color, "Color");
			// 
			// TagBits
			// 
			resources.ApplyResources(this.TagBits, "TagBits");
			// 
			// LastUpdate
			// 
			resources.ApplyResources(this.LastUpdate, "LastUpdate");
			// 
			// selviZaSyncConflict
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = null;
			this.Name = "selviZaSyncConflict";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.selviZaSyncConflict_FormClosed);
			this.Shown += new System.EventHandler(this.selviZaSyncConflict_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.selviZaSyncConflict_FormClosing);
			this.Load += new System.EventHandler(this.selviZaSyncConflict_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}
    }
}
