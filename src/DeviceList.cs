/*
 * Lists the connected devices, as the device manager of NotesMain finds them, so that one can be
 * registered. OK needs a selected row and hands back its friendly name in DevName and its serial in
 * DevSer.
 */
using System;
using System.Windows.Forms;

namespace selviZa
{
    public partial class DeviceList : Form
    {
        public string DevName;
        public string DevSer;

        public DeviceList(selviZaMain nmain)
        {
            InitializeComponent();
            mirolixDeviceManager mandev = nmain.GetDeviceList();
            for (int i = 0; i < mandev.GetDeviceCount(); i++)
            {
                // model, serial and friendly name
                listView1.Items.Add(mandev.GetDeviceInfo(i));
            }
            nmain.CloseDeviceManager();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (0 < listView1.SelectedItems.Count)
            {
                DevSer = listView1.SelectedItems[0].SubItems[1].Text;
                DevName = listView1.SelectedItems[0].SubItems[2].Text;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
