/*
 * Shows what the first sync pass found, from DevSyncStats, before anything is written. Action is 0
 * when the user goes on with the sync and stays negative when the user stops it or closes the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace selviZa
{
    public partial class selviZaSyncStatics : Form
    {
        public SyncStatics DevSyncStats;
        public int Action = -1;

        public selviZaSyncStatics()
        {
            InitializeComponent();
        }

        private void selviZaSyncStatics_Shown(object sender, EventArgs e)
        {
            AddLine("Notes added to the device", DevSyncStats.DevAdd);
            AddLine("Notes added to the PC", DevSyncStats.HostAdd);
            AddLine("Notes changed on the device", DevSyncStats.DevMod);
            AddLine("Notes changed on the PC", DevSyncStats.HostMod);
            AddLine("Notes deleted on the device", DevSyncStats.DevDel);
            AddLine("Notes deleted on the PC", DevSyncStats.HostDel);
            AddLine("Note conflicts", DevSyncStats.Conflict);
            AddLine("Tags changed on the device", DevSyncStats.TagDev);
            AddLine("Tags changed on the PC", DevSyncStats.TagHost);
            AddLine("Tag conflicts", DevSyncStats.TagConflict);
        }

        private void AddLine(string what, int count)
        {
            listView1.Items.Add(what).SubItems.Add(count.ToString());
        }

        private void buttonSync_Click(object sender, EventArgs e)
        {
            Action = 0;
            Close();
        }
    }
}
