using System;
using System.IO;
using CONAStandIn;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    /// <summary>
    /// A device of the stand-in for a test, and the steps of DeviceManageList's workers, driven
    /// without the window so that no dialog is shown.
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

        public static void CopyToDevice(TestDB db, int indx = 0)
        {
            selviZaMain m = db.Main;
            string ser = m.PageZero.SyncInfo[indx].DeviceSerial;
            int drv = m.PageZero.SyncInfo[indx].Drive;
            m.HostSyncMask = m.PageZero.SyncInfo[indx].BitMask;
            Assert.True(m.ReadLockFile(ser, drv));
            Assert.True(m.OpenDeviceManager());
            Assert.True(m.PrepDBCopyToDev(ser, drv));
            int total = 0;
            while (m.DBCopyToDev(ser, drv, ref total))
            {
            }
            m.DevPageZero.TagSyncStat = m.DevSyncMask;
            m.PageZero.TagSyncStat |= m.HostSyncMask;
            m.DevWritePageZero(ser, drv);
            m.DevPageZero = null;
            m.HostSyncMask = 0;
            m.DevSyncMask = 0;
            m.DeleteLockFile();
            m.CloseDeviceManager();
            m.UpdateHostSyncTime(indx);
            db.InitializeDB();
        }

        public static void CopyFromDevice(TestDB db, int indx = 0)
        {
            selviZaMain m = db.Main;
            string ser = m.PageZero.SyncInfo[indx].DeviceSerial;
            string name = m.PageZero.SyncInfo[indx].DeviceName;
            int drv = m.PageZero.SyncInfo[indx].Drive;
            m.HostSyncMask = m.PageZero.SyncInfo[indx].BitMask;
            m.DevPageZero = m.GetDevicePageZero(ser, drv);
            Assert.False(m.DevPageZero.RebuildRequest);
            Assert.True(m.RegistHost());
            Assert.True(m.GetLock(ser, drv));
            Assert.True(m.OpenDeviceManager());
            Assert.True(m.PrepDBCopyFromDev(ser, drv, m.DevPageZero.MaxFileNumber));
            int total = 0;
            while (m.DBCopyFromDev(ser, drv, ref total))
            {
            }
            m.DevWritePageZero(ser, drv);
            m.DeleteLockFile();
            m.CloseDeviceManager();
            m.PageZero.ParsePageZero(m.DevPageZero.GetPageZero());
            m.PageZero.SyncInfo.Clear();
            m.RegistDevice(name, ser, drv);
            m.PageZero.TagSyncStat = m.HostSyncMask;
            m.UpdateHostSyncTime(0);
            m.DevPageZero = null;
            m.HostSyncMask = 0;
            m.DevSyncMask = 0;
            db.InitializeDB();
        }

        /// <summary>
        /// The first sync pass, which counts what the second would do; it keeps the lock and the
        /// device manager open for SyncWrite.
        /// </summary>
        public static SyncStatics SyncCount(TestDB db, int indx = 0)
        {
            selviZaMain m = db.Main;
            Assert.True(m.GetLock(m.PageZero.SyncInfo[indx].DeviceSerial, m.PageZero.SyncInfo[indx].Drive));
            m.MaxFileNumber = m.GetMaxFileNumber();
            Assert.True(m.OpenDeviceManager());
            Assert.True(m.PrepDBSyncDev(indx));
            m.TagSyncDev(0, indx);
            for (int ret = 0; m.DBSyncDev(0, indx, ret); ret++)
            {
            }
            return m.DevSyncStatics;
        }

        /// <summary>
        /// The second pass after SyncCount (only when it found no conflict, whose dialog would
        /// show), then the end of the sync.
        /// </summary>
        public static void SyncWrite(TestDB db, int indx = 0)
        {
            selviZaMain m = db.Main;
            m.TagSyncDev(1, indx);
            for (int ret = 0; m.DBSyncDev(1, indx, ret); ret++)
            {
            }
            Assert.Equal(0, m.PostDBSync(1));
            m.DevPageZero.TagSyncStat = m.DevSyncMask;
            m.PageZero.TagSyncStat |= m.HostSyncMask;
            m.DevWritePageZero(m.PageZero.SyncInfo[indx].DeviceSerial, m.PageZero.SyncInfo[indx].Drive);
            m.DevPageZero = null;
            m.HostSyncMask = 0;
            m.DevSyncMask = 0;
            m.UpdateHostSyncTime(indx);
            SyncStop(db);
            db.InitializeDB();
        }

        /// <summary>
        /// Ends a sync that stops after its first pass.
        /// </summary>
        public static void SyncStop(TestDB db)
        {
            db.Main.DeleteLockFile();
            db.Main.CloseDeviceManager();
        }
    }
}
