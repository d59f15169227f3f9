/*
 * Asks for the DB folder and the backup folder. OK closes the dialog only when both folders exist
 * and are not the same folder; otherwise ErrSetup or ErrSetupSameDir is shown and the dialog stays.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace selviZa
{
    public partial class SetupDialog : Form
    {
        /// <summary>
        /// Set only when OK passes both checks, to the trimmed text of each box; after a cancel
        /// they keep their default null.
        /// </summary>
        public string DBDir;
        public string BackupDir;

        /// <summary>
        /// The boxes start with the given folders, but DBDir and BackupDir are filled only by a
        /// valid OK.
        /// </summary>
        public SetupDialog(string dbdir, string backupdir)
        {
            InitializeComponent();
            textBoxDBDir.Text = dbdir;
            textBoxBackupDir.Text = backupdir;
        }

        private void buttonDBDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxDBDir);
        }

        private void buttonBackupDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxBackupDir);
        }

        /// <summary>
        /// The browser opens at the box's current text, and its choice is written back only on OK,
        /// so cancelling leaves the box as it was.
        /// </summary>
        private void BrowseFolder(TextBox box)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = box.Text;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                box.Text = dlg.SelectedPath;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string dbdir = textBoxDBDir.Text.Trim();
            string backupdir = textBoxBackupDir.Text.Trim();
            // A missing folder, including an empty box, shows ErrSetup; DialogResult stays unset,
            // so the dialog remains open.
            if (!Directory.Exists(dbdir) || !Directory.Exists(backupdir))
            {
                MessageBox.Show(Properties.Resources.ErrSetup, Properties.Resources.TitleError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (0 == string.Compare(Path.GetFullPath(dbdir).TrimEnd('\\', '/'),
                                         Path.GetFullPath(backupdir).TrimEnd('\\', '/'), true))
            {
                // Full paths match ignoring case once trailing slashes are trimmed, so C:\Notes\
                // and c:\notes count as one folder.
                MessageBox.Show(Properties.Resources.ErrSetupSameDir, Properties.Resources.TitleError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DBDir = dbdir;
                BackupDir = backupdir;
                // Setting DialogResult closes the modal dialog and reports OK to the caller.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
