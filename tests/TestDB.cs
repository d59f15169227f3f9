using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using selviZa;
using Xunit;

// Settings.Default holds the folders of the main window, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace selviZa.Tests
{
    /// <summary>
    /// A DB folder and a backup folder of a test's own, and the main window on them as the program
    /// starts it, without showing it.
    /// </summary>
    public sealed class TestDB : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "selviZaTest" + Guid.NewGuid().ToString("N"));
        public Form1 Form;

        public TestDB()
        {
            Directory.CreateDirectory(DBDir);
            Directory.CreateDirectory(BackupDir);
            Start();
        }

        public string DBDir { get { return Path.Combine(Root, "db"); } }
        public string BackupDir { get { return Path.Combine(Root, "bk"); } }
        public string MainDB { get { return Path.Combine(DBDir, "MainDB"); } }
        public selviZaMain Main { get { return Form.NotesMain; } }

        /// <summary>
        /// A new start of the program on the same folders, as Form1_Load makes it.
        /// </summary>
        public void Start()
        {
            Form = new Form1();
            InitializeDB();
        }

        /// <summary>
        /// Reads this DB folder again; the folders are settings, shared by every TestDB.
        /// </summary>
        public void InitializeDB()
        {
            UseFolders();
            Form.InitializeDB();
        }

        /// <summary>
        /// Points the settings, which every TestDB shares, at this DB folder.
        /// </summary>
        public void UseFolders()
        {
            Form.DBDir = DBDir;
            Form.BackupDir = BackupDir;
        }

        /// <summary>
        /// Saves a note through selviZaMain as the editor does; file number 0 makes a new note.
        /// </summary>
        public void Save(int filenum, string text, byte color = 0, ushort tag = 0)
        {
            selviZaNote nt = new selviZaNote();
            nt.FileNumber = (ushort)filenum;
            nt.Text = text;
            nt.Color = color;
            nt.Tag = tag;
            Main.SaveNote(nt, true);
        }

        /// <summary>
        /// The titles the main window lists, in its order.
        /// </summary>
        public string[] Titles()
        {
            return Form.listView1.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
