/*
 * Lists the devices registered in the host PageZero.SyncInfo and marks each as connected or not by
 * checking its serial against the device list from NotesMain. The user can add or remove a device,
 * run an incremental sync, or copy the whole database to or from the selected device. Each sync
 * action asks for confirmation on the UI thread and takes a lock. It then runs on a background
 * thread that calls NotesMain's prepare, step and post methods, and sends progress-bar steps back
 * through Invoke. While the SyncInProgress flag is true, the menu items are disabled and the form
 * won't close. Registry changes set Modified, so PageZero is written once at close, when the size
 * and column widths are also saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace selviZa
{
    public partial class DeviceManageList : Form
    {
        /// <summary>
        /// All database, device and lock work goes through this object, and row i of the list view
        /// always stands for its PageZero.SyncInfo[i].
        /// </summary>
        selviZaMain NotesMain;
        /// <summary>
        /// Index into SyncInfo of a device to sync as soon as the form is shown. It is public so
        /// the caller can set it before showing the form, and the default -1 means no automatic
        /// sync.
        /// </summary>
        public int SyncIndex = - 1;
        /// <summary>
        /// Set when a device registration succeeds or a removal returns true, so that FormClosed
        /// writes PageZero once rather than after each change.
        /// </summary>
        bool Modified = false;
        /// <summary>
        /// True from just before a worker thread starts until the worker's last statement.
        /// FormClosing and the menu's DropDownOpening read it to block closing and new actions.
        /// </summary>
        bool SyncInProgress = false;

        /// <summary>
        /// Restores the saved size and column widths first, then fills the rows from PageZero.
        /// </summary>
        public DeviceManageList(selviZaMain nmain)
        {
            InitializeComponent();
            NotesMain = nmain;
            InitWindowSize();
            UpdateDeviceList();
        }

        /// <summary>
        /// Public so that other code can write to the status label; the workers here set that label
        /// through Invoke instead.
        /// </summary>
        public void SetMessage(string msg)
        {
            toolStripStatusLabel1.Text = msg;
        }

        private void InitWindowSize()
        {
            // Expects exactly four columns, matching the four width settings read here and written
            // back in FormClosed.
            Size = Properties.Settings.Default.DevManageSize;
            listView1.Columns[0].Width = Properties.Settings.Default.DevManCol0Width;
            listView1.Columns[1].Width = Properties.Settings.Default.DevManCol1Width;
            listView1.Columns[2].Width = Properties.Settings.Default.DevManCol2Width;
            listView1.Columns[3].Width = Properties.Settings.Default.DevManCol3Width;
        }

        private void DeviceManageList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only registry changes made in this window set this flag. The drive choice in
            // showDBStatus writes PageZero on its own.
            if (Modified)
            {
                NotesMain.WritePageZero();
            }

            // The values go back into the same settings InitWindowSize reads, so the next window
            // opens with this size and these widths.
            Properties.Settings.Default.DevManageSize = Size;
            Properties.Settings.Default.DevManCol0Width = listView1.Columns[0].Width;
            Properties.Settings.Default.DevManCol1Width = listView1.Columns[1].Width;
            Properties.Settings.Default.DevManCol2Width = listView1.Columns[2].Width;
            Properties.Settings.Default.DevManCol3Width = listView1.Columns[3].Width;
        }

        /// <summary>
        /// Clears and rebuilds every row, so ListViewItem.Index always equals the SyncInfo index.
        /// The sync handlers rely on this when they use item.Index to reach SyncInfo.
        /// </summary>
        private void UpdateDeviceList()
        {
            listView1.Items.Clear();
            string driveletter;

            // This device manager is used only for the serial checks in the loop, and
            // CloseDeviceManager is called once all rows are built.
            mirolixDeviceManager mandev = NotesMain.GetDeviceList();

            for (int i = 0; i < NotesMain.PageZero.SyncInfo.Count; i++)
            {
                // Image 1 (device.ico) marks a serial that is currently found and image 0
                // (nodevice.ico) one that is not. Other handlers test ImageIndex == 1 to mean
                // connected.
                int img = mandev.CheckDeviceSerial(NotesMain.PageZero.SyncInfo[i].DeviceSerial) ? 1 : 0;
                ListViewItem lvi = new ListViewItem(NotesMain.PageZero.SyncInfo[i].DeviceName, img);
                lvi.SubItems.Add(NotesMain.PageZero.SyncInfo[i].DeviceSerial);
                // LastSync is stored as an epoch value; it is converted to a DateTime and shown in
                // local time.
                DateTime tm = selviZaMain.Epoch2DateTime(NotesMain.PageZero.SyncInfo[i].LastSync).ToLocalTime();

                // Drive code 0 is shown as C:, code 1 as E:, and any other code as ?. SyncNow and
                // both full-copy handlers use the same mapping but stop with ErrNoDeviceDBDir on
                // any other code.
                switch (NotesMain.PageZero.SyncInfo[i].Drive)
                {
                    case 0:
                        driveletter = "C:";
                        break;
                    case 1:
                        driveletter = "E:";
                        break;
                    default:
                        driveletter = "?";
                        break;
                }

                lvi.SubItems.Add(driveletter);
                lvi.SubItems.Add(tm.ToString());
                listView1.Items.Add(lvi);
            }

            NotesMain.CloseDeviceManager();
        }

        private void addDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeviceList dlist = new DeviceList(NotesMain);

            if (DialogResult.OK == dlist.ShowDialog())
            {
                // A new registration is passed drive code -1. On failure an error is shown and
                // Modified is left as it was, but the list is refreshed either way.
                if (!NotesMain.RegistDevice(dlist.DevName, dlist.DevSer, -1))
                {
                    NotesMain.DisplayError(Properties.Resources.ErrRegistDev);
                }
                else
                {
                    Modified = true;
                }

                UpdateDeviceList();
            }
        }

        private void deleteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection hitems = listView1.SelectedItems;

            // MultiSelect is off, so at most one row can be selected; with none selected nothing
            // happens.
            if (0 < hitems.Count)
            {
                ListViewItem lvi = hitems[0];
                string msg;

                // The prompt is filled with the device name from column 0 and the serial from
                // column 1.
                msg = String.Format(Properties.Resources.MsgDeleteDev, lvi.SubItems[0].Text, lvi.SubItems[1].Text);

                if (DialogResult.OK == MessageBox.Show(msg, Properties.Resources.TitleDeleteDev, 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    // The device is removed by its serial, taken from column 1 of the row.
                    Modified |= NotesMain.RemoveDevice(lvi.SubItems[1].Text);
                    UpdateDeviceList();
                }
            }
        }

        private void syncNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem item = GetSelectedItem();

            // Runs only when GetSelectedItem resolves a row and that row shows the connected icon.
            if (null != item && 1 == item.ImageIndex)
            {
                int indx = item.Index;

                SyncNow(indx);                
            }            
        }

        /// <summary>
        /// Runs an incremental sync with SyncInfo[indx]. After confirmation and GetLock, a worker
        /// makes two passes, proc 0 then proc 1. Each pass calls TagSyncDev, repeats DBSyncDev
        /// while it returns true, then calls PostDBSync. If PrepDBSyncDev fails or PostDBSync
        /// returns a negative value, the passes end early, but the lock file is still deleted and
        /// the device manager closed.
        /// </summary>
        private void SyncNow(int indx)
        {
            string driveletter, devname, msg;

            // An index outside SyncInfo does nothing and shows no message.
            if (0 <= indx && indx < NotesMain.PageZero.SyncInfo.Count)
            {
                int drv = NotesMain.PageZero.SyncInfo[indx].Drive;
                // Only drive codes 0 and 1 can be synced; any other code reaches the else branch
                // and shows ErrNoDeviceDBDir.
                if (0 == drv || 1 == drv)
                {
                    // Since drv is 0 or 1 here, the switch below always assigns a value; this
                    // initial value only satisfies definite assignment.
                    driveletter = "?";
                    switch (drv)
                    {
                        case 0:
                            driveletter = "C:";
                            break;
                        case 1:
                            driveletter = "E:";
                            break;
                    }

                    devname = NotesMain.PageZero.SyncInfo[indx].DeviceName;
                    string devser = NotesMain.PageZero.SyncInfo[indx].DeviceSerial;

                    msg = String.Format(Properties.Resources.MsgSyncDB, driveletter, devname, devser);
                    if (DialogResult.OK != MessageBox.Show(msg, Properties.Resources.TitleSync, MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question))
                    {
                        return;
                    }

                    // If the lock can't be taken, the action ends here, before the progress bar is
                    // shown or any thread is started.
                    if (!NotesMain.GetLock(devser, drv))
                    {
                        return;
                    }

                    toolStripStatusLabel1.Text = Properties.Resources.MsgSyncTest;
                    toolStripProgressBar1.Minimum = 0;
                    // MaxFileNumber is stored on NotesMain and also used as the bar's maximum,
                    // with a step of one unit for each DBSyncDev iteration.
                    NotesMain.MaxFileNumber = NotesMain.GetMaxFileNumber();
                    toolStripProgressBar1.Maximum = NotesMain.MaxFileNumber;
                    toolStripProgressBar1.Step = 1;
                    toolStripProgressBar1.Value = 0;
                    toolStripProgressBar1.Visible = true;

                    // Set before the thread starts, so the menu and closing are blocked from this
                    // point on.
                    SyncInProgress = true;

                    Thread syncthr = new Thread(() =>
                    {
                        if (NotesMain.OpenDeviceManager())
                        {

                            // The two passes share one bar. Pass 0 follows PrepDBSyncDev, and pass
                            // 1 resets the bar to zero first. If a pass makes more DBSyncDev steps
                            // than Maximum, PerformStep stops at Maximum, so with a maximum of
                            // 200, 250 steps still show a full bar.
                            for (int proc = 0; proc < 2; proc++)
                            {

                                if (0 == proc)
                                {
                                    if (!NotesMain.PrepDBSyncDev(indx))
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // Invoke needs the form's window handle, so each UI update
                                    // checks IsHandleCreated and is skipped when there is no
                                    // handle.
                                    if (IsHandleCreated)
                                    {
                                        this.Invoke((MethodInvoker)(() =>
                                        {
                                            toolStripProgressBar1.Value = 0;
                                            toolStripStatusLabel1.Text = Properties.Resources.MsgSyncProgress;
                                        }));
                                    }
                                }

                                NotesMain.TagSyncDev(proc, indx);

                                // ret counts the calls within the pass and is passed to DBSyncDev.
                                // The loop ends on the first false result.
                                for (int ret = 0; NotesMain.DBSyncDev(proc, indx, ret); ret++)
                                {
                                    if (IsHandleCreated)
                                    {
                                        this.Invoke((MethodInvoker)(() =>
                                            {
                                                toolStripProgressBar1.PerformStep();
                                            }));
                                    }
                                }

                                // A negative PostDBSync result ends the passes, which skips pass 1
                                // or the completion block below.
                                if (0 > NotesMain.PostDBSync(proc))
                                {
                                    break;
                                }

                                // After the second pass, the device PageZero takes DevSyncMask as
                                // its TagSyncStat and the host PageZero ORs in HostSyncMask. The
                                // device copy is then written, and DevPageZero and both masks are
                                // reset, so the next action starts from null and zero.
                                if (1 == proc)
                                {
                                    NotesMain.DevPageZero.TagSyncStat = NotesMain.DevSyncMask;
                                    NotesMain.PageZero.TagSyncStat |= NotesMain.HostSyncMask;
                                    NotesMain.DevWritePageZero(devser, drv);
                                    NotesMain.DevPageZero = null;
                                    NotesMain.HostSyncMask = 0;
                                    NotesMain.DevSyncMask = 0;
                                    // Records the sync time for this row, which the refreshed list
                                    // then displays.
                                    NotesMain.UpdateHostSyncTime(indx);
                                }
                            }
                        }

                        // This runs on every path out of the passes, including when
                        // OpenDeviceManager returns false, so the lock taken by GetLock is
                        // released on each of them.
                        NotesMain.DeleteLockFile();
                        NotesMain.CloseDeviceManager();
                        
                        if (IsHandleCreated)
                        {
                            this.Invoke((MethodInvoker)(() =>
                                {
                                    toolStripProgressBar1.Visible = false;
                                    toolStripStatusLabel1.Text = "";
                                    // InitializeDB runs on the UI thread before the list is
                                    // rebuilt, so the window shows the database as it is after the
                                    // sync.
                                    NotesMain.InitializeDB();
                                    UpdateDeviceList();
                                }));
                        }

                        // Cleared last and outside the Invoke, so the flag is also cleared when
                        // the form has no handle.
                        SyncInProgress = false;
                    });
                    syncthr.Start();
                }
                else
                {
                    NotesMain.DisplayError(Properties.Resources.ErrNoDeviceDBDir);
                }
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Connection icons are set only while rows are built, so this call also re-checks
            // which devices are present.
            UpdateDeviceList();
        }

        private void showDBStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem item = GetSelectedItem();

            // Like sync, this needs the connected icon on the resolved row.
            if (null != item && 1 == item.ImageIndex)
            {
                DeviceDB dispDB = new DeviceDB(NotesMain);

                // The dialog gets the serial and name from the row's columns and loads its list
                // before it is shown modally.
                dispDB.DevSer = item.SubItems[1].Text;
                dispDB.DevName = item.SubItems[0].Text;
                dispDB.UpdateDBList();

                dispDB.ShowDialog();

                if (0 <= dispDB.SyncDrv || 1 <= dispDB.SyncDrv)
                {
                    // The drive chosen in the dialog is stored for this row's SyncInfo entry, and
                    // PageZero is written right away rather than at close.
                    NotesMain.PageZero.SetSyncDrv(item.Index, dispDB.SyncDrv);
                    NotesMain.WritePageZero();
                    UpdateDeviceList();
                }
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();    
        }    

        /// <summary>
        /// Copies the whole host database to the device. The drive code is checked in the switch
        /// itself, HostSyncMask is taken from the row's BitMask, and the lock comes from
        /// ReadLockFile. The worker repeats DBCopyToDev while it returns true and passes a running
        /// file count by reference.
        /// </summary>
        private void fullSyncToDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem item = GetSelectedItem();

            if (null != item && 1 == item.ImageIndex)
            {
                int indx = item.Index;
                int drv = NotesMain.PageZero.SyncInfo[indx].Drive;
                string driveletter, devname, msg;

                switch (drv)
                {
                    case 0:
                        driveletter = "C:";
                        break;
                    case 1:
                        driveletter = "E:";
                        break;
                    default:
                        NotesMain.DisplayError(Properties.Resources.ErrNoDeviceDBDir);
                        return;
                }

                devname = NotesMain.PageZero.SyncInfo[indx].DeviceName;
                string devser = NotesMain.PageZero.SyncInfo[indx].DeviceSerial;
                // This is set before the confirmation. The worker resets it to 0 only after
                // PrepDBCopyToDev succeeds.
                NotesMain.HostSyncMask = NotesMain.PageZero.SyncInfo[indx].BitMask;

                msg = String.Format(Properties.Resources.MsgCopyToDev, driveletter, devname, devser);
                if (DialogResult.OK != MessageBox.Show(msg, Properties.Resources.TitleCopyToDev, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question))
                {
                    return;
                }

                if (NotesMain.ReadLockFile(devser, drv))
                {
                    toolStripStatusLabel1.Text = Properties.Resources.MsgDBCopyDev;
                    toolStripProgressBar1.Minimum = 0;
                    toolStripProgressBar1.Maximum = NotesMain.GetMaxFileNumber();
                    // Each DBCopyToDev iteration moves the bar five units, so a maximum of 100
                    // fills after 20 iterations.
                    toolStripProgressBar1.Step = 5;
                    toolStripProgressBar1.Value = 0;
                    toolStripProgressBar1.Visible = true;

                    SyncInProgress = true;

                    Thread copytodevthr = new Thread(() =>
                    {

                        if (NotesMain.OpenDeviceManager())
                        {
                            if (NotesMain.PrepDBCopyToDev(devser, drv))
                            {
                                int totalfilenumber = 0;
                                // totalfilenumber starts at 0, and DBCopyToDev updates it through
                                // ref from one call to the next.
                                while (NotesMain.DBCopyToDev(devser, drv, ref totalfilenumber))
                                {
                                    if (IsHandleCreated)
                                    {
                                        this.Invoke((MethodInvoker)(() =>
                                        {
                                            toolStripProgressBar1.PerformStep();
                                        }));
                                    }
                                }

                                // This completion matches SyncNow's second pass, but here
                                // DeleteLockFile runs only inside this success branch.
                                NotesMain.DevPageZero.TagSyncStat = NotesMain.DevSyncMask;
                                NotesMain.PageZero.TagSyncStat |= NotesMain.HostSyncMask;
                                NotesMain.DevWritePageZero(devser, drv);
                                NotesMain.DevPageZero = null;
                                NotesMain.HostSyncMask = 0;
                                NotesMain.DevSyncMask = 0;
                                NotesMain.DeleteLockFile();
                                // The host sync time for the row is updated only when the copy ran.
                                NotesMain.UpdateHostSyncTime(indx);
                            }
                        }

                        NotesMain.CloseDeviceManager();
                        if (IsHandleCreated)
                        {
                            this.Invoke((MethodInvoker)(() =>
                                {
                                    toolStripProgressBar1.Visible = false;
                                    toolStripStatusLabel1.Text = "";
                                    // the copy wrote the sync bits into the notes
                                    NotesMain.InitializeDB();
                                    UpdateDeviceList();
                                }));
                        }

                        SyncInProgress = false;
                    });
                    copytodevthr.Start();
                }
            }

        }

        /// <summary>
        /// Replaces the host database with the device's. Before confirming, it reads the device
        /// PageZero and stops if the page is missing, has a DBError above zero or asks for a
        /// rebuild, or if RegistHost fails. Once the copy has run, the host PageZero is parsed from
        /// the device copy, SyncInfo is cleared and only this device is registered again, so the
        /// list shows a single row. That is why UpdateHostSyncTime is given index 0.
        /// </summary>
        private void fullSyncFromDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem item = GetSelectedItem();

            if(null != item)
            {
                int indx = item.Index;
                int drv = NotesMain.PageZero.SyncInfo[indx].Drive;
                string driveletter, devname, msg;

                switch (drv)
                {
                    case 0:
                        driveletter = "C:";
                        break;
                    case 1:
                        driveletter = "E:";
                        break;
                    default:
                        NotesMain.DisplayError(Properties.Resources.ErrNoDeviceDBDir);
                        return;
                }

                devname = NotesMain.PageZero.SyncInfo[indx].DeviceName;
                string devser = NotesMain.PageZero.SyncInfo[indx].DeviceSerial;
                NotesMain.HostSyncMask = NotesMain.PageZero.SyncInfo[indx].BitMask;

                // DevPageZero is kept on NotesMain, and the worker reads it again for
                // MaxFileNumber and for the page contents.
                NotesMain.DevPageZero = NotesMain.GetDevicePageZero(devser, drv);

                if (null == NotesMain.DevPageZero || 0 < NotesMain.DevPageZero.DBError)
                {
                    NotesMain.DisplayError(Properties.Resources.ErrDevDBVersion);
                    return;
                }

                if (NotesMain.DevPageZero.RebuildRequest)
                {
                    NotesMain.DisplayError(Properties.Resources.ErrDevRebuildReq);
                    return;
                }

                if(!NotesMain.RegistHost())
                {
                    NotesMain.DisplayError(Properties.Resources.ErrRegistHost);
                    return;
                }

                msg = String.Format(Properties.Resources.MsgCopyFromDev, driveletter, devname, devser);
                if (DialogResult.OK != MessageBox.Show(msg, Properties.Resources.TitleCopyFromDev, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question))
                {
                    return;
                }

                if (NotesMain.GetLock(devser, drv))
                {
                    toolStripStatusLabel1.Text = Properties.Resources.MsgDBCopyDev;
                    toolStripProgressBar1.Minimum = 0;
                    // The bar's range comes from the device's MaxFileNumber, because the files are
                    // being copied from the device.
                    toolStripProgressBar1.Maximum = NotesMain.DevPageZero.MaxFileNumber;
                    toolStripProgressBar1.Step = 5;
                    toolStripProgressBar1.Value = 0;
                    toolStripProgressBar1.Visible = true;

                    SyncInProgress = true;

                    Thread copyfromdevthr = new Thread(() =>
                    {
                        int totalfilenumber;

                        if (NotesMain.OpenDeviceManager())
                        {
                            if (NotesMain.PrepDBCopyFromDev(devser, drv, NotesMain.DevPageZero.MaxFileNumber))
                            {
                                totalfilenumber = 0;
                                while (NotesMain.DBCopyFromDev(devser, drv, ref totalfilenumber))
                                {
                                    if (IsHandleCreated)
                                    {
                                        this.Invoke((MethodInvoker)(() =>
                                        {
                                            toolStripProgressBar1.PerformStep();
                                        }));
                                    }
                                }

                                NotesMain.DevWritePageZero(devser, drv);

                                // Only once the copy ran, the host PageZero is overwritten from
                                // the device copy. Clearing SyncInfo then drops the registrations
                                // that came with it, and RegistDevice adds back just this device
                                // with its drive code.
                                NotesMain.PageZero.ParsePageZero(NotesMain.DevPageZero.GetPageZero());
                                NotesMain.PageZero.SyncInfo.Clear();
                                NotesMain.RegistDevice(devname, devser, drv);
                                // The host PageZero takes HostSyncMask, which was set from this
                                // row's BitMask before confirming.
                                NotesMain.PageZero.TagSyncStat = NotesMain.HostSyncMask;
                                NotesMain.UpdateHostSyncTime(0);
                            }

                            // The lock taken by GetLock is released whether or not the copy ran.
                            NotesMain.DeleteLockFile();
                            NotesMain.CloseDeviceManager();

                            NotesMain.DevPageZero = null;
                            NotesMain.HostSyncMask = 0;
                            NotesMain.DevSyncMask = 0;

                            if (IsHandleCreated)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                    {
                                        toolStripProgressBar1.Visible = false;
                                        toolStripStatusLabel1.Text = "";
                                        NotesMain.InitializeDB();
                                        UpdateDeviceList();
                                    }));
                            }
                        }
                        else
                        {
                            // As in SyncNow, the lock and the manager are released also when
                            // OpenDeviceManager fails.
                            NotesMain.DeleteLockFile();
                            NotesMain.CloseDeviceManager();
                        }

                        SyncInProgress = false;
                    });
                    copyfromdevthr.Start();
                }
            }
        }

        /// <summary>
        /// Picks the row an action applies to. With one row, it is that row whatever the selection.
        /// With several rows, it is the selected row, or, if nothing is selected, the only row
        /// showing the connected icon. For example, icons 0,1,0 with no selection give row 1, and
        /// icons 1,1,0 give null. An empty list returns null.
        /// </summary>
        private ListViewItem GetSelectedItem()
        {
            ListView.SelectedListViewItemCollection hitems;
            ListViewItem item = null;

            if (1 == listView1.Items.Count)
            {
                item = listView1.Items[0];
            }
            else if (1 < listView1.Items.Count)
            {
                hitems = listView1.SelectedItems;
                if (0 == hitems.Count)
                {
                    int first = 0;
                    int count = 0;
                    for (int i = 0; i < listView1.Items.Count; i++)
                    {
                        if (1 == listView1.Items[i].ImageIndex)
                        {
                            count++;
                            first = i;
                        }
                    }
                    if (1 == count)
                    {
                        item = listView1.Items[first];
                    }
                }
                else if (0 < hitems.Count)
                {
                    item = hitems[0];
                }
            }

            return item;
        }

        private void DeviceManageList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SyncInProgress)
            {
                // Cancels every close while a worker runs, including a close from the title bar,
                // because the worker still calls Invoke on this form.
                e.Cancel = true;
            }
        }

        private void optionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Enabled states are set each time the menu opens rather than when the flag changes,
            // so they are current whenever the user can click an item.
            syncNowToolStripMenuItem.Enabled = !SyncInProgress;
            fullSyncToDeviceToolStripMenuItem.Enabled = !SyncInProgress;
            fullSyncFromDeviceToolStripMenuItem.Enabled = !SyncInProgress;
            showDBStatusToolStripMenuItem.Enabled = !SyncInProgress;
            refreshToolStripMenuItem.Enabled = !SyncInProgress;
            addDeviceToolStripMenuItem.Enabled = !SyncInProgress;
            deleteDeviceToolStripMenuItem.Enabled = !SyncInProgress;
            closeToolStripMenuItem.Enabled = !SyncInProgress;       
        }

        private void DeviceManageList_Shown(object sender, EventArgs e)
        {
            // The automatic sync starts on Shown, when the form's handle exists, so the worker's
            // Invoke calls can reach the form.
            if (0 <= SyncIndex)
            {
                SyncNow(SyncIndex);
            }
        }
    }
}
