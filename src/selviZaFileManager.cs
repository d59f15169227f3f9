using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace selviZa
{
    public class selviZaFileManager 
    {
        private const string PageZeroFN = "ptsne00000.db";  //name for page zero file
        // persistent data directory names
        private const string MainDBDir = "MainDB\\";
        private const string SavedDBDir = "SavedDB\\";
        // notes cache parameters
        private const int NumberOfCacheEntries = 5;

        public string DBDir;                        // primary data files directory
        public string BackupDir;                    // backup directory
        public selviZaMain NotesMain;              // getback to its parent object
        private selviZaNote[] NotesCache;          // notes cache
        private int CurrentFile;                    // the one loaded in cache[0]
        private byte[] SavedSyncStat;               // to save and restore SyncStatus between notes DB updates

        public selviZaFileManager(selviZaMain notesMain)
        {
            NotesMain = notesMain;
            NotesCache = new selviZaNote[NumberOfCacheEntries];
            SavedSyncStat = new byte[NumberOfCacheEntries];
            for (int i=0; i<NumberOfCacheEntries; i++)
                NotesCache[i] = new selviZaNote();
        }
        // load entry page zero, used to store last record number in use
        public void ReadPageZero(out string buff, bool savedDB)
        {
            string p;
            StreamReader fs = null;     // initialized to avoid a warning: Use of unassigned local variable
            buff = "";
            if (savedDB)
                p = SavedDBDir;
            else
                p = MainDBDir;
            //open the file and create it if not found
            try
            {
                fs = new StreamReader(DBDir + p + PageZeroFN, Encoding.Unicode);
                buff = fs.ReadToEnd();
            }
            catch (DirectoryNotFoundException)
            {
                //if main, create directory
                if (!savedDB)
                {
                    DirectoryInfo di = new DirectoryInfo(DBDir + MainDBDir);
                    di.Create();
                }
            }
            catch (FileNotFoundException)
            {
                //actual file could not be found; we return empty string
            }
            catch (SystemException e)
            {
                throw (new SystemException("ReadPageZero fail: " + e.Message));
            }
            finally
            {
                if (null != fs)
                    fs.Close();
            }
        }
        // writes page zero containing last record number in use
        public void WritePageZero(string s)
        {
            Encoding e = System.Text.Encoding.Unicode;
            int n = e.GetByteCount(s);
            byte[] b = e.GetBytes(s);
            FileInfo fi;
            FileStream f = null;
            try
            {
                fi = new FileInfo(DBDir + MainDBDir + PageZeroFN);
                f = fi.Open(FileMode.Create, FileAccess.Write);
                f.Write(b, 0, n);
            }
            catch (SystemException ex)
            {
                throw (new SystemException("WritePageZero fail: " + ex.Message));
            }
            finally
            {
                if (null != f)
                    f.Close();
            }
        }
        // Builds the search index 
        public void BuildIndex()
        {
            IndexStruct Index;
            int endf = 0;
            int filnum = 0;
            int cache;
            do
            {
                filnum++;
                cache = LoadCache(filnum, ref endf, true);
                if (0 == endf)
                {
                    // here, we add new entry to the main list
                    Index.FileNumber = NotesCache[cache].FileNumber;
                    Index.Id2 = NotesCache[cache].Id2;
                    Index.LastUpdate = NotesCache[cache].LastUpdate;
                    Index.Tag = NotesCache[cache].Tag;
                    Index.Color = NotesCache[cache].Color;
                    Index.Title = NotesCache[cache].Title;
                    Index.SyncStatus = NotesCache[cache].SyncStatus;
                    Index.SecurityFlag = NotesCache[cache].SecurityFlag;
                    NotesMain.Indexes.Add(Index);
                }
            } while (0 == endf);
            ResetNotesCache();
        }
        public void ResetNotesCache()
        {
            for (int i = 0; i < NumberOfCacheEntries; i++)
                NotesCache[i].Reset();
        }
        public void GetNote(int filenum, ref selviZaNote note)
        {
            int endf = 0;
            int en = LoadCache(filenum, ref endf, false);
            note = NotesCache[en];
        }
        //access real page zero data
        public void GetRealPageZero(ref selviZaNote note)
        {
            int endf = 0;
            LoadCache(1, ref endf, false);
            note = NotesCache[0];
        }
        // load maximum cache entries from file if not present or updates it
        // convention: index mode just gets into cache indexes; else, entire records
        public int LoadCache(int filnum, ref int err, bool indexMode)
        {
            int e = 0;
            int i;
            int me = filnum % NumberOfCacheEntries;     // my entry number in cache
            if (NotesCache[me].FileNumber != filnum)
            {
                // file number is not in cache: we get into create divisions
                // we default it to zero to get clean out of cache
                // if a file is not found, then it remains at current cache as end
                // and we don't need to make any change
                for (i = 0; i < NumberOfCacheEntries; i++)
                {
                    NotesCache[i].Reset();
                    NotesCache[i].FileNumber = (ushort)(filnum - me + i);
                }
                try
                {
                    err = 0;                        // default to success
                    ReadFile(filnum, ref e, indexMode, false);
                }
                catch (FileNotFoundException)    // not really an errror; 
                {
                    err = 9601;  // fileNotFound not considered as different
                }
                catch (SystemException ex)
                {
                    NotesMain.DisplayError("LoadCache fail: " + ex.Message);
                    err = 9602;
                }
                // we create virtual notes
                for (i = e; i < NumberOfCacheEntries; i++)
                    NotesCache[i].NewNote();
            }
            return me;      // it could be directly calling me
        }
        // just for syncronization purposes
        public int PutCacheBin(int filenum, byte[] buff)
        {
            CurrentFile = filenum - filenum % NumberOfCacheEntries;
            return PutCacheBin(filenum, buff, ref NotesCache);
        }
        public int PutCacheBin(int filenum, byte[] buff, ref selviZaNote[] ncache)
        {
            for (int i = 0; i < NumberOfCacheEntries; i++)
                ncache[i].Reset();
            int length;
            int maxlen = buff.Length;
            int index = 0;
            for (int i = 0; i < NumberOfCacheEntries; i++)
            {
                length = GetUint16(buff, ref index);
                if (0 > maxlen - length - index)   // not all fit: limited to 2^16 and 5 -> recursive
                {
                    if (i == NumberOfCacheEntries - 1)	// if last one missed, we finish
                        return length + index - maxlen;
                    return length + index - maxlen + 64;
                }
                length -= 16;
                ncache[i].FileNumber = GetUint16(buff, ref index);
                ncache[i].Id1 = buff[index++];
                ncache[i].Id2 = buff[index++];
                ncache[i].Id3 = buff[index++];
                ncache[i].SecurityFlag = buff[index++];
                int encLength;
                bool encrypted = (1 == (1 & ncache[i].SecurityFlag));
                ncache[i].LastUpdate = GetUint32(buff, ref index);
                ncache[i].Tag = GetUint16(buff, ref index);
                ncache[i].Type = buff[index++];
                ncache[i].Color = buff[index++];
                ncache[i].SyncStatus = buff[index++];
                ncache[i].NumberOfLinkInformation = buff[index++];
                // here we should decrypt if it is the case
                if (encrypted)
                {
                    encLength = (int)mirolixBlowfish.GetOutputLength(length);
                    if (0 > maxlen - encLength - index)
                    {
                        if (i == NumberOfCacheEntries - 1)	// if last one missed, we finish
                            return encLength + index - maxlen;
                        return encLength + index - maxlen + 64;
                    }
                    byte[] b = new byte[encLength];
                    for (int j = 0; j < encLength; j++)
                        b[j] = buff[index + j];
                    NotesMain.Decrypt(ref b);
                    ncache[i].Text = Encoding.Unicode.GetString(b, 0, length);
                    index += encLength;   // encLength > length; it is secured by length check
                }
                else
                {
                    ncache[i].Text = Encoding.Unicode.GetString(buff, index, length);
                    index += length;     // length check secures cache string amount
                }
            }
            return 0;
        }
        private void ReadFile(int filenum, ref int cacheEntry, bool indexMode, bool savedDB)
        {
            cacheEntry = 0;
            CurrentFile = filenum - filenum % NumberOfCacheEntries;
            string fn = string.Format("ptsnc{0:D5}.db", CurrentFile);
            string p;
            if (savedDB)
                p = SavedDBDir;
            else
                p = MainDBDir;

            FileInfo fi;
            FileStream fs = null;
            try
            {
                fi = new FileInfo(DBDir + p + fn);
                fs = fi.OpenRead();
                {
                    int length;		// record length from file
                    bool encrypted;
                    for (int i = 0; i < NumberOfCacheEntries; i++)
                    {
                        length = ReadUint16(fs) - 16;
                        NotesCache[i].FileNumber = ReadUint16(fs);
                        NotesCache[i].Id1 = ReadUint8(fs);
                        NotesCache[i].Id2 = ReadUint8(fs);
                        NotesCache[i].Id3 = ReadUint8(fs);
                        NotesCache[i].SecurityFlag = ReadUint8(fs);
                        encrypted = (1 == (1 & NotesCache[i].SecurityFlag));
                        NotesCache[i].LastUpdate = ReadUint32(fs);
                        NotesCache[i].Tag = ReadUint16(fs);
                        NotesCache[i].Type = ReadUint8(fs);
                        NotesCache[i].Color = ReadUint8(fs);
                        NotesCache[i].SyncStatus = ReadUint8(fs);
                        NotesCache[i].NumberOfLinkInformation = ReadUint8(fs);
                        if (indexMode)
                            NotesCache[i].Title = ReadUnicode(fs, length, true, encrypted);
                        else
                            NotesCache[i].Text = ReadUnicode(fs, length, false, encrypted);
                        cacheEntry = i + 1;
                    }
                }
            }
            catch (FileNotFoundException e)		// let main  manage this exception
            {
                throw e;
            }
            catch (SystemException e)
            {
                throw (new SystemException("ReadFile fail: " + e.Message));
            }
            finally
            {
                if (null != fs)
                    fs.Close();
            }
        }
        private ushort GetUint16(byte[] buff, ref int indx)
        {
            int low, high;

            low = buff[indx++];
            high = buff[indx++];
            return (ushort)(high * 256 + low);
        }
        private uint GetUint32(byte[] buff, ref int indx)
        {
            uint val = 0;

            for (int i = 3; i >= 0; i--)
            {
                val <<= 8;
                val += buff[indx + i];
            }
            indx += 4;
            return val;
        }
        private byte ReadUint8(FileStream fs)
        {
            int i = fs.ReadByte();
            if (0 > i)
                throw (new EndOfStreamException());
            return (byte)i;
        }
        private ushort ReadUint16(FileStream fs)
        {
            int low, high;
            low = fs.ReadByte();
            high = fs.ReadByte();
            if (0 > low || 0 > high)
                throw (new EndOfStreamException());
            return (ushort)(high * 256 + low);
        }
        private uint ReadUint32(FileStream fs)
        {
            uint val = 0;
            byte[] b = new byte[4];
            int count;
            count = fs.Read(b, 0, 4);
            if (4 > count)
                throw (new EndOfStreamException());
            for (int i = 3; i >= 0; i--)
            {
                val <<= 8;
                val += b[i];
            }
            return val;
        }
        // read unicode string
        private string ReadUnicode(FileStream fs, int len, bool indexMode, bool encrypted)
        {
            const byte cbCloseParen = 41;  // ASCII for close parenthesis
            const int maxCount = 50;
            const int encMaxLen = 56; 	// maximum number of encrypted bytes to read from file

            if (0 >= len)
                return "";
            // if encrypted, the read lenght has to take into account encryption padding
            int encLen = encrypted ? (int)mirolixBlowfish.GetOutputLength(len) : len;
            bool lastParen = false;

            // we read from file: max to encLen in normal mode, but 
            // only encMaxLen (encrypted) or maxCount in index mode
            int n = encrypted ? encMaxLen : maxCount;
            int bufLen = indexMode && encLen > n ? n : encLen;
            byte[] buff = new byte[bufLen];		// length read from file

            // read encryted bytes
            bufLen = fs.Read(buff, 0, bufLen);
            if (encrypted)		// decrypt first bytes
                NotesMain.Decrypt(ref buff);

            // extract actual string: 1st line up to maxCount char or parenthesis-closed content
            if (indexMode)		// in index mode we get up to 50 chars or to ClosePar
            {
                if (encLen > n)		// skip bytes in phisical file
                    fs.Seek(encLen - n, SeekOrigin.Current);

                bufLen = Math.Min(len, buff.Length < maxCount ? buff.Length : maxCount);		// to confirm title 50 chars, without the padding
                for (int i = 0; i < bufLen; i++)
                {
                    if (lastParen && buff[i] == 32)
                    {
                        bufLen = i - 1;
                        break;
                    }
                    lastParen = buff[i] == cbCloseParen;
                }
            }
            else               // in normal mode, get lenght in parameter
                bufLen = len;

            return Encoding.Unicode.GetString(buff, 0, bufLen);
        }

        //put cached entry to file -- in fact, we don't need filenum passed as a parameter!
        public void PutNote()
        {
            PutNote(CurrentFile);
        }
        // put cache entrie to file
        public void PutNote(int filenum)
        {
            int length;
            string fn = string.Format("ptsnc{0:D5}.db", filenum);
            FileInfo fi;
            FileStream fs = null;
            try
            {
                fi = new FileInfo(DBDir + MainDBDir + fn);
                fs = fi.Open(FileMode.Create, FileAccess.Write);
                Encoding e = Encoding.Unicode;
                byte[] b;
                int encLen;
                for (int i = 0; i < NumberOfCacheEntries; i++)
                {
                    if (null != NotesCache[i].Text)
                    {
                        encLen = e.GetByteCount(NotesCache[i].Text);
                        b = e.GetBytes(NotesCache[i].Text);
                        length = 16 + encLen;		// fixed + variable parts
                        if (length > 65535)		// cutoff string IN BYTES NOT CHAR ONES
                            length = 65534;		// to avoid bad count on notes 16384+; even, for whole chars
                        Array.Resize(ref b, length - 16);	// only what the count holds is written
                    }
                    else
                    {
                        length = 16;		// header fixed size -- !! defined in several places !!!
                        b = null;
                    }
                    WriteUint16(fs, length);
                    WriteUint16(fs, NotesCache[i].FileNumber);
                    fs.WriteByte(NotesCache[i].Id1);
                    fs.WriteByte(NotesCache[i].Id2);
                    fs.WriteByte(NotesCache[i].Id3);
                    NotesCache[i].SecurityFlag |= 1;
                    fs.WriteByte(NotesCache[i].SecurityFlag);
                    WriteUint32(fs, NotesCache[i].LastUpdate);
                    WriteUint16(fs, NotesCache[i].Tag);
                    fs.WriteByte(NotesCache[i].Type);
                    fs.WriteByte(NotesCache[i].Color);
                    fs.WriteByte(NotesCache[i].SyncStatus);
                    fs.WriteByte(NotesCache[i].NumberOfLinkInformation);
                    if (null != b)             //before written b was checked to be not null
                        if (1 == (1 & NotesCache[i].SecurityFlag))
                        {
                            long encLength = mirolixBlowfish.GetOutputLength(b.Length);
                            byte[] b2 = new byte[encLength];
                            NotesMain.Encrypt(b, ref b2);
                            fs.Write(b2, 0, b2.Length);
                        }
                        else
                            fs.Write(b, 0, b.Length);
                }
            }
            catch (SystemException e)
            {
                throw (new SystemException("PutNote fail: " + e.Message));
            }
            finally
            {
                if (null != fs)
                    fs.Close();
            }
        }
        public byte[] GetBinNotes()
        {
            return GetBinNotes(NotesCache);
        }
        public byte[] GetBinNotes(selviZaNote[] notes)
        {
            int maxLen, length;

            // read all fields length
            maxLen = 0;                 // this way also supports 0-length strings
            Encoding e = System.Text.Encoding.Unicode;
            int stringLen;
            for (int i = 0; i < NumberOfCacheEntries; i++)
            {
                if (null != notes[i].Text)
                {
                    stringLen = e.GetByteCount(notes[i].Text);
                    length = 18 + (int)mirolixBlowfish.GetOutputLength(stringLen);
                }
                else
                {
                    length = 18;    // header fixed size
                }
                maxLen += length;
            }
            byte[] b = new byte[maxLen];
            byte[] s;
            long encLen;
            int index = 0;
            for (int i = 0; i < NumberOfCacheEntries; i++)
            {
                if (null != notes[i].Text)
                {
                    stringLen = e.GetByteCount(notes[i].Text);
                    s = e.GetBytes(notes[i].Text);
                    length = 16 + stringLen;
                    if (length > 65535)     // cutoff string IN BYTES NOT CHAR ONES
                        length = 65534;     // to avoid bad count on notes 16384+; even, for whole chars
                    stringLen = length - 16;    // only what the count holds is sent
                    Array.Resize(ref s, stringLen);
                }
                else
                {
                    stringLen = 0;
                    length = 16;    // header fixed size -- !! defined in several places !!!
                    s = null;
                }

                PutUint16(b, ref index, length);
                PutUint16(b, ref index, notes[i].FileNumber);
                b[index++] = notes[i].Id1;
                b[index++] = notes[i].Id2;
                b[index++] = notes[i].Id3;
                notes[i].SecurityFlag |= 1;
                b[index++] = notes[i].SecurityFlag;
                PutUint32(b, ref index, notes[i].LastUpdate);
                PutUint16(b, ref index, notes[i].Tag);
                b[index++] = notes[i].Type;
                b[index++] = notes[i].Color;
                b[index++] = notes[i].SyncStatus;
                b[index++] = notes[i].NumberOfLinkInformation;
                if (null != s)
                    if (1 == (1 & notes[i].SecurityFlag))
                    {
                        encLen = mirolixBlowfish.GetOutputLength(stringLen);
                        byte[] b2 = new byte[encLen];
                        NotesMain.Encrypt(s, ref b2);
                        for (int j = 0; j < encLen; j++)
                            b[index + j] = b2[j];
                        index += (int)encLen;
                    }
                    else
                    {
                        s.CopyTo(b, index);
                        index += stringLen; // s is checked to be != null before above, so, it has content for sure
                    }
            }
            return b;
        }
        //to save as strings as byteArray values on serialized structures on .NET
        public void PutUint16(byte[] buff, ref int indx, int val)
        {
            byte low = (byte)(val & 255);
            byte high = (byte)((val >> 8) & 255);
            buff[indx++] = low;
            buff[indx++] = high;
        }
        public void PutUint32(byte[] buff, ref int indx, uint val)
        {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                b[i] = (byte)(val & 255U);
                val >>= 8;
            }
            b.CopyTo(buff, indx);
            indx += 4;
        }
        private void WriteUint16(FileStream fs, int val)
        {
            byte low = (byte)(val & 255);
            byte high = (byte)((val >> 8) & 255);
            fs.WriteByte(low);
            fs.WriteByte(high);
        }
        private void WriteUint32(FileStream fs, uint val)
        {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                b[i] = (byte)(val & 255U);
                val >>= 8;
            }
            fs.Write(b, 0, 4);
        }
        // returns false if directory not found
        public bool CheckBackupDir()
        {
            DirectoryInfo di = new DirectoryInfo(BackupDir);
            return (di.Exists);
        }
        // backups main DB in other location to be found after re-installing the system,
        // including the encrypted contents
        public void BackupDB(out string backupFn)
        {
            DateTime dt = System.DateTime.Now;
            string fn = "\\" + string.Format("MainDB{0:D2}{1:D2}{2:D2}{3:D2}{4:D2}.bk",
                dt.Year - 2000, dt.Month, dt.Day, dt.Hour, dt.Minute);
            backupFn = BackupDir + fn;
            Encoding e = System.Text.Encoding.Unicode;
            // arbitrary id codes
            byte databaseId = 3;
            byte versionId = 1;
            int maxFile = NotesMain.GetMaxFileNumber();

            FileInfo fi;
            FileStream fs = null;
            try
            {
                fi = new FileInfo(backupFn);
                fs = fi.Open(FileMode.CreateNew, FileAccess.Write);
                // store database and format identifiers, plus maxFile
                fs.WriteByte(databaseId);
                fs.WriteByte(versionId);
                WriteUint32(fs, (uint)maxFile);
                //first goes page zero (without password)
                string r;
                int resl;
                ReadPageZero(out r, false);
                resl = e.GetByteCount(r);
                byte[] b = e.GetBytes(r);
                WriteUint16(fs, resl);
                fs.Write(b, 0, resl);
                //next, all the notes up to last record
                int n;
                int err = 0;
                for (int i = 0; i < 655356; i += NumberOfCacheEntries)
                {
                    //skip page zero (has already been stored)
                    n = (0 == i) ? 1 : 0;
                    LoadCache(i + n, ref err, false);
                    if (0 != err)
                        break;
                    for (int j = 0; j < NumberOfCacheEntries; j++)
                    {
                        resl = (null == NotesCache[j].Text) ? 16 : 16 + e.GetByteCount(NotesCache[j].Text);
                        if (resl > 65535)		// cutoff string IN BYTES NOT CHAR ONES
                            resl = 65534;		// to avoid bad count on notes 16384+; even, for whole chars
                        WriteUint16(fs, resl);
                        WriteUint16(fs, NotesCache[j].FileNumber);
                        fs.WriteByte(NotesCache[j].Id1);
                        fs.WriteByte(NotesCache[j].Id2);
                        fs.WriteByte(NotesCache[j].Id3);
                        NotesCache[j].SecurityFlag |= 1;
                        fs.WriteByte(NotesCache[j].SecurityFlag);
                        WriteUint32(fs, NotesCache[j].LastUpdate);
                        WriteUint16(fs, NotesCache[j].Tag);
                        fs.WriteByte(NotesCache[j].Type);
                        fs.WriteByte(NotesCache[j].Color);
                        fs.WriteByte(NotesCache[j].SyncStatus);
                        fs.WriteByte(NotesCache[j].NumberOfLinkInformation);
                        if (null != NotesCache[j].Text)
                        {
                            b = e.GetBytes(NotesCache[j].Text);
                            Array.Resize(ref b, resl - 16);	// only what the count holds is written
                            if (1 == (1 & NotesCache[j].SecurityFlag))
                            {
                                int encLen = (int)mirolixBlowfish.GetOutputLength(resl - 16);
                                byte[] b2 = new byte[encLen];
                                NotesMain.Encrypt(b, ref b2);
                                fs.Write(b2, 0, b2.Length);
                            }
                            else
                                fs.Write(b, 0, resl - 16);
                        }
                    }
                }
            }
            catch (SystemException e2)
            {
                throw (new SystemException("Backup DB fail: " + e2.Message));
            }
            finally
            {
                if (null != fs)
                    fs.Close();
            }
            RestoreDB(false, backupFn);		// false = only check it
        }
        //restore main DB from backup location
        public void RestoreDB(string backupFn)
        {
            bool backedup = false;			// default don't need to restore
            if (0 < NotesMain.GetMaxFileNumber())     // if not previous db initializing, do back up
            {
                //first, we copy MainDB to SavedDB dir
                try
                {
                    DirectoryInfo di1 = new DirectoryInfo(DBDir + SavedDBDir);
                    di1.Delete(true);
                }
                catch (DirectoryNotFoundException)
                {
                    //if not exists, do not bother
                }
                DirectoryInfo di = new DirectoryInfo(DBDir + MainDBDir);
                di.MoveTo(DBDir + SavedDBDir);
                di = new DirectoryInfo(DBDir + MainDBDir);
                di.Create();
                backedup = true;
            }
            try
            {
                try
                {
                    NotesMain.ClearUndoBuffer();
                    RestoreDB(true, backupFn);		// true = store it too in files
                }
                catch (SystemException e)
                {
                    if (backedup)
                    {
                        //restore main database
                        DirectoryInfo di = new DirectoryInfo(DBDir + MainDBDir);
                        di.Delete(true);
                        di = new DirectoryInfo(DBDir + SavedDBDir);
                        di.MoveTo(DBDir + MainDBDir);
                    }
                    throw (e);
                }
            }
            finally
            {
                NotesMain.InitializeDB();
            }
        }
        //restore main DB from backup location
        public void RestoreDB(bool restore, string backupFn)
        {
            FileInfo fi;
            FileStream fs = null;

            try
            {
                fi = new FileInfo(backupFn);
                fs = fi.OpenRead();
                fs.ReadByte();      // database id
                fs.ReadByte();      // restore version id
                ReadUint32(fs);     // maxFile
                int resl;
                resl = ReadUint16(fs);
                if (0 >= resl)
                   throw (new SystemException("Restore PageZero fail: size <= 0"));
                byte[] b = new byte[resl];
                fs.Read(b, 0, resl);
                if (restore)
                {
                    FileInfo fi2;
                    FileStream fs2 = null;
                    try
                    {
                        fi2 = new FileInfo(DBDir + MainDBDir + PageZeroFN);
                        fs2 = fi2.Open(FileMode.Create, FileAccess.Write);
                        fs2.Write(b, 0, resl);
                    }
                    catch (SystemException e)
                    {
                        throw (new SystemException("Restore PageZero fail: " + e.Message));
                    }
                    finally
                    {
                        if (null != fs2)
                            fs2.Close();
                    }
                }
                bool keep = true;
                bool encrypted;
                int ix = 0;
                while (keep)
                {
                    for (int i = 0; i < NumberOfCacheEntries; i++)
                    {
                        try
                        {
                            resl = ReadUint16(fs);
                        }
                        catch (EndOfStreamException)
                        {
                            keep = false;
                            break;
                        }
                        if (16 > resl)
                            throw (new SystemException("Restore DB fail:  size < 16"));

                        NotesCache[i].Reset();
                        NotesCache[i].FileNumber = ReadUint16(fs);
                        if (ix + i != NotesCache[i].FileNumber)
                            throw (new SystemException("Restore DB fail: FileNumber umatch"));
                        NotesCache[i].Id1 = ReadUint8(fs);
                        NotesCache[i].Id2 = ReadUint8(fs);
                        NotesCache[i].Id3 = ReadUint8(fs);
                        NotesCache[i].SecurityFlag = ReadUint8(fs);
                        encrypted = (1 == (1 & NotesCache[i].SecurityFlag));
                        NotesCache[i].LastUpdate = ReadUint32(fs);
                        NotesCache[i].Tag = ReadUint16(fs);
                        NotesCache[i].Type = ReadUint8(fs);
                        NotesCache[i].Color = ReadUint8(fs);
                        NotesCache[i].SyncStatus = ReadUint8(fs);
                        NotesCache[i].NumberOfLinkInformation = ReadUint8(fs);
                        if (16 < resl)
                            NotesCache[i].Text = ReadUnicode(fs, resl - 16, false, encrypted);
                    }
                    if (restore)
                        if (keep)
                            PutNote(ix);
                    ix += NumberOfCacheEntries;
                }
            }
            catch (SystemException e)
            {
                throw (e);
            }
            finally
            {
                if (null != fs)
                    fs.Close();
                ResetNotesCache();      // the cache holds the backup's notes, not the main DB's
            }
        }
        //get current max file number saved in saved database
        public int GetMaxFileSavedDB()
        {
            int i;
            int nfn = 0;

            //calculate maximum file number=  last to be used by first free file found
            for (i = 0; i < 65535; i += NumberOfCacheEntries)
            {
                string fn = string.Format("ptsnc{0:D5}.db", i);
                FileInfo fi = new FileInfo(DBDir + SavedDBDir + fn);
                if (!(fi.Exists))
                    break;
            }
            //search for last non null note in that batch
            if (i > 0)
            {
                ReadFile(i - 1, ref i, true, true);
                for (i = (NumberOfCacheEntries - 1); i >= 0; i--)
                {
                    if (0 != NotesCache[i].Id1)
                    {
                        nfn = NotesCache[i].FileNumber;
                        break;
                    }
                }
                ResetNotesCache();      // the cache holds the saved DB's notes, not the main DB's
            }
            return (nfn);
        }
        // delete database: 0 = Main
        public void DeleteDB(int db)
        {
            string p;

            if (0 == db) // main
            {
                NotesMain.ClearUndoBuffer();
                p = MainDBDir;
            }
            else
                p = SavedDBDir;
            //delete directory and files
            DirectoryInfo di = new DirectoryInfo(DBDir + p);
            di.Delete(true);
            di.Create();
        }
        // returns saved database to main database
        public void GetbackSavedDB()
        {
            // to do so, we delete main database and move SavedDB dir to MainDB
            DirectoryInfo di = new DirectoryInfo(DBDir + MainDBDir);
            di.Delete(true);
            di = new DirectoryInfo(DBDir + SavedDBDir);
            di.MoveTo(DBDir + MainDBDir);
        }
        //  check for database files existance
        public bool CheckDBExists(int db)
        {
            string p;
            if (0 == db) // main
                p = MainDBDir;
            else
                p = SavedDBDir;
            FileInfo fi = new FileInfo(DBDir + p + PageZeroFN);
            return (fi.Exists);
        }
        //  check for if file exists+
        public bool CheckDBFileExists(int filenum, out string pathname)
        {
            pathname = DBDir + MainDBDir + string.Format("ptsnc{0:D5}.db", filenum);
            FileInfo fi = new FileInfo(pathname);
            return (fi.Exists);
        }
        public int GetNumberOfCacheEntries()
        {
            return NumberOfCacheEntries;
        }
        // save and restore sync status for database update synchronization
        public void SaveSyncStatus()
        {
            for (int i = 0; i < NumberOfCacheEntries; i++)
            {
                SavedSyncStat[i] = NotesCache[i].SyncStatus;
                NotesCache[i].SyncStatus = 0;
            }
        }
        public void RestoreSyncStatus(byte mask)
        {
            for (int i = 0; i < NumberOfCacheEntries; i++)
            {
                NotesCache[i].SyncStatus = (byte)(SavedSyncStat[i] | mask);
            }
        }
        // change on-the-fly all values of the cache
        public void SetSyncStatus(byte mask)
        {
            for (int i = 0; i < NumberOfCacheEntries; i++)
            {
                NotesCache[i].SyncStatus = mask;
            }
        }
    }
}
