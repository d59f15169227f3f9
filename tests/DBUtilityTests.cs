/*
 * Tests of the database utilities: the status of the main and saved databases, backup, checking a
 * backup, restore, deleting the main database and getting the saved one back. The helpers build a
 * TestDB holding three notes, read the status, take a backup that reports its file name, and make
 * a damaged copy of a backup. Restoring a backup keeps the replaced database as the saved one in
 * slot 1, and a restore that fails leaves no saved database. Each test disposes its TestDB through
 * using.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    public class DBUtilityTests
    {
        /// <summary>
        /// Fills a new two-element array through SetDBUtilItems. The assertions read element 0 as
        /// the main database and element 1 as the saved one.
        /// </summary>
        static DBStatus[] Status(TestDB db)
        {
            DBStatus[] dbstat = new DBStatus[2];
            db.Main.SetDBUtilItems(ref dbstat);
            return dbstat;
        }

        /// <summary>
        /// Save with file number 0 adds a note, so these get numbers 1, 2 and 3 in order.
        /// UpdateListItems refreshes the list view so that Titles sees them.
        /// </summary>
        static TestDB ThreeNotes()
        {
            TestDB db = new TestDB();
            db.Save(0, "one");
            db.Save(0, "two");
            db.Save(0, "three");
            db.Form.UpdateListItems();
            return db;
        }

        static string Backup(TestDB db)
        {
            string backupfn;
            // BackupDB returns the backup's path through its out parameter.
            db.Main.FileManager.BackupDB(out backupfn);
            return backupfn;
        }

        // a backup whose first note has a wrong file number
        static string Damaged(string backupfn)
        {
            byte[] b = File.ReadAllBytes(backupfn);
            int pagezero = b[6] + 256 * b[7];
            // XOR with 0x40 flips a single bit and keeps the file length unchanged.
            b[8 + pagezero + 2] ^= 0x40;
            // The damaged copy gets a name ending in "x.bk" beside the backup, so the good backup
            // stays usable.
            string damaged = backupfn.Replace(".bk", "x.bk");
            File.WriteAllBytes(damaged, b);
            return damaged;
        }

        [Fact]
        public void StatusShowsTheMainAndTheSavedDatabase()
        {
            using (TestDB db = ThreeNotes())
            {
                DBStatus[] stat = Status(db);
                Assert.Equal(3, stat[0].NumberOfEntries);
                Assert.Equal(db.Main.PageZero.DBTimestamp, stat[0].DBTimestamp);
                Assert.True(0 < stat[0].DBTimestamp);
                // Before any restore there is no saved database, and its status shows zero
                // entries.
                Assert.Equal(0, stat[1].NumberOfEntries);
                Assert.False(db.Main.FileManager.CheckDBExists(1));

                string backupfn = Backup(db);
                db.Save(0, "four");
                // The restore brings back the three-note backup and keeps the four-note database
                // as the saved one, which is why stat[1] counts 4.
                db.Main.FileManager.RestoreDB(backupfn);
                stat = Status(db);
                Assert.Equal(3, stat[0].NumberOfEntries);
                Assert.Equal(4, stat[1].NumberOfEntries);
                Assert.Equal(db.Main.PageZero.DBTimestamp, stat[1].DBTimestamp);
                // the saved database read for the status leaves the notes of the main one
                Assert.Equal("three", db.Main.GetText(3));
            }
        }

        [Fact]
        public void BackupWritesAVerifiedFileInTheBackupFolder()
        {
            using (TestDB db = ThreeNotes())
            {
                // The backup must still be produced with this large note in the database.
                db.Save(0, new string('x', 32767));     // past the 16-bit record count
                Assert.True(db.Main.FileManager.CheckBackupDir());
                string backupfn = Backup(db);
                // Backslashes become slashes before GetDirectoryName, and both sides pass through
                // GetFullPath, so the comparison does not depend on separator style.
                Assert.Equal(Path.GetFullPath(db.BackupDir), Path.GetFullPath(Path.GetDirectoryName(backupfn.Replace('\\', '/'))));
                // The name is MainDB followed by exactly ten digits and ".bk".
                Assert.Matches(@"MainDB\d{10}\.bk$", backupfn);
                Assert.True(File.Exists(backupfn));

                Directory.Delete(db.BackupDir, true);
                Assert.False(db.Main.FileManager.CheckBackupDir());
            }
        }

        [Fact]
        public void TestingABackupChecksItWithoutTouchingTheMainDatabase()
        {
            using (TestDB db = ThreeNotes())
            {
                string backupfn = Backup(db);
                db.Save(2, "two changed");
                // Passing false checks the backup only: the main database keeps "two changed" and
                // the untouched "one".
                db.Main.FileManager.RestoreDB(false, backupfn);
                Assert.Equal("two changed", db.Main.GetText(2));
                Assert.Equal("one", db.Main.GetText(1));

                // The flipped bit makes the check throw an exception derived from SystemException.
                Assert.ThrowsAny<SystemException>(() => db.Main.FileManager.RestoreDB(false, Damaged(backupfn)));
            }
        }

        [Fact]
        public void RestoreBringsTheBackupBackAndSavesTheOldDatabase()
        {
            using (TestDB db = ThreeNotes())
            {
                string backupfn = Backup(db);
                // DeleteNotes takes file numbers, so this removes "two".
                db.Form.DeleteNotes(new System.Collections.Generic.List<int> { 2 });
                Assert.Equal(new[] { "one", "three" }, db.Titles());

                db.Main.FileManager.RestoreDB(backupfn);
                Assert.Equal(new[] { "one", "two", "three" }, db.Titles());
                Assert.True(db.Main.FileManager.CheckDBExists(1));
                // Start reopens from disk, which shows that the restored notes were written and
                // not just held in memory.
                db.Start();
                Assert.Equal(new[] { "one", "two", "three" }, db.Titles());
            }
        }

        [Fact]
        public void AFailedRestoreLeavesTheMainDatabaseAsItWas()
        {
            using (TestDB db = ThreeNotes())
            {
                string damaged = Damaged(Backup(db));
                db.Save(0, "four");
                // The damaged backup was taken before "four" was saved, so the four-note list
                // proves the main database was left as it was.
                Assert.ThrowsAny<SystemException>(() => db.Main.FileManager.RestoreDB(damaged));
                Assert.Equal(new[] { "one", "two", "three", "four" }, db.Titles());
                Assert.False(db.Main.FileManager.CheckDBExists(1));
            }
        }

        [Fact]
        public void DeletingTheMainDatabaseLeavesAnEmptyList()
        {
            using (TestDB db = ThreeNotes())
            {
                // InitializeDB reloads the form after the deletion. Both the list and the undo
                // buffer are empty, and they stay empty after a fresh Start.
                db.Main.FileManager.DeleteDB(0);
                db.Form.InitializeDB();
                Assert.Empty(db.Form.listView1.Items);
                Assert.Empty(db.Main.UndoBuffer);
                db.Start();
                Assert.Empty(db.Form.listView1.Items);
                Assert.Equal(0, Status(db)[0].NumberOfEntries);
            }
        }

        [Fact]
        public void TheSavedDatabaseComesBack()
        {
            using (TestDB db = ThreeNotes())
            {
                string backupfn = Backup(db);
                db.Save(0, "four");
                db.Main.FileManager.RestoreDB(backupfn);
                Assert.Equal(3, db.Form.listView1.Items.Count);

                // GetbackSavedDB returns the four-note database to the main slot. InitializeDB is
                // needed before the list shows it, and slot 1 is then empty.
                db.Main.FileManager.GetbackSavedDB();
                db.Form.InitializeDB();
                Assert.Equal(new[] { "one", "two", "three", "four" }, db.Titles());
                Assert.False(db.Main.FileManager.CheckDBExists(1));
            }
        }
    }
}
