/*
 * Tests of notes and tags through the main form: saving from the editor, list rows, deletion, the
 * undo buffer, how the title is derived, and the tags window. Helpers read a list row's cell texts
 * (file number, title, tags), open the tags window on a note with two tags, and answer a
 * TextDialog from a timer. The editor shows paragraphs split by CRLF, while stored text uses
 * U+2029.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    public class NoteTests
    {
        /// <summary>
        /// Cell texts of one list row: file number, title and tags, then any further columns.
        /// </summary>
        static string[] Row(TestDB db, int row)
        {
            return db.Form.listView1.Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void NewNoteFromTheEditorShowsInTheList()
        {
            using (TestDB db = new TestDB())
            {
                db.Main.AddTagName("home");
                NoteEditor ed = db.Form.OpenEditor(0);
                ed.textBox1.Text = "Groceries\r\nmilk\r\nbread";
                ed.comboBoxColor.SelectedIndex = 3;
                ed.Note.Tag = 1;
                ed.Save();
                ed.Close();

                // The row shows file number 1, the first line as title, and the tag name. The
                // image index follows colour 3.
                Assert.Equal(new[] { "1", "Groceries", "home" }, Row(db, 0).Take(3));
                Assert.Equal(3, db.Form.listView1.Items[0].ImageIndex);
                db.Start();
                // After a restart, the stored text has U+2029 where the editor had CRLF.
                Assert.Equal("Groceries\u2029milk\u2029bread", db.Main.GetText(1));
                Assert.Equal(1, db.Main.Indexes[0].Tag);
            }
        }

        [Fact]
        public void EditedNoteShowsItsChangeInTheList()
        {
            using (TestDB db = new TestDB())
            {
                db.Save(0, "Plan\u2029first");
                NoteEditor ed = db.Form.OpenEditor(1);
                // Opening the editor turns U+2029 back into CRLF.
                Assert.Equal("Plan\r\nfirst", ed.textBox1.Text);
                ed.textBox1.Text = "New plan\r\nsecond";
                ed.Save();
                ed.Close();

                Assert.Equal("New plan", Row(db, 0)[1]);
                // The edit updates the existing row rather than adding one.
                Assert.Single(db.Form.listView1.Items);
                Assert.Equal("New plan\u2029second", db.Main.GetText(1));
            }
        }

        [Fact]
        public void DeletedNotesLeaveTheListAndTheirEditors()
        {
            using (TestDB db = new TestDB())
            {
                db.Save(0, "one");
                db.Save(0, "two");
                db.Form.OpenEditor(1);
                // Deleting a note closes its open editor.
                db.Form.DeleteNotes(new System.Collections.Generic.List<int> { 1 });

                Assert.Empty(db.Form.Editors);
                Assert.Equal("two", Row(db, 0)[1]);
                Assert.Single(db.Form.listView1.Items);
                db.Start();
                // The deleted note stays in Indexes, marked KIdDeleted, and is not listed.
                Assert.Equal(selviZaNote.KIdDeleted, db.Main.Indexes[0].Id2);
                Assert.Single(db.Form.listView1.Items);
            }
        }

        [Fact]
        public void UndoBringsBackTheNoteBeforeItsLastSave()
        {
            using (TestDB db = new TestDB())
            {
                // The third argument is the colour.
                db.Save(0, "first", 1);
                db.Save(1, "second", 2);
                db.Save(1, "third", 4);

                selviZaNote undo = db.Main.GetUndoBuffer(1);
                Assert.Equal("second", undo.Text);
                // The buffer holds only the state before the last save: "second", not "first".
                Assert.Single(db.Main.UndoBuffer);      // one copy a note
                db.Form.UndoNote(undo);

                Assert.Equal("second", db.Main.GetText(1));
                Assert.Equal(2, db.Main.Indexes[0].Color);
                Assert.Equal("second", Row(db, 0)[1]);
                // After the undo, the buffer holds "third", so the undo itself can be undone.
                Assert.Equal("third", db.Main.GetUndoBuffer(1).Text);
            }
        }

        [Fact]
        public void UndoOffersNothingForANoteOfAnotherDBFolder()
        {
            using (TestDB other = new TestDB())
            {
                other.Save(0, "other folder");
                using (TestDB db = new TestDB())
                {
                    db.Save(0, "first");
                    db.Save(1, "second");
                    Assert.NotNull(db.Main.GetUndoBuffer(1));

                    // Pointing the form at another database folder drops the undo copy of note 1.
                    db.Form.DBDir = other.DBDir;
                    db.Form.InitializeDB();
                    Assert.Null(db.Main.GetUndoBuffer(1));
                }
            }
        }

        /// <summary>
        /// Defines the tags home, work and urgent, and opens the tags window on a note tagged home
        /// and urgent.
        /// </summary>
        static TagsList OpenTags(TestDB db)
        {
            db.Main.AddTagName("home");
            db.Main.AddTagName("work");
            db.Main.AddTagName("urgent");
            // Tags 5 sets bits 1 and 4, which are home and urgent, hence the checked indices 0 and
            // 2.
            TagsList tlist = new TagsList();
            tlist.SetTagsData(5, db.Main);
            tlist.Show();
            return tlist;
        }

        [Fact]
        public void TagsListOpensWithTheDefinedTagsAndKeepsTheNotesOnesWhenClosed()
        {
            using (TestDB db = new TestDB())
            {
                TagsList tlist = OpenTags(db);

                Assert.Equal(new[] { "home", "work", "urgent" }, tlist.checkedListBox1.Items.Cast<string>());
                Assert.Equal(new[] { 0, 2 }, tlist.checkedListBox1.CheckedIndices.Cast<int>());
                tlist.Close();
                // Closing without changes returns the same bits, 5.
                Assert.Equal(5, tlist.GetTags());
            }
        }

        /// <summary>
        /// Clicks an item of the tags window's menu; the TextDialog it opens is answered OK with text.
        /// </summary>
        static void ClickAnswering(TagsList tlist, string item, string text)
        {
            // The timer starts before the click so it can answer the dialog that the click opens.
            // It stops at the first visible TextDialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                TextDialog dlg = Application.OpenForms.OfType<TextDialog>().FirstOrDefault(d => d.Visible);
                if (null != dlg)
                {
                    timer.Stop();
                    dlg.TextVal = text;
                    dlg.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            ((ToolStripMenuItem)tlist.MainMenuStrip.Items["newTagToolStripMenuItem"]).DropDownItems[item].PerformClick();
        }

        [Fact]
        public void TagsListKeepsTheUsersChecksAndLabelsThroughRenameAndMove()
        {
            using (TestDB db = new TestDB())
            {
                TagsList tlist = OpenTags(db);

                // a check the user sets survives the rebuild after a rename
                tlist.checkedListBox1.SetItemChecked(1, true);
                // Renaming tag 0 to "house" rebuilds the list, and the user's check on index 1 is
                // kept.
                tlist.checkedListBox1.SelectedIndex = 0;
                ClickAnswering(tlist, "renameTagToolStripMenuItem", "house");
                Assert.Equal(new[] { 0, 1, 2 }, tlist.checkedListBox1.CheckedIndices.Cast<int>());

                // a blank name hides no label
                tlist.checkedListBox1.SelectedIndex = 1;
                // A blank name is ignored, and the label stays "work".
                ClickAnswering(tlist, "renameTagToolStripMenuItem", "  ");
                Assert.Equal(new[] { "house", "work", "urgent" }, tlist.checkedListBox1.Items.Cast<string>());

                // Down in move mode after the list was rebuilt, with nothing selected, moves nothing
                tlist.checkedListBox1.SelectedIndex = 0;
                ((ToolStripMenuItem)tlist.MainMenuStrip.Items["newTagToolStripMenuItem"]).DropDownItems["moveTagToolStripMenuItem"].PerformClick();
                // Renaming back to "home" rebuilds the list with nothing selected. The Down key is
                // then sent through the protected OnKeyDown by reflection, and the tag order stays
                // 0, 1, 2.
                ClickAnswering(tlist, "renameTagToolStripMenuItem", "home");
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(tlist.checkedListBox1, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.Equal(new[] { 0, 1, 2 }, db.Main.PageZero.TagNumbers);

                tlist.Close();
                // 7 = 1 | 2 | 4: the two original tags plus the user's check on work.
                Assert.Equal(7, tlist.GetTags());
            }
        }

        [Fact]
        public void DeletedTagLeavesNotesListAndOpenEditors()
        {
            using (TestDB db = new TestDB())
            {
                db.Main.AddTagName("home");
                db.Main.AddTagName("work");
                // Tag bits 3 mean home and work. Deleting tag 0 clears bit 1 in the stored index
                // and in the open editor, leaving 2.
                db.Save(0, "both", 0, 3);
                NoteEditor ed = db.Form.OpenEditor(1);

                Assert.True(db.Main.DeleteTagEntry(0));
                Assert.Equal(2, ed.Note.Tag);
                Assert.Equal(2, db.Main.Indexes[0].Tag);
                Assert.Equal("work", Row(db, 0)[2]);
                ed.Close();

                db.Main.WritePageZero();
                db.Start();
                Assert.Equal(2, db.Main.Indexes[0].Tag);
                // The deleted tag leaves an empty slot, so "work" keeps bit 2.
                Assert.Equal(new[] { "", "work" }, db.Main.PageZero.TagsArray);
                Assert.Equal("work", Row(db, 0)[2]);
            }
        }

        /// <summary>
        /// The title is the text up to the first U+2029, cut to 50 characters. The 53-character
        /// cases keep their first 50.
        /// </summary>
        [Theory]
        [InlineData("short", "short")]
        [InlineData("head\u2029body", "head")]
        [InlineData("12345678901234567890123456789012345678901234567890123", "12345678901234567890123456789012345678901234567890")]
        [InlineData("12345678901234567890123456789012345678901234567890123\u2029x", "12345678901234567890123456789012345678901234567890")]
        public void TitleIsTheFirstParagraphUpToFiftyCharacters(string text, string title)
        {
            using (TestDB db = new TestDB())
            {
                db.Save(0, text);
                Assert.Equal(title, db.Main.Indexes[0].Title);
            }
        }

        [Fact]
        public void ListTagsFollowsTheTagOrder()
        {
            using (TestDB db = new TestDB())
            {
                db.Main.PageZero.TagsArray.AddRange(new[] { "a", "b", "c" });
                db.Main.PageZero.TagNumbers.AddRange(new[] { 2, 0, 1 });
                // Bits 5 select a and c. TagNumbers gives c order 1 and a order 2, so c comes
                // first.
                Assert.Equal("c,a", db.Main.ListTags(5));
                Assert.Equal("", db.Main.ListTags(0));
            }
        }

        [Fact]
        public void AddTagNameRefusesADuplicateAndFillsAnEmptySlot()
        {
            using (TestDB db = new TestDB())
            {
                Assert.True(db.Main.AddTagName("home"));
                Assert.True(db.Main.AddTagName("work"));
                Assert.False(db.Main.AddTagName("home"));
                Assert.Equal(new[] { "home", "work" }, db.Main.PageZero.TagsArray);

                db.Main.DeleteTagEntry(0);
                Assert.True(db.Main.AddTagName("car"));
                Assert.Equal(new[] { "car", "work" }, db.Main.PageZero.TagsArray);
                // "car" fills the empty slot 0 and gets order 1, after "work" at order 0.
                Assert.Equal(new[] { 1, 0 }, db.Main.PageZero.TagNumbers);
            }
        }
    }
}
