/*
 * Tests of the device manager against device folders that DeviceSteps creates under a test's root.
 * They cover registration in PageZero.SyncInfo, finding connected devices, file calls on device
 * paths, copying to and from a device, and two-way sync. TwoHosts builds the shared starting
 * point: host A copies three notes and a tag to the device, host B copies them back, and the
 * device's app rebuilds after each job. Sync tests read the SyncStatics counters of the first pass
 * to see what each side was asked to take. Each GetDeviceList call is paired with
 * CloseDeviceManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using selviZa;
using Xunit;
using static selviZa.Tests.DeviceSteps;

namespace selviZa.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Reads the device's ptsne00000.db as UTF-16 text so that tests can search it for elements
        /// such as &lt;NUMNOTES&gt;.
        /// </summary>
        static string PageZeroOf(string device)
        {
            return Encoding.Unicode.GetString(File.ReadAllBytes(Path.Combine(DeviceDB(device), "ptsne00000.db")));
        }

        /// <summary>
        /// Host A with three notes and a tag copies to the device; host B copies from it; the
        /// device's app rebuilds after each.
        /// </summary>
        static void TwoHosts(TestDB a, TestDB b, out string device)
        {
            // MakeDevice sets CONA_DEVICES for the whole process, so host B sees the same device
            // folder as host A.
            device = MakeDevice(a);
            a.Main.AddTagName("home");
            // The fourth argument is the tag bits, so "one" carries bit 1, the "home" tag added
            // just before.
            a.Save(0, "one", 0, 1);
            a.Save(0, "two");
            a.Save(0, "three");
            // Register also selects drive C: for the device, which the copy needs.
            Register(a);
            CopyToDevice(a);
            Rebuild(device);
            // B registers the same serial and copies from the device, taking A's notes and tag.
            Register(b);
            CopyFromDevice(b);
            Rebuild(device);
            // A reloads its database from its folder before the tests change it further.
            a.InitializeDB();
            System.Threading.Thread.Sleep(1100);    // later saves get later timestamps
        }

        [Fact]
        public void RegisteredDeviceShowsAsConnected()
        {
            using (TestDB db = new TestDB())
            {
                string device = MakeDevice(db);
                Register(db);
                // The device counts as connected while its folder exists. CloseDeviceManager is
                // called so the next GetDeviceList builds a fresh list after the folder is
                // deleted.
                Assert.True(db.Main.GetDeviceList().CheckDeviceSerial(Serial));
                db.Main.CloseDeviceManager();

                Directory.Delete(device, true);
                Assert.False(db.Main.GetDeviceList().CheckDeviceSerial(Serial));
                db.Main.CloseDeviceManager();
            }
        }

        [Fact]
        public void AddDeviceListsTheConnectedOnesAndRegistersTheChosenOne()
        {
            using (TestDB db = new TestDB())
            {
                MakeDevice(db);
                MakeDevice(db, "S2");
                DeviceList dlg = new DeviceList(db.Main);
                // The serials are sorted before comparing because the dialog's order is not fixed.
                Assert.Equal(new[] { "S2", Serial }, dlg.listView1.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(s => s));

                Assert.True(db.Main.RegistDevice("Phone", Serial, -1));
                // Registering a serial that is already registered is refused.
                Assert.False(db.Main.RegistDevice("Phone", Serial, -1));
                db.Main.WritePageZero();
                // Start reloads from disk, so the single entry shows that WritePageZero kept the
                // registration. The first device gets bit mask 1 and keeps the drive -1 it was
                // given.
                db.Start();
                SyncInformation info = Assert.Single(db.Main.PageZero.SyncInfo);
                Assert.Equal("Phone", info.DeviceName);
                Assert.Equal(1, info.BitMask);
                Assert.Equal(-1, info.Drive);
            }
        }

        [Fact]
        public void RemovedDeviceLeavesTheRegistry()
        {
            using (TestDB db = new TestDB())
            {
                db.Main.RegistDevice("A", "S1", -1);
                db.Main.RegistDevice("B", "S2", -1);
                // Removing an unknown serial returns false and leaves both entries in place.
                Assert.False(db.Main.RemoveDevice("S3"));
                Assert.True(db.Main.RemoveDevice("S1"));
                Assert.Equal("S2", Assert.Single(db.Main.PageZero.SyncInfo).DeviceSerial);
            }
        }

        [Fact]
        public void DeviceDBShowsEachDriveAndTheDriveIsChosen()
        {
            using (TestDB db = new TestDB())
            {
                MakeDevice(db);
                db.Save(0, "one");
                db.Main.RegistDevice(Serial, Serial, -1);
                DeviceDB dlg = new DeviceDB(db.Main);
                dlg.DevSer = Serial;
                dlg.UpdateDBList();
                // Row 0 shows "No database" while no drive has been chosen and nothing has been
                // copied.
                Assert.Equal("No database", dlg.listView1.Items[0].SubItems[1].Text);

                // SetSyncDrv(0, 0) chooses drive 0 for the first registered device. After the
                // copy, row 0 shows "C:" and "1", while row 1 still has no database.
                db.Main.PageZero.SetSyncDrv(0, 0);
                Assert.Equal(0, db.Main.PageZero.SyncInfo[0].Drive);
                CopyToDevice(db);
                dlg.UpdateDBList();
                Assert.Equal(new[] { "C:", "1" }, dlg.listView1.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(2).Select(s => s.Text));
                Assert.Equal("No database", dlg.listView1.Items[1].SubItems[1].Text);
            }
        }

        [Fact]
        public void CopyToDeviceWritesTheNotesThePageZeroAndReleasesTheLock()
        {
            using (TestDB db = new TestDB())
            {
                string device = MakeDevice(db);
                db.Save(0, "one");
                db.Save(0, "two");
                db.Save(0, new string('x', 32767));     // past the 16-bit record count
                db.Save(0, "four");
                Register(db);
                CopyToDevice(db);

                // No lock file is left in the device's database folder once the copy ends.
                Assert.False(File.Exists(Path.Combine(DeviceDB(device), "selviZa.lk")));
                string page = PageZeroOf(device);
                // The device page zero records this host, the host database folder as sync drive,
                // REBUILD 1 and the note count of 4.
                Assert.Contains("<HOSTNAME>" + SystemInformation.ComputerName + "</HOSTNAME>", page);
                Assert.Contains("<SYNCDRIVE>" + db.Main.FileManager.DBDir + "</SYNCDRIVE>", page);
                Assert.Contains("<REBUILD>1</REBUILD>", page);
                Assert.Contains("<NUMNOTES>4</NUMNOTES>", page);

                mirolixDeviceManager man = db.Main.GetDeviceList();
                // SetFileManager is called before GetNote, which then reads notes 2 and 4 from the
                // device path for drive 0.
                man.SetFileManager(db.Main.FileManager);
                selviZaNote note = null;
                // The note is passed by ref, starting as null, and GetNote fills it.
                man.GetNote(2, ref note, Serial, db.Main.GetDevDBPath(0));
                Assert.Equal("two", note.Text);
                man.GetNote(4, ref note, Serial, db.Main.GetDevDBPath(0));
                Assert.Equal("four", note.Text);
                db.Main.CloseDeviceManager();
                // After the copy, the first note's SyncStatus is 1 and the device's LastSync is
                // set.
                Assert.Equal(1, db.Main.Indexes[0].SyncStatus);
                Assert.True(0 < db.Main.PageZero.SyncInfo[0].LastSync);
            }
        }

        [Fact]
        public void CopyFromDeviceReplacesTheDatabaseOfASecondHost()
        {
            using (TestDB a = new TestDB())
            using (TestDB b = new TestDB())
            {
                string device;
                TwoHosts(a, b, out device);
                // B's own note is dropped by the second copy from the device, and B takes the tags
                // and sync entry from it.
                b.Save(0, "not kept");
                CopyFromDevice(b);
                Assert.Equal(new[] { "one", "two", "three" }, b.Titles());
                Assert.Equal(new[] { "home" }, b.Main.PageZero.TagsArray);
                Assert.Equal(Serial, Assert.Single(b.Main.PageZero.SyncInfo).DeviceSerial);
                // Splitting on the tag gives one more piece than there are occurrences: 3 pieces
                // mean 2 hosts.
                Assert.Equal(2, PageZeroOf(device).Split(new[] { "<HOSTNAME>" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void SyncMergesNotesAndTagsBothWays()
        {
            using (TestDB a = new TestDB())
            using (TestDB b = new TestDB())
            {
                string device;
                TwoHosts(a, b, out device);
                b.Save(2, "two on B");
                b.Save(0, "four on B");
                b.Form.DeleteNotes(new System.Collections.Generic.List<int> { 3 });
                b.Main.PageZero.TagsArray[0] = "house";
                // Setting TagSyncStat to 0 marks the tags as changed, which shows up as TagDev 1.
                // WritePageZero stores this because the sync worker reads the database again.
                b.Main.PageZero.TagSyncStat = 0;
                b.Main.WritePageZero();

                SyncStatics stat = Sync(b);
                // B's first pass sends one changed, one added and one deleted note plus the tag
                // change, with no conflict.
                Assert.Equal(new[] { 1, 1, 1, 1, 0 }, new[] { stat.DevMod, stat.DevAdd, stat.DevDel, stat.TagDev, stat.Conflict });
                // The sync leaves rebuild.idx and REBUILD 2 for the device's app, which Rebuild
                // then runs.
                Assert.True(File.Exists(Path.Combine(DeviceDB(device), "rebuild.idx")));
                Assert.Contains("<REBUILD>2</REBUILD>", PageZeroOf(device));
                Rebuild(device);

                a.Save(1, "one on A");
                a.InitializeDB();
                // A sends its change to note 1 and takes B's three note changes and the tag, so
                // the tag at bit 1 now reads "house".
                stat = Sync(a);
                Assert.Equal(new[] { 1, 1, 1, 1, 1, 0 }, new[] { stat.DevMod, stat.HostMod, stat.HostAdd, stat.HostDel, stat.TagHost, stat.Conflict });
                Assert.Equal(new[] { "one on A", "two on B", "four on B" }, a.Titles());
                Assert.Equal("house", a.Main.ListTags(1));
                Rebuild(device);

                b.InitializeDB();
                // B then syncs again and ends with the same titles as A.
                Sync(b);
                Assert.Equal(new[] { "one on A", "two on B", "four on B" }, b.Titles());
            }
        }

        [Fact]
        public void SyncFromTheMainWindowFindsTheOneConnectedRegisteredDevice()
        {
            using (TestDB db = new TestDB())
            {
                MakeDevice(db);
                // A registered device that is not connected gives -1.
                db.Main.RegistDevice("Old", "S0", -1);
                db.Main.GetDeviceList();
                Assert.Equal(-1, db.Main.FindSyncDevice());
                db.Main.CloseDeviceManager();

                // Registering the connected device gives 1, its place in the registrations.
                db.Main.RegistDevice(Serial, Serial, 0);
                db.Main.GetDeviceList();
                Assert.Equal(1, db.Main.FindSyncDevice());
                db.Main.CloseDeviceManager();

                // With two registered devices connected, the result is -2.
                MakeDevice(db, "S0");
                db.Main.GetDeviceList();
                Assert.Equal(-2, db.Main.FindSyncDevice());
                db.Main.CloseDeviceManager();
            }
        }

        [Fact]
        public void DeviceManagerFileCallsWorkOnTheDevice()
        {
            using (TestDB db = new TestDB())
            {
                string device = MakeDevice(db);
                // The device path \\C:\Data\Others\MainDB\ maps to folder C under the device, as
                // the reads below show.
                Directory.CreateDirectory(Path.Combine(device, "C", "Data", "Others", "MainDB"));
                string pcfile = Path.Combine(db.Root, "note.txt");
                File.WriteAllText(pcfile, "hello");
                mirolixDeviceManager man = db.Main.GetDeviceList();

                man.CopyFileToDevice(Serial, pcfile, @"\\C:\Data\Others\MainDB\");
                Assert.Equal("hello", File.ReadAllText(Path.Combine(device, "C", "Data", "Others", "MainDB", "note.txt")));
                string back = Path.Combine(db.Root, "back.txt");
                man.CopyFileFromDevice(Serial, @"\\C:\Data\Others\MainDB\note.txt", back);
                Assert.Equal("hello", File.ReadAllText(back));
                // CheckDB with an empty argument is true while the device's MainDB folder exists.
                Assert.True(man.CheckDB(Serial, ""));

                man.DeleteFile(Serial, @"\\C:\Data\Others\MainDB\", "note.txt");
                // Deleting the same file a second time throws.
                Assert.ThrowsAny<SystemException>(() => man.DeleteFile(Serial, @"\\C:\Data\Others\MainDB\", "note.txt"));

                Assert.True(man.RenameFolder(Serial, @"\\C:\Data\Others\", "MainDB", "OldDB"));
                // The second rename fails because MainDB no longer exists.
                Assert.False(man.RenameFolder(Serial, @"\\C:\Data\Others\", "MainDB", "OldDB"));
                // With MainDB renamed, both CheckDB and WriteFile into that folder throw.
                Assert.ThrowsAny<SystemException>(() => man.CheckDB(Serial, ""));
                Assert.ThrowsAny<SystemException>(() => man.WriteFile(Serial, @"\\C:\Data\Others\MainDB\", "note.txt", new byte[] { 1 }));
                db.Main.CloseDeviceManager();
            }
        }

        [Fact]
        public void SyncDecidesNotesAndTagsBySideTimeAndSyncBits()
        {
            using (TestDB a = new TestDB())
            using (TestDB b = new TestDB())
            {
                string device;
                TwoHosts(a, b, out device);

                // same time: a save that keeps the timestamp clears the host's sync bit
                selviZaNote nt = new selviZaNote();
                // The same text and file number with colour 3 and tag 1, saved with false.
                nt.FileNumber = 1;
                nt.Text = "one";
                nt.Color = 3;
                nt.Tag = 1;
                b.Main.SaveNote(nt, false);
                // B sends the change to the device: DevMod 1.
                SyncStatics stat = Sync(b);
                Assert.Equal(1, stat.DevMod);
                Rebuild(device);

                // the same at A: the device has B's bit only, so A takes it
                a.InitializeDB();
                stat = Sync(a);
                // A takes the note and changes nothing on the device, ending with colour 3.
                Assert.Equal(new[] { 0, 1 }, new[] { stat.DevMod, stat.HostMod });
                Assert.Equal(3, a.Main.Indexes[0].Color);
                Rebuild(device);

                // both changed since their last sync: a conflict
                a.Save(2, "two on A");
                // A changes note 2 and the tag and syncs them to the device.
                a.Main.PageZero.TagsArray[0] = "x";
                a.Main.PageZero.TagSyncStat = 0;
                Sync(a);
                Rebuild(device);
                b.InitializeDB();
                // The wait gives B's saves later timestamps than A's.
                System.Threading.Thread.Sleep(1100);
                b.Save(2, "two on B");
                b.Main.PageZero.TagsArray[0] = "y";
                b.Main.PageZero.TagSyncStat = 0;
                // With write false the sync stops after the first pass. That pass reports a note
                // conflict and a tag conflict, and nothing is moved either way.
                stat = Sync(b, false);
                Assert.Equal(new[] { 1, 0, 0 }, new[] { stat.Conflict, stat.DevMod, stat.HostMod });
                Assert.Equal(new[] { 1, 0, 0 }, new[] { stat.TagConflict, stat.TagDev, stat.TagHost });
            }
        }

        [Fact]
        public void RegistDeviceTakesEightDevicesEachWithItsOwnBit()
        {
            using (TestDB db = new TestDB())
            {
                // Each of the eight devices takes one bit, and the ninth is refused. The OR of the
                // masks is 1|2|4|…|128 = 255.
                for (int i = 0; i < 8; i++)
                {
                    Assert.True(db.Main.RegistDevice("D" + i, "S" + i, -1));
                }
                Assert.False(db.Main.RegistDevice("D8", "S8", -1));
                Assert.Equal(255, db.Main.PageZero.SyncInfo.Aggregate(0, (bits, info) => bits | info.BitMask));

                // S3, the fourth device, held bit 1 << 3 = 8. Removing it frees that bit, which
                // the next registration takes.
                db.Main.RemoveDevice("S3");
                Assert.True(db.Main.RegistDevice("D8", "S8", -1));
                Assert.Equal(8, db.Main.PageZero.SyncInfo.Last().BitMask);
            }
        }

        [Fact]
        public void RegistHostReusesTheEntryOfThisHostAndDBFolder()
        {
            using (TestDB db = new TestDB())
            {
                MakeDevice(db);
                Register(db);
                CopyToDevice(db);
                // Reads the device page zero for drive 0 and changes the time of its first sync
                // entry before registering the host.
                db.Main.DevPageZero = db.Main.GetDevicePageZero(Serial, 0);
                db.Main.DevPageZero.SetSyncTime(0, 5);

                // With the same host and database folder, RegistHost reuses the single entry,
                // keeps mask 1 and sets LastSync to SyncTime.
                Assert.True(db.Main.RegistHost());
                SyncInformation info = Assert.Single(db.Main.DevPageZero.SyncInfo);
                Assert.Equal(1, db.Main.DevSyncMask);
                Assert.Equal(db.Main.SyncTime, info.LastSync);

                // A different DBDir counts as another host entry, which gets the next bit, 2.
                db.Main.FileManager.DBDir = "/other/db\\";
                Assert.True(db.Main.RegistHost());
                Assert.Equal(2, db.Main.DevPageZero.SyncInfo.Count);
                Assert.Equal(2, db.Main.DevSyncMask);
            }
        }
    }
}
