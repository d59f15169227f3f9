/*
 * Sets PageZero.Filter: which tags (all, none, or the chosen tag bits), the last update from and
 * to, the note numbers from and to, and a text the title holds. OK stores the filter, bounded by
 * RegulateFilter, and refills the main list, which shows FilterStatus in its status bar.
 */
using System;
using System.Windows.Forms;

namespace selviZa
{
    public partial class FilterDialog : Form
    {
        selviZaMain NotesMain;
        /// <summary>
        /// The tag bits chosen with TagsList.
        /// </summary>
        internal ushort TagBits;

        public FilterDialog(selviZaMain nmain)
        {
            InitializeComponent();
            NotesMain = nmain;
            FilterStruct f = NotesMain.PageZero.Filter;
            radioAll.Checked = (f.Tags < 0);
            radioUntagged.Checked = (0 == f.Tags);
            radioTags.Checked = (0 < f.Tags);
            TagBits = (ushort)Math.Max(f.Tags, 0);
            labelTags.Text = NotesMain.ListTags(TagBits);
            dateFrom.Value = selviZaMain.Epoch2DateTime(f.From).ToLocalTime().Date;
            dateTo.Value = selviZaMain.Epoch2DateTime(f.To).ToLocalTime().Date;
            numericLow.Value = f.FileLow;
            numericHigh.Value = f.FileHigh;
            textTitle.Text = f.Title;
        }

        /// <summary>
        /// Stores the filter as the dialog shows it; the dates cover whole local days.
        /// </summary>
        internal void Apply()
        {
            FilterStruct f;
            f.Tags = radioAll.Checked ? -1 : radioUntagged.Checked ? 0 : TagBits;
            f.From = selviZaMain.DateTime2Epoch(dateFrom.Value.Date.ToUniversalTime());
            f.To = selviZaMain.DateTime2Epoch(dateTo.Value.Date.AddDays(1).AddSeconds(-1).ToUniversalTime());
            f.FileLow = (int)numericLow.Value;
            f.FileHigh = (int)numericHigh.Value;
            f.Title = textTitle.Text;
            NotesMain.PageZero.RegulateFilter(ref f);
            NotesMain.PageZero.Filter = f;
        }

        private void buttonTags_Click(object sender, EventArgs e)
        {
            TagsList tlist = new TagsList();
            tlist.SetTagsData(TagBits, NotesMain);
            tlist.ShowDialog(this);
            TagBits = tlist.GetTags();
            labelTags.Text = NotesMain.ListTags(TagBits);
            radioTags.Checked = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Apply();
            DialogResult = DialogResult.OK;
        }
    }
}
