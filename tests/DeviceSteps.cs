using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CONAStandIn;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    /// <summary>
    /// A device of the stand-in for a test, and the jobs of the device manager's menu on it.
    /// </summary>
    public static class DeviceSteps
    {
        public const string Serial = "S20911120615";

        /// <summary>
        /// Makes the device folder (with the folders a device has of its own) under the test's root.
        /// </summary>
        public static string MakeDevice(TestDB db, string serial = Serial)
        {
            string devices = Path.Combine(db.Root, "devices");
            Environment.SetEnvironmentVariable("CONA_DEVICES", devices);
            string device = Path.Combine(devices, serial);
            Directory.CreateDirectory(Path.Combine(device, "C", "Data", "Others"));
            Directory.CreateDirectory(Path.Combine(device, "E", "Others"));
            return device;
        }

        public static string DeviceDB(string device)
        {
            return Path.Combine(device, "C", "Data", "Others", "selviZa", "MainDB");
        }

        /// <summary>
        /// Registers the connected device with drive C:, as Add device and Show DB status do.
        /// </summary>
        public static void Register(TestDB db, string serial = Serial)
        {
            Assert.True(db.Main.RegistDevice(serial, serial, -1));
            db.Main.PageZero.SetSyncDrv(db.Main.CheckRegist(serial), 0);
            db.Main.WritePageZero();
        }

        /// <summary>
        /// The device's own app rebuilds its index after a copy or a sync.
        /// </summary>
        public static void Rebuild(string device)
        {
            DeviceApp.Main(new[] { device });
        }

        public static void CopyToDevice(TestDB db)
        {
            RunJob(db, "fullSyncToDeviceToolStripMenuItem", true);
        }

        public static void CopyFromDevice(TestDB db)
        {
            RunJob(db, "fullSyncFromDeviceToolStripMenuItem", true);
        }

        /// <summary>
        /// Sync now; hands back what the first pass found. With write false the statistics
        /// dialog's Stop ends the sync before its second pass.
        /// </summary>
        public static SyncStatics Sync(TestDB db, bool write = true)
        {
            return RunJob(db, "syncNowToolStripMenuItem", write);
        }

        /// <summary>
        /// Runs a job of the device manager's menu on the one registered device as the user does:
        /// every message box is answered OK, and the statistics dialog, shown from the worker, is
        /// read and answered Sync or Stop. Returns when the worker is done.
        /// </summary>
        static SyncStatics RunJob(TestDB db, string item, bool write)
        {
            // the folders are settings that every TestDB shares; the worker reads this DB again
            db.UseFolders();
            SyncStatics stat = new SyncStatics();
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dlg in Application.OpenForms.Cast<Form>().ToArray())
                {
                    selviZaSyncStatics statics = dlg as selviZaSyncStatics;
                    if (!dlg.IsHandleCreated || !dlg.Visible || (null == statics && "MessageBoxForm" != dlg.GetType().Name)
                        || !answered.Add(dlg))
                    {
                        continue;
                    }
                    if (null != statics)
                    {
                        stat = statics.DevSyncStats;
                        Button button = (Button)statics.Controls.Find(write ? "buttonSync" : "buttonStop", true)[0];
                        statics.BeginInvoke((MethodInvoker)(() => button.PerformClick()));
                    }
                    else
                    {
                        dlg.BeginInvoke((MethodInvoker)(() => dlg.DialogResult = DialogResult.OK));
                    }
                }
            };
            timer.Start();
            DeviceManageList list = new DeviceManageList(db.Main);
            list.Show();
            ((ToolStripMenuItem)list.MainMenuStrip.Items["optionToolStripMenuItem"]).DropDownItems[item].PerformClick();
            // FormClosing refuses while the worker runs
            while (!list.IsDisposed)
            {
                list.Close();
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            timer.Stop();
            return stat;
        }
    }
}
