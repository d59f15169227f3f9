/*
 * Tests of the note filter held in PageZero.Filter: CheckFilter for each index, the FilterStatus
 * text, the FilterDialog, and column sorting. Each rule test assigns the initial filter back
 * before changing one field, so that a single rule decides the result. The dialog and sort tests
 * also save page zero and restart, which shows that the filter and sort order are kept.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Runs CheckFilter on each index 0..Count-1 and returns 1-based positions, which equal the
        /// file numbers because notes were saved in order. For example, index 2 gives 3.
        /// </summary>
        static int[] Passing(TestDB db)
        {
            return Enumerable.Range(0, db.Main.Indexes.Count).Where(db.Main.CheckFilter).Select(i => i + 1).ToArray();
        }

        [Fact]
        public void CheckFilterAppliesEachRule()
        {
            using (TestDB db = new TestDB())
            {
                db.Save(0, "Milk", 0, 1);
                db.Save(0, "Bread", 0, 3);
                db.Save(0, "Other");
                db.Save(0, "Milk gone");
                // The deleted note 4 fails even the initial filter.
                db.Form.DeleteNotes(new System.Collections.Generic.List<int> { 4 });
                FilterStruct initial = db.Main.PageZero.Filter;
                Assert.Equal(new[] { 1, 2, 3 }, Passing(db));

                db.Main.PageZero.Filter.Tags = 0;
                // Tags 0 keeps untagged notes only. A note needs every bit in Tags: with 3, "Milk"
                // (tag 1) drops out and "Bread" (tag 3) stays.
                Assert.Equal(new[] { 3 }, Passing(db));
                db.Main.PageZero.Filter.Tags = 1;
                Assert.Equal(new[] { 1, 2 }, Passing(db));
                db.Main.PageZero.Filter.Tags = 3;
                Assert.Equal(new[] { 2 }, Passing(db));

                // Epoch seconds now. From 100 seconds ahead, or To 100 seconds back, excludes
                // every note.
                long now = selviZaMain.DateTime2Epoch(DateTime.UtcNow);
                db.Main.PageZero.Filter = initial;
                db.Main.PageZero.Filter.From = now + 100;
                Assert.Empty(Passing(db));
                db.Main.PageZero.Filter = initial;
                db.Main.PageZero.Filter.To = now - 100;
                Assert.Empty(Passing(db));

                db.Main.PageZero.Filter = initial;
                db.Main.PageZero.Filter.FileLow = 2;
                db.Main.PageZero.Filter.FileHigh = 2;
                Assert.Equal(new[] { 2 }, Passing(db));

                db.Main.PageZero.Filter = initial;
                // The title match ignores case, so "MILK" finds "Milk".
                db.Main.PageZero.Filter.Title = "MILK";
                Assert.Equal(new[] { 1 }, Passing(db));
            }
        }

        [Fact]
        public void FilterStatusNamesWhatIsSet()
        {
            using (TestDB db = new TestDB())
            {
                FilterStruct initial = db.Main.PageZero.Filter;
                // The initial filter names nothing. Set rules are joined with " / ", and the text
                // ends with a space.
                Assert.Equal("", db.Main.FilterStatus());
                db.Main.PageZero.Filter.Tags = 0;
                Assert.Equal("NoTag ", db.Main.FilterStatus());

                db.Main.PageZero.Filter.Tags = 2;
                db.Main.PageZero.Filter.FileHigh = 9;
                db.Main.PageZero.Filter.Title = "x";
                Assert.Equal("Tags / Files / Title ", db.Main.FilterStatus());

                db.Main.PageZero.Filter = initial;
                // Moving To back one day (86400 seconds) shows as "FromTo".
                db.Main.PageZero.Filter.To -= 86400;
                Assert.Equal("FromTo ", db.Main.FilterStatus());
            }
        }

        [Fact]
        public void FilterFromTheDialogShowsTheMatchingNotesAndIsKept()
        {
            using (TestDB db = new TestDB())
            {
                db.Main.AddTagName("food");
                db.Save(0, "Milk", 0, 1);
                db.Save(0, "Milk shake");
                db.Save(0, "Bread", 0, 1);

                FilterStruct initial = db.Main.PageZero.Filter;
                FilterDialog dlg = new FilterDialog(db.Main);
                dlg.Apply();        // the dialog as it opens leaves the filter as it is
                Assert.Equal(initial, db.Main.PageZero.Filter);

                dlg.radioTags.Checked = true;
                dlg.TagBits = 1;
                // The title is stored trimmed, as "milk" after the restart shows.
                dlg.textTitle.Text = " milk ";
                dlg.Apply();
                db.Form.UpdateListItems();
                Assert.Equal(new[] { "Milk" }, db.Titles());
                // The status bar shows the FilterStatus text.
                Assert.Equal("Tags / Title ", db.Form.toolStripStatusLabel1.Text);

                db.Main.SavePageZero();     // as the window's close does
                db.Start();
                Assert.Equal(new[] { "Milk" }, db.Titles());
                Assert.Equal("milk", db.Main.PageZero.Filter.Title);

                dlg = new FilterDialog(db.Main);
                // Untagged notes with an empty title rule leave only "Milk shake", the note saved
                // without tags.
                dlg.radioUntagged.Checked = true;
                dlg.textTitle.Text = "";
                dlg.Apply();
                db.Form.UpdateListItems();
                Assert.Equal(new[] { "Milk shake" }, db.Titles());
                Assert.Equal("NoTag ", db.Form.toolStripStatusLabel1.Text);
            }
        }

        [Fact]
        public void ColumnClickSortsAndASecondClickTurnsTheOrderKeptAcrossAStart()
        {
            using (TestDB db = new TestDB())
            {
                db.Save(0, "b");
                db.Save(0, "a");
                db.Save(0, "c");
                db.Form.UpdateListItems();
                Assert.Equal(new[] { "b", "a", "c" }, db.Titles());

                // Column 1 sorts by title ascending, and a second click on it reverses the order.
                db.Form.SortBy(1);
                Assert.Equal(new[] { "a", "b", "c" }, db.Titles());
                db.Form.SortBy(1);
                Assert.Equal(new[] { "c", "b", "a" }, db.Titles());

                db.Main.SavePageZero();
                // The descending order survives the restart. Column 0 then sorts back to
                // file-number order b, a, c.
                db.Start();
                Assert.Equal(new[] { "c", "b", "a" }, db.Titles());
                db.Form.SortBy(0);
                Assert.Equal(new[] { "b", "a", "c" }, db.Titles());
            }
        }
    }
}
