/*
 * Shows the database on each drive of one device, read from the device's page zero, and lets the
 * user choose the drive to sync with. The caller sets DevSer and DevName and calls UpdateDBList
 * before showing the dialog. SyncDrv is the chosen drive, 0 (C:) or 1 (E:), or -1 when none was
 * chosen.
 */
using System;
using System.Windows.Forms;

namespace selviZa
{
    public partial class DeviceDB : Form
    {
        public string DevSer;
        public string DevName;
        public int SyncDrv = -1;
        selviZaMain NotesMain;

        public DeviceDB(selviZaMain nmain)
        {
            InitializeComponent();
            NotesMain = nmain;
        }

        /// <summary>
        /// One row for each drive, in drive order, so that the row index is the drive code.
        /// </summary>
        public void UpdateDBList()
        {
            Text = DevName + " (" + DevSer + ")";
            listView1.Items.Clear();
            string[] drives = { "C:", "E:" };
            for (int drv = 0; drv < drives.Length; drv++)
            {
                ListViewItem lvi = new ListViewItem(drives[drv]);
                selviZaPageZero pz = NotesMain.GetDevicePageZero(DevSer, drv);
                if (null == pz)
                {
                    lvi.SubItems.Add("No database");
                }
                else
                {
                    lvi.SubItems.Add(pz.MaxFileNumber.ToString());
                    lvi.SubItems.Add(selviZaMain.Epoch2DateTime(pz.DBTimestamp).ToLocalTime().ToString());
                    string hosts = "";
                    foreach (SyncInformation info in pz.SyncInfo)
                    {
                        hosts += (0 < hosts.Length ? ", " : "") + info.DeviceName;
                    }
                    lvi.SubItems.Add(hosts);
                }
                listView1.Items.Add(lvi);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (0 < listView1.SelectedItems.Count)
            {
                SyncDrv = listView1.SelectedItems[0].Index;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
