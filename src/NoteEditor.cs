/*
 * Edits one note: its text, colour and tags. The note keeps its paragraphs as
 * selviZaMain.ParagraphSeparator, which the text box shows as line breaks. Save stores the note
 * through selviZaMain.SaveNote and refreshes the main list; a new note gets its file number on its
 * first save. Closing with unsaved changes asks whether to save them. Form1 keeps every open
 * editor, so that a deleted tag leaves their notes too.
 */
using System;
using System.Windows.Forms;

namespace selviZa
{
    public partial class NoteEditor : Form
    {
        selviZaMain NotesMain;
        Form1 MainList;
        /// <summary>
        /// The note as edited here; FileNumber is 0 until a new note is saved.
        /// </summary>
        internal selviZaNote Note;
        /// <summary>
        /// True after a change that is not saved yet.
        /// </summary>
        internal bool Modified;

        /// <summary>
        /// Opens the note filenum, or a new note when filenum is 0.
        /// </summary>
        public NoteEditor(Form1 form, selviZaMain nmain, int filenum)
        {
            InitializeComponent();
            MainList = form;
            NotesMain = nmain;
            if (0 < filenum)
            {
                textBox1.Text = NotesMain.GetText(filenum).Replace(NotesMain.ParagraphSeparator, "\r\n");
                Note = (selviZaNote)NotesMain.ReadNote().Clone();
            }
            else
            {
                Note = new selviZaNote();
                Note.FileNumber = 0;
            }
            comboBoxColor.SelectedIndex = Note.Color;
            ShowTags();
            Modified = false;
        }

        private void ShowTags()
        {
            labelTags.Text = NotesMain.ListTags(Note.Tag);
            Text = (0 < Note.FileNumber) ? "Note " + Note.FileNumber : "New note";
        }

        internal void Save()
        {
            Note.Text = textBox1.Text.Replace("\r\n", "\n").Replace("\n", NotesMain.ParagraphSeparator);
            Note.Color = (byte)comboBoxColor.SelectedIndex;
            NotesMain.SaveNote(Note, true);
            Note.FileNumber = NotesMain.ReadNote().FileNumber;
            Modified = false;
            ShowTags();
            MainList.UpdateListItems();
        }

        /// <summary>
        /// Takes a deleted tag's bit off this note.
        /// </summary>
        internal void DeleteTag(ushort tagbit)
        {
            Note.Tag = (ushort)(Note.Tag & ~tagbit);
            ShowTags();
        }

        /// <summary>
        /// Closes the editor without asking, for a note that is being deleted.
        /// </summary>
        internal void CloseWithoutSaving()
        {
            Modified = false;
            Close();
        }

        private void Changed(object sender, EventArgs e)
        {
            Modified = true;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void tagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TagsList tlist = new TagsList();
            tlist.SetTagsData(Note.Tag, NotesMain);
            tlist.ShowDialog(this);
            if (Note.Tag != tlist.GetTags())
            {
                Note.Tag = tlist.GetTags();
                Modified = true;
            }
            ShowTags();
            // the tag names may have changed
            MainList.UpdateListItems();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void NoteEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Modified)
            {
                switch (MessageBox.Show(Properties.Resources.MsgModifiedNote, Properties.Resources.TitleClose,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Save();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void NoteEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainList.Editors.Remove(this);
        }
    }
}
