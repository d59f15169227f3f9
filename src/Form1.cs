/*
 * The main window: the list of notes of the DB folder. On the first start, or when a folder
 * chosen before is gone, the Setup dialog asks for the DB folder and the backup folder, which are
 * kept in settings. The list shows the notes that pass selviZaMain.CheckFilter, with the colour
 * icon, number, title, tags and last update of each. On close the settings are saved and
 * PageZero is written if its filter or sort order changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace selviZa
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// All note, database and device work goes through this object.
        /// </summary>
        internal selviZaMain NotesMain;
        /// <summary>
        /// WriteLog is called from the device workers as well as from the UI thread.
        /// </summary>
        static readonly object LogLock = new object();
        /// <summary>
        /// The open note editors; each removes itself when it closes.
        /// </summary>
        internal List<NoteEditor> Editors = new List<NoteEditor>();

        public Form1()
        {
            InitializeComponent();
            NotesMain = new selviZaMain(this);
        }

        /// <summary>
        /// The folder that holds MainDB, SavedDB and the log.
        /// </summary>
        public string DBDir
        {
            get { return Properties.Settings.Default.DBDir; }
            set { Properties.Settings.Default.DBDir = value; }
        }

        /// <summary>
        /// The folder the database is backed up into.
        /// </summary>
        public string BackupDir
        {
            get { return Properties.Settings.Default.BackupDir; }
            set { Properties.Settings.Default.BackupDir = value; }
        }

        /// <summary>
        /// The working area of the screen; windows keep within it.
        /// </summary>
        public static Size ScreenSize
        {
            get { return Screen.PrimaryScreen.WorkingArea.Size; }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(DBDir) || !Directory.Exists(BackupDir))
            {
                if (!RunSetup())
                {
                    Close();
                    return;
                }
            }
            InitializeDB();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Save();
            // no DB was read when the first Setup was cancelled
            if (null != NotesMain.FileManager.DBDir)
            {
                NotesMain.SavePageZero();
            }
        }

        /// <summary>
        /// Reads the DB folder again from the start, empties the undo buffer and refills the list.
        /// </summary>
        public void InitializeDB()
        {
            NotesMain.ResetMain();
            NotesMain.ClearUndoBuffer();    // the copies belong to the folder read before
            NotesMain.InitializeMain();
            NotesMain.SavePageZero();   // a new DB gets its page zero
            UpdateListItems();
        }

        /// <summary>
        /// Fills the list with the notes that pass the filter; the ListViewItem.Tag of each row is
        /// its note's file number.
        /// </summary>
        public void UpdateListItems()
        {
            List<IndexStruct> notes = new List<IndexStruct>();
            for (int i = 0; i < NotesMain.Indexes.Count; i++)
            {
                if (NotesMain.CheckFilter(i))
                {
                    notes.Add(NotesMain.Indexes[i]);
                }
            }
            notes.Sort(CompareNotes);

            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (IndexStruct indx in notes)
            {
                // Color 0 to 4 picks the White, Red, Blue, Yellow or Green icon.
                ListViewItem lvi = new ListViewItem(indx.FileNumber.ToString(), indx.Color);
                lvi.SubItems.Add(indx.Title);
                lvi.SubItems.Add(NotesMain.ListTags(indx.Tag));
                lvi.SubItems.Add(selviZaMain.Epoch2DateTime(indx.LastUpdate).ToLocalTime().ToString());
                lvi.Tag = (int)indx.FileNumber;
                listView1.Items.Add(lvi);
            }
            listView1.EndUpdate();
            toolStripStatusLabel1.Text = NotesMain.FilterStatus();
        }

        /// <summary>
        /// Orders two notes by the column PageZero.SortOption.SortKey names, then by number;
        /// SortOrder 1 turns the order.
        /// </summary>
        private int CompareNotes(IndexStruct x, IndexStruct y)
        {
            int ret = 0;
            switch (NotesMain.PageZero.SortOption.SortKey)
            {
                case 1:
                    ret = string.Compare(x.Title, y.Title, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case 2:
                    ret = string.Compare(NotesMain.ListTags(x.Tag), NotesMain.ListTags(y.Tag), StringComparison.CurrentCultureIgnoreCase);
                    break;
                case 3:
                    ret = x.LastUpdate.CompareTo(y.LastUpdate);
                    break;
            }
            if (0 == ret)
            {
                ret = x.FileNumber.CompareTo(y.FileNumber);
            }
            return (1 == NotesMain.PageZero.SortOption.SortOrder) ? -ret : ret;
        }

        /// <summary>
        /// Sorts by the column; the same column again turns the order.
        /// </summary>
        internal void SortBy(int column)
        {
            if (column == NotesMain.PageZero.SortOption.SortKey)
            {
                NotesMain.PageZero.SortOption.SortOrder = 1 - NotesMain.PageZero.SortOption.SortOrder;
            }
            else
            {
                NotesMain.PageZero.SortOption.SortKey = column;
                NotesMain.PageZero.SortOption.SortOrder = 0;
            }
            UpdateListItems();
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortBy(e.Column);
        }

        private void filterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == new FilterDialog(NotesMain).ShowDialog(this))
            {
                UpdateListItems();
            }
        }

        /// <summary>
        /// Appends a line to selviZa.log in the DB folder; level 0 is information, 1 an error.
        /// </summary>
        public void WriteLog(int level, string text)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}",
                DateTime.Now, (0 == level) ? "INFO " : "ERROR", text, Environment.NewLine);
            lock (LogLock)
            {
                File.AppendAllText(Path.Combine(DBDir, "selviZa.log"), line);
            }
        }

        /// <summary>
        /// Takes a tag bit off the notes of the open editors.
        /// </summary>
        public void DeleteTagEntryFromOpenedEditor(ushort tagbit)
        {
            foreach (NoteEditor editor in Editors)
            {
                editor.DeleteTag(tagbit);
            }
        }

        /// <summary>
        /// Shows the editor of the note filenum, or of a new note when filenum is 0.
        /// </summary>
        internal NoteEditor OpenEditor(int filenum)
        {
            NoteEditor editor = FindEditor(filenum);
            if (null == editor || 0 == filenum)
            {
                editor = new NoteEditor(this, NotesMain, filenum);
                Editors.Add(editor);
                editor.Show(this);
            }
            editor.Activate();
            return editor;
        }

        private NoteEditor FindEditor(int filenum)
        {
            return Editors.Find(editor => editor.Note.FileNumber == filenum);
        }

        /// <summary>
        /// The file numbers of the selected rows.
        /// </summary>
        private List<int> SelectedNotes()
        {
            List<int> filenums = new List<int>();
            foreach (ListViewItem lvi in listView1.SelectedItems)
            {
                filenums.Add((int)lvi.Tag);
            }
            return filenums;
        }

        /// <summary>
        /// Deletes the notes and closes their editors without asking.
        /// </summary>
        internal void DeleteNotes(List<int> filenums)
        {
            foreach (int filenum in filenums)
            {
                NoteEditor editor = FindEditor(filenum);
                if (null != editor)
                {
                    editor.CloseWithoutSaving();
                }
                NotesMain.GetText(filenum);
                NotesMain.DeleteNote();
            }
            UpdateListItems();
        }

        /// <summary>
        /// Saves the copy from the undo buffer as the note's new content.
        /// </summary>
        internal void UndoNote(selviZaNote undo)
        {
            NotesMain.SaveNote(undo, true);
            UpdateListItems();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenEditor(0);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (int filenum in SelectedNotes())
            {
                OpenEditor(filenum);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> filenums = SelectedNotes();
            if (0 == filenums.Count)
            {
                return;
            }
            string title = listView1.SelectedItems[0].SubItems[1].Text;
            string msg = (1 == filenums.Count) ? string.Format(Properties.Resources.MsgDeleteNote, title)
                                               : string.Format(Properties.Resources.MsgDeleteNote2, filenums.Count);
            if (DialogResult.OK != MessageBox.Show(msg, Properties.Resources.TitleDelete,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            for (int i = filenums.Count - 1; 0 <= i; i--)
            {
                NoteEditor editor = FindEditor(filenums[i]);
                if (null != editor && DialogResult.OK != MessageBox.Show(
                    string.Format(Properties.Resources.MsgDeleteNote3, NotesMain.Indexes[filenums[i] - 1].Title),
                    Properties.Resources.TitleDelete, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    filenums.RemoveAt(i);
                }
            }
            DeleteNotes(filenums);
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> filenums = SelectedNotes();
            selviZaNote undo = (1 == filenums.Count) ? NotesMain.GetUndoBuffer(filenums[0]) : null;
            if (null != undo && DialogResult.OK == MessageBox.Show(Properties.Resources.MsgUndo,
                Properties.Resources.TitleUndo, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                UndoNote(undo);
            }
        }

        private void tagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TagsList tlist = new TagsList();
            tlist.SetTagsData(0, NotesMain);
            tlist.ShowDialog(this);
            UpdateListItems();
        }

        /// <summary>
        /// Asks for the DB folder and the backup folder and keeps them in settings; false when the
        /// user cancels.
        /// </summary>
        private bool RunSetup()
        {
            SetupDialog dlg = new SetupDialog(DBDir, BackupDir);
            if (DialogResult.OK != dlg.ShowDialog(this))
            {
                return false;
            }
            DBDir = dlg.DBDir;
            BackupDir = dlg.BackupDir;
            Properties.Settings.Default.Save();
            return true;
        }

        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NotesMain.SavePageZero();
            if (RunSetup())
            {
                InitializeDB();
            }
        }

        private void databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DBUtility(this, NotesMain).ShowDialog(this);
        }

        private void deviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DeviceManageList(NotesMain).ShowDialog(this);
        }

        /// <summary>
        /// Opens the device manager, which syncs at once with the one registered device that is
        /// connected; with none or several it only opens.
        /// </summary>
        private void syncToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NotesMain.GetDeviceList();
            int indx = NotesMain.FindSyncDevice();
            NotesMain.CloseDeviceManager();
            DeviceManageList devlist = new DeviceManageList(NotesMain);
            devlist.SyncIndex = indx;
            devlist.ShowDialog(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
