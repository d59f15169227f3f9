/*
 * Tests PutCacheBin. LoadCache loads note 1, GetBinNotes gives its binary form, and writing that
 * back into a five-slot cache returns 0 and puts the text in slot 1. A copy cut short by 40 bytes
 * makes it return a positive value.
 */
using System;
using selviZa;
using Xunit;

namespace selviZa.Tests
{
    public class FileManagerTests
    {
        [Fact]
        public void PutCacheBinReportsABufferTooShortForTheNotes()
        {
            using (TestDB db = new TestDB())
            {
                db.Save(0, "A note long enough to be cut");
                selviZaFileManager fm = db.Main.FileManager;
                int remains = 0;
                fm.LoadCache(1, ref remains, false);
                byte[] full = fm.GetBinNotes();

                selviZaNote[] cache = new selviZaNote[5];
                for (int i = 0; i < cache.Length; i++)
                    cache[i] = new selviZaNote();
                Assert.Equal(0, fm.PutCacheBin(1, full, ref cache));
                Assert.Equal("A note long enough to be cut", cache[1].Text);

                byte[] cut = new byte[full.Length - 40];
                Array.Copy(full, cut, cut.Length);
                Assert.True(0 < fm.PutCacheBin(1, cut, ref cache));
            }
        }
    }
}
