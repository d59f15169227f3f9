/*
 * Shows the tag names of the PC and of the device when both changed since the last sync. Choosing
 * one side copies its names into the other side's list and sets Devmod (the device takes the PC's
 * names) or PCmod (the PC takes the device's); closing without a choice changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace selviZa
{
    public partial class selviZaTagConflict : Form
    {
        public List<string> PCTags;
        public List<string> DevTags;
        public bool Devmod;
        public bool PCmod;

        public selviZaTagConflict()
        {
            InitializeComponent();
        }

        private void selviZaTagConflict_Shown(object sender, EventArgs e)
        {
            listBoxPC.Items.AddRange(PCTags.ToArray());
            listBoxDev.Items.AddRange(DevTags.ToArray());
        }

        private void buttonPC_Click(object sender, EventArgs e)
        {
            DevTags.Clear();
            DevTags.AddRange(PCTags);
            Devmod = true;
            Close();
        }

        private void buttonDev_Click(object sender, EventArgs e)
        {
            PCTags.Clear();
            PCTags.AddRange(DevTags);
            PCmod = true;
            Close();
        }
    }
}
