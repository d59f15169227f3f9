/*
 * Shows every defined label in a checked list box and checks the ones whose bit is set in a 16-bit
 * mask, keeps that mask current as the check marks change and rebuilds it when the window closes.
 * SetTagsData fills the list and activation refills it, both from the main object's PageZero label
 * order (TagNumbers) and names (TagsArray). Adding, renaming, deleting and
 * keyboard reordering all edit that shared PageZero data, then store it through WritePageZero,
 * which reports failures instead of throwing. The window width is clamped when the window opens,
 * and the size is saved to settings on close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using selviZa.Properties;

namespace selviZa
{
    public partial class TagsList : Form
    {
        /// <summary>
        /// Bit mask of selected labels, where bit n set means label number n is chosen; the caller
        /// reads it through GetTags after the window closes.
        /// </summary>
        private ushort Tags;
        private selviZaMain NotesMain;
        /// <summary>
        /// True from choosing Move until Return is pressed; while it is true, the Up and Down keys
        /// reorder the selected label.
        /// </summary>
        private bool TagMoveMode = false;

        public TagsList()
        {
            InitializeComponent();

            this.InitWindowSize();
        }

        /// <summary>
        /// Only the width is clamped, to between 50 and the width of Form1.ScreenSize; the height
        /// is taken from settings unchanged.
        /// </summary>
        private void InitWindowSize()
        {
            Size wsize = Properties.Settings.Default.TagListSize;

            if (wsize.Width < 50)
            {
                wsize.Width = 50;
            }
            else if (wsize.Width > Form1.ScreenSize.Width)
            {
                wsize.Width = Form1.ScreenSize.Width;
            }

            this.Size = wsize;
        }

        public void SetTagsData(ushort tag, selviZaMain nmain)
        {
            this.Tags = tag;
            this.NotesMain = nmain;
            this.UpdateTagsList();
        }

        public ushort GetTags()
        {
            return this.Tags;
        }

        /// <summary>
        /// Rebuilds the list in TagNumbers order, so list index i always maps to TagNumbers[i]; it
        /// stops at the first label with an empty name, treating that as the end of the defined
        /// labels.
        /// </summary>
        private void UpdateTagsList()
        {
            int tagnum;
            bool chkstat;

            this.checkedListBox1.Items.Clear();
            for (int i = 0; i < NotesMain.PageZero.TagNumbers.Count; i++)
            {
                tagnum = NotesMain.PageZero.TagNumbers[i];
                if (NotesMain.PageZero.TagsArray[tagnum].Length == 0)
                {
                    return;
                }

                chkstat = ((1 << tagnum) & this.Tags) != 0;
                this.checkedListBox1.Items.Add(NotesMain.PageZero.TagsArray[tagnum],
                                               chkstat);
            }
        }

        /// <summary>
        /// Relies on list index i matching TagNumbers[i], as UpdateTagsList builds it; any label
        /// that is unchecked or not listed ends up cleared from the mask.
        /// </summary>
        private void SaveTagsList()
        {
            int tagnum;

            this.Tags = 0;
            for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
            {
                if (this.checkedListBox1.GetItemChecked(i))
                {
                    tagnum = NotesMain.PageZero.TagNumbers[i];
                    this.Tags |= (ushort)(1 << tagnum);
                }
            }
        }

        /// <summary>
        /// Keeps the mask current with each check mark, so every refill of the list shows the
        /// user's marks; list index i maps to TagNumbers[i], as UpdateTagsList builds it.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ushort bit = (ushort)(1 << NotesMain.PageZero.TagNumbers[e.Index]);

            this.Tags = (CheckState.Checked == e.NewValue) ? (ushort)(this.Tags | bit)
                                                           : (ushort)(this.Tags & ~bit);
        }

        private void TagsList_Activated(object sender, EventArgs e)
        {
            this.UpdateTagsList();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saving in FormClosing updates the mask however the window is closed, including through
        /// the Close menu item.
        /// </summary>
        private void TagsList_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveTagsList();

            Properties.Settings.Default.TagListSize = this.Size;
        }

        private void newTagToolStripMenuItem1_Click(object sender,
                                                    EventArgs e)
        {
            TextDialog tdialog = new TextDialog();
            tdialog.TextVal = "";
            tdialog.Text = Resources.TitleNewTag;
            DialogResult dresult;

            dresult = tdialog.ShowDialog();

            if (DialogResult.OK == dresult)
            {
                // The list is refreshed and stored only when AddTagName returns true.
                if (NotesMain.AddTagName(tdialog.TextVal.Trim()))
                {
                    UpdateTagsList();
                    WritePageZero();
                }
            }
        }

        private void renameTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index;
            int tagids;
            string tstr;

            index = checkedListBox1.SelectedIndex;

            if (0 <= index && index < NotesMain.PageZero.TagNumbers.Count)
            {
                tagids = NotesMain.PageZero.TagNumbers[index];
                tstr = NotesMain.PageZero.TagsArray[tagids];

                TextDialog tdialog = new TextDialog();
                tdialog.TextVal = tstr;
                tdialog.Text = Resources.TitleRenameTag;
                DialogResult dresult;

                dresult = tdialog.ShowDialog();

                // A blank name would end the list at this label, so it is not taken.
                if (DialogResult.OK == dresult && 0 < tdialog.TextVal.Trim().Length)
                {
                    // Renames in place by label number, so any mask bit already set for this label
                    // still refers to it; TagSyncStat is then reset to 0 before storing.
                    NotesMain.PageZero.TagsArray[tagids] = tdialog.TextVal.Trim();
                    this.UpdateTagsList();

                    NotesMain.PageZero.TagSyncStat = 0;
                    WritePageZero();
                }
            }
        }

        private void deleteTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dresult;
            int index;

            index = checkedListBox1.SelectedIndex;

           if (index < 0)
            {
                return;
           }

            dresult = MessageBox.Show(Resources.MsgDeleteTag, Resources.TitleDeleteTag,
                                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (DialogResult.OK != dresult)
            {
                return;
            }

            // Passes the list position, not the label number; on false, nothing is refreshed or
            // written.
            if (!NotesMain.DeleteTagEntry(index))
            {
                return;
            }

            UpdateTagsList();

            WritePageZero();
        }


        private void moveTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index;

            index = checkedListBox1.SelectedIndex;

           if (index < 0) return; 

           // Only sets the flag; checkedListBox1_KeyDown does the reordering, and nothing is
           // written until Return calls ExitTagMoveMode.
           TagMoveMode = true;
       }

        private void checkedListBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if(this.TagMoveMode)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        TagMoveUp();
                        break;
                    case Keys.Down:
                        TagMoveDown();
                        break;
                    case Keys.Return:
                        ExitTagMoveMode();
                        break;
                }
            }
        }

        /// <summary>
        /// Swaps the selected entry with the one above it in TagNumbers and rebuilds the list; at
        /// index 0 nothing changes.
        /// </summary>
        private void TagMoveUp()
        {
            int index;

            index = checkedListBox1.SelectedIndex;

            if (0 < index)
            {
                int tsint;

                tsint = NotesMain.PageZero.TagNumbers[index];
                NotesMain.PageZero.TagNumbers[index] = NotesMain.PageZero.TagNumbers[index - 1];
                NotesMain.PageZero.TagNumbers[index - 1] = tsint;

                UpdateTagsList();
                checkedListBox1.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Swaps with the entry below only if that entry has a non-empty name, so a label never
        /// moves past the last defined label; on the last entry nothing changes.
        /// </summary>
        private void TagMoveDown()
        {
            int index;

            index = checkedListBox1.SelectedIndex;

            if (0 <= index && index < (NotesMain.PageZero.TagNumbers.Count - 1))
            {
                int tsint;

                tsint = NotesMain.PageZero.TagNumbers[index + 1];

                if (0 < NotesMain.PageZero.TagsArray[tsint].Length)
                {
                    NotesMain.PageZero.TagNumbers[index + 1] = NotesMain.PageZero.TagNumbers[index];
                    NotesMain.PageZero.TagNumbers[index] = tsint;

                    UpdateTagsList();
                    checkedListBox1.SelectedIndex = index;
                }
            }
        }

        private void ExitTagMoveMode()
        {
            this.TagMoveMode = false;
            WritePageZero();
        }

        /// <summary>
        /// Catches a SystemException from the main object's write and shows it through
        /// DisplayError, so the calling handlers finish without an exception.
        /// </summary>
        private void WritePageZero()
        {
            try
            {
                NotesMain.WritePageZero();
            }
            catch (SystemException e)
            {
                NotesMain.DisplayError("TagsList WrotePageZero fail: "
                                                 + e.Message);
                return;
            }
        }
    }
}
