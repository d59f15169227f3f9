/*
 * Runs whole program starts through TestDB, which builds a hidden Form1 on temp folders and can
 * start it again on the same folders. The tests check the files and check note made on first
 * start. They also check that notes, titles and colours survive a restart while the note file on
 * disk does not show their plain text. Finally they check long-note cutting, the modal Setup
 * dialog handing over folders, and log output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The check note's text is expected to be one of these.
        /// </summary>
        static readonly string[] MagicWords = { "c(Rdu>J2", "o{sIQ+g8I", "'@*;8Ti8ymf", "aNs*T?Sza<Z2!", ",x[rzW[0n}.h^D" };

        [Fact]
        public void FirstStartMakesTheDatabaseAndTheCheckNoteThatASecondStartAccepts()
        {
            using (TestDB db = new TestDB())
            {
                // The first start alone writes both database files under MainDB, and the list is
                // still empty.
                Assert.True(File.Exists(Path.Combine(db.MainDB, "ptsnc00000.db")));
                Assert.True(File.Exists(Path.Combine(db.MainDB, "ptsne00000.db")));
                Assert.Empty(db.Form.listView1.Items);

                // A second start must accept the existing check note.
                db.Start();
                selviZaNote check = null;
                // check starts null and is filled through the ref parameter.
                db.Main.FileManager.GetRealPageZero(ref check);
                // The check note has the lowest bit of SecurityFlag set.
                Assert.Equal(1, check.SecurityFlag & 1);
                Assert.Contains(check.Text, MagicWords);
                Assert.Equal(3, db.Main.PageZero.DBVersion);
            }
        }

        [Fact]
        public void SavedNotesComeBackAfterANewStartEncryptedOnDiskWithTheirTitles()
        {
            using (TestDB db = new TestDB())
            {
                // File number 0 makes a new note. The title is the text before the paragraph
                // separator, "Shopping".
                db.Save(0, "Shopping\u2029milk and bread", 2, 1);
                db.Save(0, "Other");
                db.Start();

                // The two new notes get file numbers 1 and 2, while Indexes is zero-based, so
                // Indexes[0] belongs to file 1.
                Assert.Equal(2, db.Main.GetMaxFileNumber());
                Assert.Equal("Shopping", db.Main.Indexes[0].Title);
                Assert.Equal("Other", db.Main.Indexes[1].Title);
                Assert.Equal(2, db.Main.Indexes[0].Color);
                Assert.Equal("Shopping\u2029milk and bread", db.Main.GetText(1));
                // The first column of the list shows the file number.
                Assert.Equal(new[] { "1", "2" }, db.Form.listView1.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text));

                byte[] raw = File.ReadAllBytes(Path.Combine(db.MainDB, "ptsnc00000.db"));
                string plain = Encoding.Unicode.GetString(Encoding.Unicode.GetBytes("milk"));
                Assert.DoesNotContain(plain, Encoding.Unicode.GetString(raw));
                // UTF-16 text is searched at byte offsets 0 and 1, so the word is missed at
                // neither alignment.
                Assert.DoesNotContain(plain, Encoding.Unicode.GetString(raw, 1, raw.Length - 1));

                // a note past the 16-bit record count is cut to it, and the note after it still reads
                db.Save(0, new string('x', 32767));
                db.Save(0, "After");
                db.Start();
                // The 32767-char note, file 3, comes back 32759 chars long.
                Assert.Equal(new string('x', 32759), db.Main.GetText(3));
                Assert.Equal("After", db.Main.GetText(4));
            }
        }

        [Fact]
        public void SetupHandsTheChosenFoldersToTheMainWindowWhichListsTheirNotes()
        {
            using (TestDB other = new TestDB())
            {
                other.Save(0, "other folder");
                using (TestDB db = new TestDB())
                {
                    // the Setup dialog is modal: the timer fills it in and presses OK
                    Timer timer = new Timer { Interval = 50 };
                    // The tick runs on the message loop that the modal dialog keeps pumping, so it
                    // can reach the open dialog.
                    timer.Tick += (sender, e) =>
                    {
                        SetupDialog dlg = Application.OpenForms.OfType<SetupDialog>().FirstOrDefault();
                        if (null != dlg)
                        {
                            // Stopping first keeps a later tick from filling the dialog twice.
                            timer.Stop();
                            // Searching all children finds the controls by name wherever they are
                            // nested.
                            dlg.Controls.Find("textBoxDBDir", true)[0].Text = other.DBDir;
                            dlg.Controls.Find("textBoxBackupDir", true)[0].Text = other.BackupDir;
                            ((Button)dlg.Controls.Find("buttonOK", true)[0]).PerformClick();
                        }
                    };
                    timer.Start();
                    // PerformClick returns only after OK closes the dialog.
                    db.Form.setupToolStripMenuItem.PerformClick();

                    Assert.Equal(other.DBDir, db.Form.DBDir);
                    Assert.Equal(other.BackupDir, db.Form.BackupDir);
                    // The list now shows the other folder's note, so the window reloaded from the
                    // chosen folder.
                    Assert.Equal(new[] { "other folder" }, db.Titles());
                }
            }
        }

        [Fact]
        public void LogKeepsWhatTheRetriesReport()
        {
            using (TestDB db = new TestDB())
            {
                db.Main.WriteLog("ReadLockFile SER=1 PATH=x");
                string log = File.ReadAllText(Path.Combine(db.DBDir, "selviZa.log"));
                // The log file sits in the DB folder, and each message gets an "INFO" prefix
                // followed by two spaces.
                Assert.Contains("INFO  ReadLockFile SER=1 PATH=x", log);
            }
        }
    }
}
