/*
 * Round-trips a selviZaPageZero through GetPageZero and ParsePageZero. Each test parses an empty
 * string to get defaults, sets fields, serialises them and parses the text into a second instance.
 * It then checks what survives. Host mode and DeviceMode differ in which sync entries they read
 * back.
 */
using System;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    public class PageZeroTests
    {
        /// <summary>
        /// The local is filled field by field without new, so SyncInformation is a struct and every
        /// field must be set here. LastSync and BitMask are fixed, so Assert.Equal can compare two
        /// results by value.
        /// </summary>
        static SyncInformation Info(string name, string ser, int drv, string dir)
        {
            SyncInformation info;
            info.DeviceName = name;
            info.DeviceSerial = ser;
            info.Drive = drv;
            info.DBDir = dir;
            info.LastSync = 1432983988;
            info.BitMask = 2;
            return info;
        }

        [Fact]
        public void HostPageZeroKeepsTagsFilterSortAndDevices()
        {
            selviZaPageZero pz = new selviZaPageZero();
            // Parsing an empty page gives the defaults. FileHigh is never set in this test, yet
            // the round trip expects 65535 for it.
            pz.ParsePageZero("");
            pz.TagsArray.AddRange(new[] { "home", "work" });
            pz.TagNumbers.AddRange(new[] { 1, 0 });
            pz.TagSyncStat = 3;
            pz.Filter.Tags = 2;
            pz.Filter.Title = "milk";
            pz.Filter.FileLow = 4;
            pz.SortOption.SortKey = 3;
            pz.SortOption.SortOrder = 1;
            pz.SyncInfo.Add(Info("Phone", "S123", 1, ""));
            // With the request off, the parsed copy must report no rebuild.
            pz.SetRebuildRequest = false;

            selviZaPageZero back = new selviZaPageZero();
            back.ParsePageZero(pz.GetPageZero());

            Assert.Equal(new[] { "home", "work" }, back.TagsArray);
            Assert.Equal(new[] { 1, 0 }, back.TagNumbers);
            Assert.Equal(3, back.TagSyncStat);
            Assert.Equal(2, back.Filter.Tags);
            Assert.Equal("milk", back.Filter.Title);
            Assert.Equal(4, back.Filter.FileLow);
            Assert.Equal(65535, back.Filter.FileHigh);
            Assert.Equal(3, back.SortOption.SortKey);
            Assert.Equal(1, back.SortOption.SortOrder);
            Assert.Equal(Info("Phone", "S123", 1, ""), Assert.Single(back.SyncInfo));
            Assert.False(back.RebuildRequest);
            // A fresh parse alone leaves the copy unmodified.
            Assert.False(back.Modified());
        }

        [Fact]
        public void TagIdOutOfRangeGivesItsNameAFreeNumber()
        {
            selviZaPageZero pz = new selviZaPageZero();
            pz.ParsePageZero("");
            // The second tag has an empty name, and "home" claims 7, outside the three slots.
            pz.TagsArray.AddRange(new[] { "home", "", "work" });
            pz.TagNumbers.AddRange(new[] { 7, 2, 1 });

            selviZaPageZero back = new selviZaPageZero();
            back.ParsePageZero(pz.GetPageZero());

            // Traced: the unnamed tag gets 0, "home" takes 2 (the number the unnamed tag held),
            // and "work" keeps 1.
            Assert.Equal(new[] { 2, 0, 1 }, back.TagNumbers);
            // Serialising again still carries the surviving name.
            Assert.Contains("<NAME>work", back.GetPageZero());
        }

        [Fact]
        public void DevicePageZeroKeepsTheHostsWithTheirDBFolderAndTheRebuildRequest()
        {
            selviZaPageZero pz = new selviZaPageZero();
            // DeviceMode must be set before parsing, because it decides which entries are read.
            pz.DeviceMode = true;
            pz.ParsePageZero("");
            // A host entry has no serial, drive -1 and a folder with mixed separators, which must
            // come back verbatim.
            pz.SyncInfo.Add(Info("PC1", "", -1, @"/home/me/notes\"));
            // A nonzero DevSyncMask reads back as a pending rebuild request.
            pz.DevSyncMask = 2;

            selviZaPageZero back = new selviZaPageZero();
            back.DeviceMode = true;
            back.ParsePageZero(pz.GetPageZero());

            Assert.Equal(Info("PC1", "", -1, @"/home/me/notes\"), Assert.Single(back.SyncInfo));
            Assert.True(back.RebuildRequest);

            // the host reads no device entries out of a device page zero
            selviZaPageZero host = new selviZaPageZero();
            // Not setting DeviceMode parses as the host.
            host.ParsePageZero(pz.GetPageZero());
            Assert.Empty(host.SyncInfo);
        }
    }
}
