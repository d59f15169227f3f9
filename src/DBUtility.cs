/*
 * The database utilities: shows the entries and the timestamp of the main and the saved database,
 * backs the main database up (BackupDB verifies the file it writes), tests a backup file without
 * restoring it, restores the main database from a backup (the old one moves to SavedDB), deletes
 * the main database and gets the saved one back. The status is read again after each action.
 */
using System;
using System.Windows.Forms;

namespace selviZa
{
    public partial class DBUtility : Form
    {
        Form1 MainList;
        selviZaMain NotesMain;
        selviZaFileManager FileManager;

        public DBUtility(Form1 form, selviZaMain nmain)
        {
            InitializeComponent();
            MainList = form;
            NotesMain = nmain;
            FileManager = nmain.GetFileManager();
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            DBStatus[] dbstat = new DBStatus[2];
            NotesMain.SetDBUtilItems(ref dbstat);
            labelMainDB.Text = Describe(dbstat[0]);
            labelSavedDB.Text = FileManager.CheckDBExists(1) ? Describe(dbstat[1]) : "None";
        }

        private static string Describe(DBStatus stat)
        {
            string time = (0 == stat.DBTimestamp) ? "-"
                : selviZaMain.Epoch2DateTime(stat.DBTimestamp).ToLocalTime().ToString();
            return stat.NumberOfEntries + " entries, " + time;
        }

        private bool Ask(string msg, string title)
        {
            return DialogResult.OK == MessageBox.Show(msg, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Asks for a backup file in the backup folder; null when the user cancels.
        /// </summary>
        private string ChooseBackup(string title)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = title;
            dlg.InitialDirectory = MainList.BackupDir;
            dlg.Filter = "Backup (*.bk)|*.bk";
            return (DialogResult.OK == dlg.ShowDialog(this)) ? dlg.FileName : null;
        }

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            if (!FileManager.CheckBackupDir())
            {
                NotesMain.DisplayError(Properties.Resources.ErrNoBackupDir);
            }
            else if (Ask(Properties.Resources.MsgDBBackup, Properties.Resources.TitleDBBackup))
            {
                try
                {
                    string backupfn;
                    FileManager.BackupDB(out backupfn);
                    MessageBox.Show(string.Format(Properties.Resources.MsgBackupComplete, backupfn),
                        Properties.Resources.TitleDBBackup);
                }
                catch (SystemException ex)
                {
                    NotesMain.DisplayError(ex.Message);
                }
            }
            UpdateStatus();
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            string backupfn = ChooseBackup(Properties.Resources.TitleTestBackup);
            if (null != backupfn)
            {
                try
                {
                    FileManager.RestoreDB(false, backupfn);
                    MessageBox.Show(string.Format(Properties.Resources.MsgTestBackupComplete, backupfn),
                        Properties.Resources.TitleTestBackup);
                }
                catch (SystemException ex)
                {
                    NotesMain.DisplayError(ex.Message);
                }
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            string backupfn = ChooseBackup(Properties.Resources.TitleRestoreDB);
            if (null != backupfn && Ask(backupfn, Properties.Resources.TitleRestoreDB))
            {
                try
                {
                    // moves the main database to SavedDB and shows the restored notes
                    FileManager.RestoreDB(backupfn);
                }
                catch (SystemException ex)
                {
                    NotesMain.DisplayError(ex.Message);
                }
            }
            UpdateStatus();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (Ask(Properties.Resources.MsgDeleteDB, Properties.Resources.TitleDeleteDB))
            {
                FileManager.DeleteDB(0);
                MainList.InitializeDB();
            }
            UpdateStatus();
        }

        private void buttonGetback_Click(object sender, EventArgs e)
        {
            if (!FileManager.CheckDBExists(1))
            {
                NotesMain.DisplayError(Properties.Resources.ErrSavedDBNotExists);
            }
            else if (Ask(Properties.Resources.MsgGetbackSavedDB, Properties.Resources.TitleGetbackSavedDB))
            {
                FileManager.GetbackSavedDB();
                MainList.InitializeDB();
            }
            UpdateStatus();
        }
    }
}
