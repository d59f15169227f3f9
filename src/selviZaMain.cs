/*
 * Runs a note database and its exchange with an attached device. Notes are listed in Indexes,
 * where position i holds file number i+1, and the header (tags, filter, sync registrations) lives
 * in PageZero. Edits go through LoadText, which loads one note into the shared Note field;
 * SaveNote and DeleteNote then write that note back through FileManager.PutNote and refresh
 * Indexes with UpdateIndex. Device work runs in steps that share fields: copy to device is
 * PrepDBCopyToDev, then DBCopyToDev once per file block, DevWritePageZero and UpdateHostSyncTime.
 * Sync is PrepDBSyncDev, then TagSyncDev and DBSyncDev, each run once with test 0 to count and
 * once with another value to apply, and finally PostDBSync. The prepare steps set DevSerial,
 * DevTargetPath, DevPageZero, the two sync masks and SyncTime, and the later steps read them, so
 * the steps must run in that order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace selviZa
{
    public class selviZaMain
    {
        // tags in Epoch time base
        private const string KDBTimeStart   = "<DBTIME>";
        private const string KDBTimeEnd     = "</DBTIME>";

        /// <summary>
        /// Outer tags of the lock file and page-zero text. A read that lacks the closing tag is
        /// treated as incomplete and read again.
        /// </summary>
        private const string KSelviZaStart = "<SELVIZA>";
        private const string KSelviZaEnd   = "</SELVIZA>";
        /// <summary>
        /// Lock-file fields: computer name, database directory and lock time in epoch seconds,
        /// written by WriteLockFile and read back by ReadLockFile.
        /// </summary>
        private const string KNameStart     = "<NAME>";
        private const string KNameEnd       = "</NAME>";
        private const string KDBDirStart    = "<DBDIR>";
        private const string KDBDirEnd      = "</DBDIR>";
        private const string KTimeStart     = "<TIME>";
        private const string KTimeEnd       = "</TIME>";
        /// <summary>
        /// Check strings for CheckEncrypt. Their lengths 9, 8, 13, 14 and 11 all differ, so the
        /// stored text's length alone picks which constant to compare against.
        /// </summary>
        private const string KMagic9        = "o{sIQ+g8I";
        private const string KMagic8        = "c(Rdu>J2";
        private const string KMagic13       = "aNs*T?Sza<Z2!";
        private const string KMagic14       = ",x[rzW[0n}.h^D";
        private const string KMagic11       = "'@*;8Ti8ymf";
        /// <summary>
        /// PutNote is called without arguments, and every call here comes right after the GetNote
        /// or cache load it writes back, so that pairing must be kept.
        /// </summary>
        public selviZaFileManager      FileManager;
        private Form1                   MainList;
        public selviZaPageZero         PageZero;
        public selviZaPageZero         DevPageZero;        // add device only
        /// <summary>
        /// UpdateIndex keeps entry i at file number i+1; DBSyncDev and GetMaxFileNumber depend on
        /// that position rule.
        /// </summary>
        public List<IndexStruct>        Indexes;
        /// <summary>
        /// The single working note shared by GetText, SaveNote, DeleteNote, ReadNote and
        /// CheckEncrypt; any LoadText call replaces it.
        /// </summary>
        private selviZaNote            Note;               // for screen
        /// <summary>
        /// File number chosen by the last LoadText; SaveNote stamps it onto the saved note.
        /// </summary>
        private int                     FileNumber;         // for screen
        public string                   ParagraphSeparator;  // wstring compare
        /// <summary>
        /// Holds up to 20 clones, at most one per file number, oldest first.
        /// </summary>
        public List<selviZaNote>       UndoBuffer;
        public mirolixDeviceManager         DeviceManager;      // add device only
        public string                   DevSerial;          // add device only
        public int                      MaxFileNumber;      // add device only
        /// <summary>
        /// Bit that identifies this host in the device's SyncInfo; RegistHost and PrepDBSyncDev set
        /// it.
        /// </summary>
        public byte                     DevSyncMask;        // add device only
        public long                     SyncTime;           // add device only
        /// <summary>
        /// Bit that identifies the device in the host's SyncInfo, taken from the registration in
        /// PrepDBSyncDev.
        /// </summary>
        public byte                     HostSyncMask;       // add device only
        private string                  DevTargetPath = ""; // add device only
        /// <summary>
        /// Per-category counters filled by the counting passes of TagSyncDev and DBSyncDev and
        /// shown by PostDBSync.
        /// </summary>
        public SyncStatics              DevSyncStatics;     // add device only
        /// <summary>
        /// Screen position of the conflict dialog, kept from one conflict to the next;
        /// PrepDBSyncDev resets it to -1,-1.
        /// </summary>
        private Point                   SyncConflictLoc;    // add device only
        /// <summary>
        /// Clones of notes chosen in conflict actions 2 and 4; PostDBSync appends them as new notes
        /// on both sides.
        /// </summary>
        private List<selviZaNote>      SyncAddNotes;       // add device only
        private mirolixBlowfish             Blowfish;
        /// <summary>
        /// File numbers written during a sync; WriteRebuildIndx stores them on the device.
        /// </summary>
        private List<UInt16>            SyncFileNumber;     // add device only

        /// <summary>
        /// Each list and the cipher are created here, so later methods never see them null;
        /// BlowfishInit must run before Encrypt or Decrypt.
        /// </summary>
        public selviZaMain(Form1 form)
        {
            MainList = form;
            FileManager = new selviZaFileManager(this);
            Indexes = new List<IndexStruct>();
            UndoBuffer = new List<selviZaNote>();
            // Encoding.Unicode is little-endian UTF-16, so these two bytes decode to the single
            // character 0x2029 that GetTitle searches for.
            byte[] EncInit = {0x29, 0x20};   // paragraph separator U+2029
            ParagraphSeparator = Encoding.Unicode.GetString(EncInit);
            PageZero = new selviZaPageZero();
            SyncAddNotes = new List<selviZaNote>();
            BlowfishInit();
            SyncFileNumber = new List<UInt16>();
        } // selviZaMain()

        public void ClearUndoBuffer()
        {
            UndoBuffer.Clear();
        } // ClearUndoBuffer()
        
        /// <summary>
        /// Clears only the in-memory header and index; nothing is written to disk.
        /// </summary>
        public void ResetMain()
        {
            // Tag names and tag numbers are cleared together, because ListTags indexes TagsArray
            // by the values in TagNumbers.
            PageZero.TagsArray.Clear();
            PageZero.TagNumbers.Clear();
            Indexes.Clear();
            PageZero.DBTimestamp = 0;
            PageZero.SyncInfo.Clear();
        } // ResetMain()

        // at first read
        public void InitializeMain()
        {
            // Trailing backslashes are added because file names are appended to these directories
            // directly; ReadLockFile and RegistHost compare DBDir in this form.
            FileManager.DBDir = MainList.DBDir + @"\";
            FileManager.BackupDir = MainList.BackupDir + @"\";
            // Resets the current file number and empties the notes cache, so nothing left from a
            // previously opened database is reused.
            FileNumber = 0;
            FileManager.ResetNotesCache();
            // Page zero is parsed before CheckEncrypt, which then loads the stored check note
            // through FileManager.GetRealPageZero.
            ReadPageZero();
            if(CheckEncrypt() == true)  // encrypt ok
            {
                // The index is built only when the check string matches; on mismatch Indexes keeps
                // whatever it held and an error is shown.
                FileManager.BuildIndex();
            }
            else                        // data base mismatch
            {
                DisplayError(Properties.Resources.ErrDBEncryptError);
            }
        } // InitializeMain()
        
        public void InitializeDB()
        {
            // Passes the request to the form, which owns database setup.
            MainList.InitializeDB();
        } // InitializeDB()

        public void ReadPageZero()
        {
            string in_buff;
            // The false argument reads the working page zero; SetDBUtilItems passes true and puts
            // that result into the backup slot.
            FileManager.ReadPageZero(out in_buff, false);
            PageZero.ParsePageZero(in_buff);
            
        } // ReadPageZero()
        
        public void WritePageZero()
        {
            // The stored maximum is recomputed from Indexes just before the header is serialized,
            // so it always matches the current notes.
            PageZero.MaxFileNumber = GetMaxFileNumber();
            FileManager.WritePageZero(PageZero.GetPageZero());
        } // WritePageZero()
        
        public void WritePageZero(string pz)
        {
            // Writes an already built page-zero string unchanged, without updating MaxFileNumber.
            FileManager.WritePageZero(pz);
        } // WritePageZero()

        private void ParseLong(ref long val, string buff, string startTag, string endTag)
        {
            // Both tags are found case-insensitively at their first occurrence. The end tag is
            // searched from the start of the buffer, not after the start tag.
            int start_indx = buff.IndexOf(startTag, StringComparison.CurrentCultureIgnoreCase);
            if(0 <= start_indx)
            {
                int end_indx = buff.IndexOf(endTag, StringComparison.CurrentCultureIgnoreCase);
                if(0 <= end_indx && start_indx < end_indx)
                {
                    int startlen = startTag.Length;
                    // The value is parsed only when the text between the tags is under 12
                    // characters; otherwise val keeps what the caller passed. For
                    // "<DBTIME>1432983988</DBTIME>" the start tag is at 0 with length 8 and the
                    // end tag at 18, so the 10 characters between them are parsed.
                    if(end_indx - start_indx - startlen < 12)
                    {
                        val = long.Parse(buff.Substring(start_indx + startlen, end_indx - start_indx - startlen));
                    }
                }
            }
        } // ParseLong()
        
        private void ParseInt(ref int val, string buff, string startTag, string endTag)
        {
            // Same rules as ParseLong (first case-insensitive tags, end after start, fewer than 12
            // characters between them) but the result is an int; val is left as passed when any
            // test fails.
            int start_indx = buff.IndexOf(startTag, StringComparison.CurrentCultureIgnoreCase);
            if( 0 <= start_indx )
            {
                int end_indx = buff.IndexOf(endTag, StringComparison.CurrentCultureIgnoreCase);
                if(0 <= end_indx && start_indx < end_indx)
                {
                    int startlen = startTag.Length;
                    if(end_indx - start_indx - startlen < 12)
                    {
                        val = int.Parse(buff.Substring(start_indx + startlen, end_indx - start_indx - startlen));
                    }
                }
            }
        } // ParseInt()

        public static long DateTime2Epoch(DateTime dt)
        {
            DateTime Epoch = new DateTime(1970, 1, 1);
            // The span is cast to long, so fractional seconds are truncated: 1970-01-01 00:01:30.9
            // gives 90.
            TimeSpan SpanEpoch = dt.Subtract(Epoch);    // dt have to be UTC
            return (long)SpanEpoch.TotalSeconds;
        } // DateTime2Epoch()

        public static DateTime Epoch2DateTime(long epoch)
        {
            DateTime Epoch = new DateTime(1970, 1, 1);
            // Seconds are turned into ticks (10,000,000 per second), so 90 gives 1970-01-01
            // 00:01:30. The Kind is Unspecified, which ToLocalTime in callers treats as UTC.
            TimeSpan SpanEpoch = new TimeSpan(epoch * TimeSpan.TicksPerSecond);
            return Epoch.Add(SpanEpoch); // resulting format is UTC
        } // Epoch2DateTime()

        public string ListTags(UInt16 tags)
        {
            StringBuilder RetVal = new StringBuilder();
            // The flag actually means a name has already been written, so a comma goes before each
            // later name.
            bool is_first = false;
            for(int i=0; i<PageZero.TagNumbers.Count; i++ )
            {
                int numtag = PageZero.TagNumbers[i];
                // Each tag number is a bit position in tags. With TagNumbers [0,2] and tags
                // 0x0005, both bits are set and the result is names 0 and 2 joined by a comma.
                if(0 != ((1 << numtag) & tags))
                {
                    if(is_first == true)
                    {
                        RetVal.Append(',');
                    }
                    RetVal.Append( PageZero.TagsArray[numtag] );
                    is_first = true;
                }
            }
            return RetVal.ToString();
        } // ListTags()

        /*********************************************************
         * Is this list entry to be displayed or suppressed?
         * -return false - this item does not match the filter
         * -return true  - this item has reached the filter features
         * -Indexes[item] holds IndexStruct which is gotten from DB data
         * -PageZero.Filter holds FilterStruct which is containing the features set on the UI.
         *      <Tags>
         *          0          - display entries without tag.
         *          1 - 0xFFFF - display only entries with tag. Tag is the bit set for the tag(s)
         *      </Tags>
         *      <From>         - start date for LastUpdate
         *      <To>           - end date for LastUpdate
         *      <FileLow>      - Low limit for the entry number
         *      <FileHigh>     - High limit for the entry number
         *      <Title>        - Search string for the title array
         *************************************************/
        public bool CheckFilter( int item )
        {
            // Only entries whose Id2 equals the live marker are shown, so deleted or empty slots
            // are always hidden.
            if( selviZaNote.KIdLive != Indexes[item].Id2 )
            {
                return false;
            }
            if( 0 == PageZero.Filter.Tags && 0 != Indexes[item].Tag )
            {
                return false;
            }
            // Every bit of the filter must be present in the entry: filter 0x0006 passes tag
            // 0x0007 but rejects tag 0x0004.
            if( 0 < PageZero.Filter.Tags && PageZero.Filter.Tags != (PageZero.Filter.Tags & Indexes[item].Tag) )
            {
                return false;
            }
            // Both date bounds are inclusive and compared against LastUpdate in epoch seconds.
            if( PageZero.Filter.From > Indexes[item].LastUpdate )
            {
                return false;
            }
            if( PageZero.Filter.To < Indexes[item].LastUpdate )
            {
                return false;
            }
            if( PageZero.Filter.FileLow > Indexes[item].FileNumber )
            {
                return false;
            }
            if( PageZero.Filter.FileHigh < Indexes[item].FileNumber )
            {
                return false;
            }
            // An empty filter title matches every entry, because IndexOf with an empty string
            // returns 0.
            if( 0 > Indexes[item].Title.IndexOf( PageZero.Filter.Title, StringComparison.CurrentCultureIgnoreCase ) )
            {
                return false;
            }
            return true;
        } // CheckFilter()

        //==============================================
        // for selviZaPageZero
        public void SavePageZero()
        {
            // The header is written only when PageZero reports a change, so a closing call costs
            // no write.
            if(PageZero.Modified() == true)
            {
                WritePageZero();
            }
        } // SavePageZero()

        //==============================================
        // for Edit
        public string GetText( int filenum )
        {
            // This replaces the shared Note as a side effect; filenum 0 loads the slot for the
            // next new note.
            LoadText( filenum );
            return Note.Text;
        } // GetText()

        //==============================================
        // for Sync
        public selviZaNote ReadNote()
        {
            // Returns the shared object itself, so changes by the caller affect the next PutNote.
            return Note;
        } // ReadNote()

        //==============================================
        // for Edit
        private void LoadText( int filenum )
        {
            // 0 means a new note: with the highest live file number at 12, the note gets 13.
            if(filenum == 0)
            {
                FileNumber = GetMaxFileNumber() + 1;
            }
            else
            {
                FileNumber = filenum;
            }    
            FileManager.GetNote( FileNumber, ref Note);
        } // LoadText()

        // for Edit
        public void SaveNote(selviZaNote nt, bool timestamp)
        {
            // The note is reloaded from disk by the caller's file number, so the undo copy taken
            // next is the stored version before this edit. New notes (number 0) get no undo copy.
            LoadText( nt.FileNumber );
            if(0 < nt.FileNumber)
            {
                PutUndoBuffer();
            }
            long timenow = DateTime2Epoch(DateTime.UtcNow);
            // The first save into an empty database stamps its creation time and writes page zero
            // at once.
            if(0 == PageZero.DBTimestamp)
            {
                PageZero.DBTimestamp = timenow;
                WritePageZero();
            }
            if(timestamp == true)
            {
                // Current UTC epoch seconds are passed as UInt32, the same 4-byte form that
                // DBSyncDev compares LastUpdate in.
                Note.PrepareToSave((UInt32)timenow);
            }
            else
            {
                Note.PrepareToSave();
            }
            // Only number, text, tag and color come from the caller's note; every other field
            // stays as loaded, and FileNumber comes from LoadText, so a new note takes max+1.
            Note.FileNumber = (UInt16)FileNumber;
            Note.Text = nt.Text;
            Note.Tag = nt.Tag;
            Note.Color = nt.Color;
            FileManager.PutNote();
            // The index entry is rebuilt from the saved note, so the list and the filter see the
            // change at once.
            UpdateIndex();
        } // SaveNote()

        // fot Edit
        public void DeleteNote()
        {
            // Acts on whatever Note holds, so a prior GetText or LoadText must have loaded the
            // note to delete.
            Note.PrepareToDelete();
            FileManager.PutNote();
            UpdateIndex();
        } // DeleteNote()

        // fot Edit
        private void UpdateIndex()
        {
            IndexStruct indx;
            // IndexStruct is a value type, so every field is set here before the copy goes into
            // the list.
            indx.FileNumber  = Note.FileNumber;                 // from Note
            indx.Id2         = Note.Id2;                        // from Note
            indx.LastUpdate  = Note.LastUpdate;                 // from Note
            indx.Tag         = Note.Tag;                        // from Note
            indx.Color       = Note.Color;                      // from Note
            indx.Title       = GetTitle(Note.Text);             // after removal of 0x00 or 0x00 0x0D
            indx.SyncStatus  = Note.SyncStatus;                 // from Note
            indx.SecurityFlag = Note.SecurityFlag;
            // File number n lives at position n-1. With 12 entries, note 5 replaces entry 4, note
            // 13 is appended, and note 15 throws because it would leave a gap.
            int posindx = Note.FileNumber - 1;
            if (Indexes.Count > posindx)
            {
                if( Indexes[posindx].FileNumber != Note.FileNumber )
                {
                    throw new Exception("FileNumber mismatch in UpdateIndex() old");
                }
                // fileNumber match. old entry is adjusted
                Indexes[posindx] = indx;  // replace
            }
            else
            {
                if( (Indexes.Count + 1) != Note.FileNumber )
                {
                    throw new Exception("FileNumber mismatch in UpdateIndex() new");
                }
                // fileNumber match. new entry is comming to be added
                Indexes.Add( indx );   // add new
            }
        } // UpdateIndex()

        public int GetMaxFileNumber()
        {
            int ret_filenum = 0;
            // Scans from the end and skips trailing entries whose Id2 is 0; returns 0 when no such
            // entry exists, so the first new note becomes 1.
            for(int i = Indexes.Count-1; 0 <= i; i--)
            {
                if( 0 != Indexes[i].Id2 )
                {
                    ret_filenum = Indexes[i].FileNumber;
                    break;
                }
            }
            return ret_filenum;
        } // GetMaxFileNumber()

        private string GetTitle(string text)
        {
            // The title is cut at the first paragraph separator or at 50 characters, whichever
            // comes first.
            int cr_indx = text.IndexOf(ParagraphSeparator);
            int str_len = text.Length;
            // also check the length of the text
            if(0 > cr_indx && str_len <= 50)
            {
                return text;
            }
            else if(50 < cr_indx || (0 > cr_indx && 50 < str_len) )
            {
                return text.Substring(0, 50);
            }
            else
            {
                // A separator at position 0 to 50 cuts the title just before it; a separator at 0
                // gives an empty title.
                return text.Substring(0, cr_indx);
            }
        } // GetTitle()

        /******************************************************
         * add a tag name to the end of tag names
         * 
         * spaces are not removed currently
         ******************************************************/
        public bool AddTagName(string tagname)
        {
            int   tagcount;
            
            // the tagname should not be duplicated
            bool  found_dup = false;
            bool  found_empty = false;
            for(tagcount=0; tagcount<PageZero.TagsArray.Count; tagcount++)
            {
                // CompareTo is case-sensitive, so names that differ only in case are not counted
                // as duplicates.
                if(0 == tagname.CompareTo(PageZero.TagsArray[tagcount]))
                {
                    found_dup = true;
                    break;
                }
            }
            // A duplicate returns false and changes nothing.
            if(found_dup == false)
            {
                // find the tag table of blank, fill in
                for(tagcount=0; tagcount<PageZero.TagsArray.Count; tagcount++)
                {
                    // A slot cleared by DeleteTagEntry keeps its bit position, so the first blank
                    // one is reused before the list grows.
                    if(0 == PageZero.TagsArray[tagcount].Length)
                    {
                        // tagname is empty, fill in here
                        PageZero.TagsArray[tagcount] = tagname;
                        found_empty = true;
                        break;
                    }
                }
                
                // fill in for new. max 16 currently
                if(found_empty == false && tagcount < 16)
                {
                    PageZero.TagsArray.Add(tagname);
                    PageZero.TagNumbers.Add(tagcount);
                }
                
                // Clearing every bit marks the tag table as changed for every sync partner;
                // TagSyncDev reads a cleared host bit as host changed.
                PageZero.TagSyncStat = 0;         // always on while host
                
                // false when all 16 tags are in use
                return (found_empty || tagcount < 16);
            } // if(found_dup == false)
            else
            {
            	// Returned for a duplicate name.
            	return false;
            }
        } // AddTagName()

        private void DeleteTagEntryFromIndex( UInt16 tagbit )
        {
            UInt16 tag_mask;
            IndexStruct istruct;
            
            for(int cntIndx = 0; cntIndx < Indexes.Count; cntIndx++)
            {
                // Only entries that carry the bit being removed are touched.
                if(0 != (tagbit & Indexes[cntIndx].Tag))
                {
                    // The complement keeps every other tag: removing bit 0x0004 gives mask 0xFFFB.
                    tag_mask = (UInt16)(~tagbit);
                    // There is Entry of the tag which is supposed to delete.
                    // delete the tag from the index and the note file
                    istruct = Indexes[cntIndx];
                    istruct.Tag = (UInt16)(istruct.Tag & tag_mask);
                    // A cleared status marks the entry as changed since the last sync for every
                    // partner.
                    istruct.SyncStatus = 0;             // always on while host
                    // The changed copy of the struct must be written back or the list keeps the
                    // old value.
                    Indexes[cntIndx] = istruct;
                    // The same bit is stripped from the note file so disk and index agree.
                    DeleteTagEntryFromFile(Indexes[cntIndx].FileNumber, tag_mask);
                }
            } // for every indexes
        } // DeleteTagEntryFromIndex()

        private void DeleteTagEntryFromFile(int filenum, UInt16 tagmask)
        {
            // File number 0 is skipped. The call goes through LoadText, which replaces the shared
            // Note.
            if(0 < filenum)
            {
                LoadText(filenum);
                Note.Tag = (UInt16)(Note.Tag & tagmask);
                Note.SyncStatus = 0;
                FileManager.PutNote();
            }
        } // DeleteTagEntryFromFile()

        /******************************************************
         * delete tag entry
         * it is OK to delete an empty entry
         ******************************************************/
        public bool DeleteTagEntry(int index)
        {
            // index is a position in TagNumbers, not a bit number. With TagNumbers [0,3], index 1
            // blanks slot 3 and removes bit 0x0008.
            if(index < PageZero.TagNumbers.Count)
            {
                int indexed_num = PageZero.TagNumbers[index];
                // The slot is blanked rather than removed, so the bit numbers of the other tags
                // stay valid.
                PageZero.TagsArray[indexed_num] = "";
                PageZero.AdjustTagNumbers();
                // Marks the tag table as changed for every sync partner, as AddTagName does.
                PageZero.TagSyncStat = 0;
                UInt16 tagmask = (UInt16)(1 << indexed_num);
                DeleteTagEntryFromIndex(tagmask);
                // Any open editor and the visible list are updated too, since they may still show
                // the removed bit.
                MainList.DeleteTagEntryFromOpenedEditor(tagmask);
                MainList.UpdateListItems();    // the tag bit is probably in
    
                return true;
            }
            else
            {
                return false;
            }
        } // DeleteTagEntry()

        private void PutUndoBuffer()
        {
            // in order to avoid the case below, an older undo copy of the same note is erased.
            // 1. view note x -> 2. user selects tag v and redisplays -> 3. modification -> 4. GetUndoBuffer v(x) may mix note x and v.
            // make the undo buffer the returns to the condition front edit
            foreach( selviZaNote nt in UndoBuffer )
            {
                // Drops an earlier copy of the same note so each file keeps one undo entry; the
                // break ends the loop right after the Remove, before the enumerator moves on.
                if( nt.FileNumber == Note.FileNumber )
                {
                    UndoBuffer.Remove(nt);
                    break;
                }
            }
            // A clone is stored because Note is overwritten with the caller's edit right after
            // this call.
            UndoBuffer.Add( (selviZaNote)Note.Clone() );
            // The buffer holds at most 20 copies; the oldest is dropped first.
            if( 20 < UndoBuffer.Count )
            {
                UndoBuffer.RemoveAt(0);
            }
        } // PutUndoBuffer()
        
        public selviZaNote GetUndoBuffer( int filenum )
        {
            // Returns the stored object itself, not a copy, or null when the note has no undo
            // entry.
            foreach( selviZaNote nt in UndoBuffer )
            {
                if( nt.FileNumber == filenum )
                {
                    return nt;
                }
            }
            return null;
        } // GetUndoBuffer()

        public void SetDBUtilItems( ref DBStatus[] dbstat )
        {
            // Slot 0 describes the working database, slot 1 the backup.
            dbstat[0].NumberOfEntries = GetMaxFileNumber();
            dbstat[0].DBTimestamp     = PageZero.DBTimestamp;
            try
            {
                string in_buff;
                FileManager.ReadPageZero(out in_buff, true);
                long backup_epoch = 0;
                // If the backup header has no timestamp tag, ParseLong leaves 0.
                ParseLong(ref backup_epoch, in_buff, KDBTimeStart, KDBTimeEnd);
                dbstat[1].DBTimestamp     = backup_epoch;
                dbstat[1].NumberOfEntries = FileManager.GetMaxFileSavedDB();
            }
            catch(SystemException)
            {
                dbstat[1].NumberOfEntries = 0;
                dbstat[1].DBTimestamp     = 0;
            }
        } // SetDBUtilItems()

        public selviZaFileManager GetFileManager()
        {
            return FileManager;
        } // GetFileManager()

        public mirolixDeviceManager GetDeviceList()
        {
            // Opens the manager lazily before asking it for devices; errors are shown, not thrown.
            if(OpenDeviceManager() == true)
            {
                try
                {
                    DeviceManager.GetDevices();
                }
                catch(SystemException e)
                {
                    DisplayError(e.Message);
                }
            }
            return DeviceManager;
        } // GetDeviceList()

        public bool OpenDeviceManager()
        {
            bool ret_val = false;
            // Opens only once; later calls reuse the open instance and return true.
            if(DeviceManager == null)
            {
                // The instance is stored before Open is called, so DeviceManager is no longer null
                // even when Open throws.
                DeviceManager = new mirolixDeviceManager();
                try
                {
                    DeviceManager.Open();
                    ret_val = true;
                }
                catch(SystemException e)
                {
                    DisplayError(e.Message);
                }
            }
            else
            {
            	ret_val = true;
            }
            
            return ret_val;
        } // OpenDeviceManager()

        public void CloseDeviceManager()
        {
            if(DeviceManager != null)
            {
            	try
            	{
                    DeviceManager.Close();
            	}
            	catch(SystemException e)
            	{
                    DisplayError(e.Message);
            	}
                // Set to null even if Close threw, so the next OpenDeviceManager creates a fresh
                // instance.
                DeviceManager = null;
            }
        } // CloseDeviceManager()

        // device type select dialog
        // p-08D, p-08E, holder,
        // *** SyncInformation that is registrated for sync ***
        public int FindSyncDevice()
        {
            int counter = 0;
            int ret_indx = -1;
            if(DeviceManager != null)
            {
                for(int i=0; i<PageZero.SyncInfo.Count; i++)
                {
                    if(DeviceManager.CheckDeviceSerial(PageZero.SyncInfo[i].DeviceSerial) == true)
                    {
                        ret_indx = i;
                        counter++;
                    }
                }
            }
            if(counter > 1)
            {
                ret_indx = -counter;
            }
            return ret_indx;
        } // FindSyncDevice()

        public int CheckRegist(string ser)
        {
            int ret_val = -1;
            // Returns the position of the first registration with an exactly equal serial, or -1
            // when there is none.
            for(int i=0; i<PageZero.SyncInfo.Count; i++)
            {
                if(0 == ser.CompareTo(PageZero.SyncInfo[i].DeviceSerial))
                {
                    ret_val = i;
                    break;
                }
            }
            return ret_val;
        } // CheckRegist()

        /*******************************************************
         * <SyncInfo>
         *   <DevEnt><DevName>412TA00001</DevName><Serial>S20911120615</Serial><LastSync>1432983988</LastSync><BitMask>1</BitMask><Drive>1</Drive><NumOfMod>2</NumOfMod></DevEnt>
         *   <DevEnt><DevName>412TA00002</DevName><Serial>S20911120616</Serial><LastSync>1432983989</LastSync><BitMask>2</BitMask><Drive>1</Drive><NumOfMod>3</NumOfMod></DevEnt>
         * </SyncInfo>
         *******************************************************/ 
        public bool RegistDevice(string name, string ser, int drv)
        {
            // Up to 8 devices can be registered, one per bit of the byte mask.
            if(8 <= PageZero.SyncInfo.Count)
            {
                return false;
            }

            byte bit_mask = 0;
            int  cntList;
            for(cntList=0; cntList<PageZero.SyncInfo.Count; cntList++)
            {
                if(0 == ser.CompareTo(PageZero.SyncInfo[cntList].DeviceSerial))
                {
                    return false;
                }
                // Collects the bits already in use and rejects a serial that is already
                // registered.
                bit_mask = (byte)(bit_mask | PageZero.SyncInfo[cntList].BitMask);
            }
            byte new_mask = 0;
            // Takes the lowest free bit: masks 1, 2 and 8 combine to 0x0B, so the new device gets
            // 0x04.
            for(cntList=0; cntList<8; cntList++)
            {
                if(0 == (bit_mask & (1 << cntList)))
                {
                    new_mask = (byte)(1 << cntList);
                    break;
                }
            }
            if(0 == new_mask)
            {
                return false;
            }

            SyncInformation sistruct;
            sistruct.DeviceName    = name;
            sistruct.DeviceSerial  = ser;
            // LastSync starts at 0 until a copy or sync stores a time.
            sistruct.LastSync      = 0;
            sistruct.BitMask       = new_mask;
            sistruct.Drive         = drv;
            sistruct.DBDir         = "";
            PageZero.SyncInfo.Add(sistruct);

            return true;
        } // RegistDevice()

        /// <summary>
        /// Registers this computer and database directory in the device's header, DevPageZero,
        /// which must be set beforehand. SyncTime is set here, and UpdateHostSyncTime later writes
        /// the same value into the host header.
        /// </summary>
        public bool RegistHost()
        {
            string dev_name = SystemInformation.ComputerName;
            string db_dir   = FileManager.DBDir;
            
            SyncTime = DateTime2Epoch(DateTime.UtcNow);

            SyncInformation sistruct;
            int  cntList;
            for(cntList=0; cntList<DevPageZero.SyncInfo.Count; cntList++)
            {
                // A host entry is identified by computer name plus database directory, so two
                // databases on one PC get separate bits.
                if( 0 == DevPageZero.SyncInfo[cntList].DeviceName.CompareTo(dev_name) 
                &&  0 == DevPageZero.SyncInfo[cntList].DBDir.CompareTo(db_dir)
                )
                {
                    // DB entry for the PC name hit
                    sistruct = DevPageZero.SyncInfo[cntList];
                    // An existing entry keeps its bit and only gets the new sync time.
                    sistruct.LastSync = SyncTime;
                    DevPageZero.SyncInfo[cntList] = sistruct;
                    DevSyncMask = sistruct.BitMask;
                    return true;
                }
            }

            // need to add a new entry
            if(7 < DevPageZero.SyncInfo.Count)  // all 8 entries are occupied
            {
                DisplayError(Properties.Resources.ErrSyncDevTooManyHosts);
                return false;
            }
            byte bit_mask = 0;
            for(cntList=0; cntList<DevPageZero.SyncInfo.Count; cntList++)
            {
                bit_mask = (byte)(bit_mask | DevPageZero.SyncInfo[cntList].BitMask);
            }
            byte new_mask = 0;
            for(cntList=0; cntList<8; cntList++)
            {
                if(0 == (bit_mask & (1 << cntList)))
                {
                    new_mask = (byte)(1 << cntList);
                    break;
                }
            }
            if(0 == new_mask)
            {
                return false;
            }
            
            sistruct.DeviceName    = dev_name;
            sistruct.LastSync      = SyncTime;
            sistruct.BitMask       = DevSyncMask = new_mask;
            sistruct.DBDir         = db_dir;
            // Drive -1 and an empty serial set a host entry apart from device entries.
            sistruct.Drive         = -1;
            sistruct.DeviceSerial  = "";
            DevPageZero.SyncInfo.Add(sistruct);
            
            return true;
        } // RegistHost()

        public bool RemoveDevice(string ser)
        {
            bool ret_val = false;
            for(int i=0; i<PageZero.SyncInfo.Count; i++)
            {
                // Removes the registrations whose serial matches and returns true if any was
                // removed.
                if(0 == ser.CompareTo(PageZero.SyncInfo[i].DeviceSerial))
                {
                    PageZero.SyncInfo.RemoveAt(i);
                    ret_val = true;
                }
            }
            return ret_val;
        } // RemoveDevice()

        // implement zero page reading and parsing
        public selviZaPageZero GetDevicePageZero(string ser, int drv)
        {
            // Converts the drive number to the device database path; drives other than 0 and 1
            // give a null path.
            return GetDevicePageZero(ser, GetDevDBPath(drv));
        } // GetDevicePageZero()

        public selviZaPageZero GetDevicePageZero(string ser, string path)
        {
            string in_buff = "";
            selviZaPageZero dev_pz = null;
            bool f = false;
            bool is_manager_opened = false;
            // If no manager was open, one is opened just for this read and closed again at the
            // end.
            if(DeviceManager == null)
            {
                OpenDeviceManager();
                is_manager_opened = true;
            }
            if(DeviceManager != null)
            {
                try
                {
                    int delay_time = 0;
                    int retry_count = 7;
                    do
                    {
                        f = DeviceManager.ReadFile(ser, path, "ptsne00000.db", out in_buff, delay_time);
                        // A successful read that lacks the closing tag counts as incomplete. It is
                        // read again with delay 64, up to 7 retries and so 8 reads in all, each
                        // retry logged.
                        if( true == f &&
                            0 > in_buff.IndexOf(KSelviZaEnd, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if(0 < retry_count--)
                            {
                                // delay to retry
                                delay_time = 64;
                                WriteLog("GetDevicePageZero SER=" + ser + " PATH=" + path);
                            }
                            else
                            {
                                DisplayError("Retry counts exceeded at GetDevicePageZero. The device has may have potential problems.");
                                delay_time = 0;
                            }
                        }
                        else
                        {
                            delay_time = 0;
                        }
                    }
                    while (0 < delay_time); // retry control
                }
                catch(SystemException e)
                {
                    DisplayError(e.Message);
                }
                // The header is parsed only when the last read succeeded; otherwise null is
                // returned.
                if(f == true)
                {
                    dev_pz = new selviZaPageZero();
                    // Device mode is set before parsing so the header is read in the device's
                    // layout.
                    dev_pz.DeviceMode = true;
                    dev_pz.ParsePageZero(in_buff);
                }
            }
            if(is_manager_opened == true)
            {
                CloseDeviceManager();
            }
            return dev_pz;
        } // GetDevicePageZero()

        public string GetDevDBPath(int drv)
        {
            string DBPath = null;
            // Drive 0 and 1 map to fixed device paths; any other value returns null, which
            // PrepDBSyncDev reports.
            switch(drv)
            {
            case 0x00:
                DBPath = @"\\C:\Data\Others\selviZa\MainDB\";
                break;
            case 0x01:
                DBPath = @"\\E:\Others\selviZa\MainDB\";
                break;
            }
            return DBPath;
        } // GetDevDBPath()

        public bool GetLock(string ser, int drv)
        {
            // Like GetDevicePageZero, opens a manager only for this call when none is open and
            // closes it afterwards.
            bool is_manager_opened = false;
            if(DeviceManager == null)
            {
                OpenDeviceManager();
                is_manager_opened = true;
            }
            bool ret_val = GetLock(ser, GetDevDBPath(drv));
            if(is_manager_opened == true)
            {
                CloseDeviceManager();
            }
            return ret_val;
        } // GetLock()

        private bool GetLock(string ser, string devpath)
        {
            try
            {
                // The lock file is written only when ReadLockFile allows it; errors are shown and
                // give false.
                if(true == ReadLockFile(ser, devpath))
                {
                    WriteLockFile(ser, devpath);
                    return true;
                }
            }
            catch (SystemException e)
            {
                DisplayError(e.Message);
            }
            return false;
        } // GetLock()
        
        public bool ReadLockFile(string ser, int drv)
        {
            // Public wrapper that opens a temporary manager when needed and turns errors into a
            // message and false.
            bool ret_val = false;
            bool is_manager_opened = false;
            if(DeviceManager == null)
            {
                OpenDeviceManager();
                is_manager_opened = true;
            }
            try
            {
                ret_val = ReadLockFile(ser, GetDevDBPath(drv));
            }
            catch(SystemException e)
            {
                DisplayError(e.Message);
            }
            if(is_manager_opened == true)
            {
                CloseDeviceManager();
            }
            return ret_val;
        } // ReadLockFile()

        private bool ReadLockFile(string ser, string devpath)
        {
            string in_buff;
            bool f;
            int delay_time = 0;
            int retry_count = 7;
            do
            {
                // Same incomplete-read retry as GetDevicePageZero: up to 7 retries with delay 64.
                f = DeviceManager.ReadFile(ser, devpath, "selviZa.lk", out in_buff, delay_time);
                if( true == f &&
                    0 > in_buff.IndexOf(KSelviZaEnd, StringComparison.CurrentCultureIgnoreCase))
                {
                    if(0 < retry_count--)
                    {
                        // delay to retry
                        delay_time = 64;
                        WriteLog("ReadLockFile SER=" + ser + " PATH=" + devpath);
                    }
                    else
                    {
                        DisplayError("Retry counts exceeded at ReadLockFile. The device has may have potential problems.");
                        delay_time = 0;
                    }
                }
                else
                {
                    delay_time = 0;
                }
            }
            while (0 < delay_time); // retry control
            
            // A missing lock file returns true, which means the device is free.
            if(f == true)
            {
                // lk file already exists
                string dev_name = PageZero.ParseTagValue(in_buff, KNameStart, KNameEnd);
                string db_dir   = PageZero.ParseTagValue(in_buff, KDBDirStart, KDBDirEnd);
                long   xtime    = 0;
                PageZero.ParseLong(ref xtime, in_buff, KTimeStart, KTimeEnd);
                // A lock written by this computer for this database directory is accepted without
                // asking.
                if(   0 == dev_name.CompareTo(SystemInformation.ComputerName) 
                   && 0 == db_dir.CompareTo(FileManager.DBDir) )
                {
                    // locked by this host and this DB directory
                    return true;
                }
                // someone else use my directory
                string msg, sb;
                DateTime ep2dt = Epoch2DateTime(xtime);
                sb = ep2dt.ToLocalTime().ToString();
                // Name "*" selects the message for a lock set by the device; any other name shows
                // which computer and directory hold it. The lock time is shown in local time.
                if(0 == dev_name.CompareTo("*"))
                {
                    msg = string.Format(Properties.Resources.MsgLockedDevice, sb);
                }
                else
                {
                    msg = string.Format(Properties.Resources.MsgLockedByOther
                        , dev_name, db_dir, sb);
                }

                // The prompt asks whether to stop, so answering No means go ahead and returns
                // true.
                return DialogResult.No == MessageBox.Show(msg, Properties.Resources.TitleLockedDevice,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            } // if(f == true) // lk file already exists
            return true;
        } // ReadLockFile()
        
        public void WriteLockFile(string ser, string devpath)
        {
            // Serial and path are kept so DeleteLockFile can later remove the same file.
            DevSerial = ser;
            DevTargetPath = devpath;
            long stime = DateTime2Epoch(DateTime.UtcNow);

            // Produces one line in the form
            // <SELVIZA><NAME>…</NAME><DBDIR>…</DBDIR><TIME>seconds</TIME></SELVIZA>, which
            // ReadLockFile parses.
            StringBuilder temp_buff = new StringBuilder();
            temp_buff.Append(KSelviZaStart);
            temp_buff.Append(KNameStart);
            temp_buff.Append(SystemInformation.ComputerName);         // KNameStart
            temp_buff.Append(KNameEnd);                       // KNameEnd
            temp_buff.Append(KDBDirStart);
            temp_buff.Append(FileManager.DBDir);              // KDBDirStart
            temp_buff.Append(KDBDirEnd);                      // KDBDirEnd
            temp_buff.Append(KTimeStart);
            temp_buff.Append(stime);                          // TimeStart
            temp_buff.Append(KTimeEnd);                       // TimeEnd
            temp_buff.Append(KSelviZaEnd);                   // KSelviZaEnd

            // Encoded as UTF-16 like the database files, matching the Unicode text the device
            // reader returns.
            Encoding DBEncoding = Encoding.Unicode;
            byte[] out_buff = DBEncoding.GetBytes(temp_buff.ToString());
            DeviceManager.WriteFile(ser, devpath, "selviZa.lk", out_buff);
        } // WriteLockFile()
        
        public void DeleteLockFile()
        {
            try
            {
                // Uses the serial and path stored by the last WriteLockFile or prepare step.
                DeviceManager.DeleteFile(DevSerial, DevTargetPath, "selviZa.lk");
            }
            catch(SystemException e)
            {
                DisplayError(e.Message);
            }
        } // DeleteLockFile()
        
        public bool PrepDBCopyToDev(string ser, int drv)
        {
            if(DeviceManager == null)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "DeviceManager not opened");
                return false;
            }
            string DBPath;
            string DBDir       = @"selviZa\";
            // The current highest file number is fixed here as the loop limit for DBCopyToDev.
            MaxFileNumber      = GetMaxFileNumber();
            switch(drv)
            {
            case 0x00:
                DBPath = @"\\C:\Data\Others\";
                break;
            case 0x01:
                DBPath = @"\\E:\Others\";
                break;
            default:
                return false;
            }
            DevTargetPath  = DBPath + DBDir + @"MainDB\";
            // The device header is a copy of the host header, made by serializing and parsing,
            // with all sync registrations cleared. RegistHost then adds this host as its first
            // entry.
            DevPageZero    = new selviZaPageZero();
            DevPageZero.DeviceMode = true;
            DevPageZero.ParsePageZero(PageZero.GetPageZero());
            DevPageZero.SyncInfo.Clear();

            try
            {
                // The && chain stops at the first false: host registration, then deleting and
                // recreating the database folders. The lock file is written only if every step
                // succeeded.
                if(   true == RegistHost()                                     // added DevSyncMask and SyncTime
                   && true == DeviceManager.DeleteFolder(ser, DBPath+DBDir, "MainDB")
                   && true == DeviceManager.CreateFolder(ser, DBPath, DBDir)
                   && true == DeviceManager.CreateFolder(ser, DBPath+DBDir, "MainDB"))
                {
                    WriteLockFile(ser, DevTargetPath);      // marking "LK" file
                    return true;
                }
            }
            catch(SystemException e)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + e.Message);
            }
            return false;
        } // PrepDBCopyToDev()

        public bool DBCopyToDev(string ser, int drv, ref int indx)
        {
            // The caller loops while this returns true; it stops once indx passes MaxFileNumber or
            // when no prepare step has set a target path.
            if(MaxFileNumber < indx)
            {
                return false;
            }
            if(DevTargetPath.Length == 0)
            {
                return false;
            }
            if(DeviceManager == null)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "DeviceManager not opened");
                return false;
            }
            try
            {
                int remains = 0;
                // Loads the cache block that starts at indx; the device file is written only when
                // remains is 0.
                FileManager.LoadCache(indx, ref remains, false);
                if(0 == remains)
                {
                    // files in the cache is only "ptsnc#####.db" in the main DB
                    FileManager.SaveSyncStatus();
                    string ffn = string.Format("ptsnc{0:D5}.db", indx);
                    DeviceManager.WriteFile(ser, DevTargetPath, ffn, FileManager.GetBinNotes());
                    FileManager.RestoreSyncStatus(HostSyncMask);
                    FileManager.PutNote();
                }
            }
            catch(SystemException e)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + @"(1) " + e.Message);
            }
            // prepare for the next file
            indx = indx + FileManager.GetNumberOfCacheEntries();
            return true;
        } // DBCopyToDev()

        public void DevWritePageZero(string ser, int drv)
        {
            if(DeviceManager == null)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "DeviceManager not opened");
                return;
            }
            // The header is written after the note files with the MaxFileNumber and DevSyncMask
            // from the copy.
            DevPageZero.MaxFileNumber = MaxFileNumber;
            DevPageZero.DevSyncMask   = DevSyncMask;
            string out_buff = DevPageZero.GetPageZero();
            Encoding DBEncoding = Encoding.Unicode;
            byte[] out_buff_bin = DBEncoding.GetBytes(out_buff);
            try
            {
                DeviceManager.WriteFile(ser, DevTargetPath, "ptsne00000.db", out_buff_bin);
            }
            catch(SystemException e)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "(2) " + e.Message);
            }
        } // DevWritePageZero()

        public void UpdateHostSyncTime(int indx)
        {
            try
            {
                // Stores the same SyncTime the device header received, so both LastSync values
                // match; PrepDBSyncDev checks that they do.
                PageZero.SetSyncTime(indx, SyncTime);    // indx is device entry
                WritePageZero();
            }
            catch(SystemException e)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "(3) " + e.Message);
            }
        } // UpdateHostSyncTime()

        public bool PrepDBCopyFromDev(string ser, int drv, int max)
        {
            if(DeviceManager == null)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "DeviceManager not opened");
                return false;
            }
            // The caller supplies the number of files to read, usually the device header's
            // MaxFileNumber.
            MaxFileNumber  = max;
            DevTargetPath  = GetDevDBPath(drv);
            try
            {
                // The lock is taken before anything local is touched, so a refused lock leaves the
                // local database intact.
                if(false == GetLock(ser, DevTargetPath))
                {
                    return false;
                }
                // local ptsnc files have to be deleted here
                FileManager.DeleteDB(0);
            }
            catch(SystemException e)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + e.Message);
                return false;
            }
            return true;
        } // PrepDBCopyFromDev()

        public bool DBCopyFromDev(string ser, int drv, ref int indx)
        {
            if(MaxFileNumber < indx)
            {
                return false;
            }
            if(DevTargetPath.Length == 0)
            {
                return false;
            }
            if(DeviceManager == null)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + "DeviceManager not opened");
                return false;
            }
            try
            {
                byte[] in_buff;
                int delay_time = 0;
                int retry_count = 7;
                string in_fn = string.Format("ptsnc{0:D5}.db", indx);
                do
                {
                    DeviceManager.ReadFile(ser, DevTargetPath, in_fn, out in_buff, delay_time);
                    // A null buffer means no such file on the device, which ends the copy loop.
                    if(null == in_buff)
                    {
                        return false;
                    }
                    // PutCacheBin returns a positive value when the data is incomplete; that value
                    // becomes the delay for the next read, up to 7 retries.
                    delay_time = FileManager.PutCacheBin(indx, in_buff);
                    if(0 < delay_time)
                    {
                        if(0 < retry_count--)
                        {
                            // delay to retry
                            WriteLog("Device Read Shortage. SER=" + ser + " FN=" + in_fn + " REMAIN=" + delay_time);
                        }
                        else
                        {
                            DisplayError("Retry counts exceeded during reading " + in_fn + ". The device has may have potential problems.");
                            delay_time = 0;
                        }
                    }
                }
                while (0 < delay_time);
                // Copied notes get this host's sync mask before being written locally.
                FileManager.SetSyncStatus(HostSyncMask);
                FileManager.PutNote();
            }
            catch(SystemException e)
            {
                DisplayError(Properties.Resources.ErrDBCopyDev + e.Message);
                return false;
            }
            // prepare for the next file
            indx = indx + FileManager.GetNumberOfCacheEntries();
            return true;
        } // DBCopyFromDev()

        // called in Form1
        public bool PrepDBSyncDev(int syncInfoIndx)
        {
            // Resets per-sync state: the dialog position, saved conflict notes and the list of
            // written files.
            SyncConflictLoc.X = SyncConflictLoc.Y = -1;
            SyncAddNotes.Clear();
            SyncFileNumber.Clear();
            
            // use memo to get drive number
            DevTargetPath  = GetDevDBPath(PageZero.SyncInfo[syncInfoIndx].Drive);
            if(DevTargetPath == null)
            {
                DisplayError(Properties.Resources.ErrNoDeviceDBDir);
                return false;
            }
            DevSerial      = PageZero.SyncInfo[syncInfoIndx].DeviceSerial;
            
            // get page zero from the device
            DevPageZero    = GetDevicePageZero(DevSerial, DevTargetPath);
            
            // Sync stops before any change when the device header is missing, has an error, or
            // already asks for a rebuild.
            if(null == DevPageZero)
            {
                DisplayError("GetDevicePageZero fail. Possibly no DB file on the device");
                return false;
            }
            if(DevPageZero.DBError != 0)
            {
                DisplayError(Properties.Resources.ErrDevDBVersion);
                return false;
            }
            if(DevPageZero.RebuildRequest == true)
            {
                DisplayError(Properties.Resources.ErrDevRebuildReq);
                return false;
            }
            // device sanity cheak OK
            
            bool new_host = true;
            string comp_name = SystemInformation.ComputerName;
            string db_dir    = FileManager.DBDir;
            int devSyncIndx = -1;
            for(int i=0; i<DevPageZero.SyncInfo.Count; i++)
            {
                // This host is found on the device by computer name and database directory, as in
                // RegistHost.
                if( 0 == DevPageZero.SyncInfo[i].DeviceName.CompareTo(comp_name) &&
                    0 == DevPageZero.SyncInfo[i].DBDir.CompareTo(db_dir) )
                {
                    devSyncIndx = i;
                    new_host = false;
                    break;
                }
            } // for each sync information
            if(true == new_host)
            {
                // host is new to device, no sync status about host
                DisplayError(Properties.Resources.ErrSyncNoHostReg);
                return false;
            }
            // Different LastSync values on host and device mean the two did not finish the same
            // sync. Both times are shown in local time, and only OK continues.
            if( DevPageZero.SyncInfo[devSyncIndx].LastSync !=
                PageZero.SyncInfo[syncInfoIndx].LastSync )
            {
                string out_buff = string.Format(Properties.Resources.MsgSyncOutOfSync,
                    comp_name,
                    Epoch2DateTime(PageZero.SyncInfo[syncInfoIndx].LastSync).ToLocalTime().ToString(),
                    PageZero.SyncInfo[syncInfoIndx].DeviceName,
                    Epoch2DateTime(DevPageZero.SyncInfo[devSyncIndx].LastSync).ToLocalTime().ToString());
                if(DialogResult.OK != MessageBox.Show(out_buff, Properties.Resources.TitleSync,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                {
                    return false;
                }
            }
            HostSyncMask = PageZero.SyncInfo[syncInfoIndx].BitMask;
            DevSyncMask = DevPageZero.SyncInfo[devSyncIndx].BitMask;
            // everything ready in the memo, erase sync info and proceed the sync process
            DevPageZero.SetRebuildRequest = false;
            // count up DevPageZero.MaxFileNumber for the new data which is added at the other PC during you being synched
            if(MaxFileNumber < DevPageZero.MaxFileNumber)
            {
                MaxFileNumber = DevPageZero.MaxFileNumber;
            }
            SyncTime = DateTime2Epoch(DateTime.UtcNow);
            // The new sync time goes into this host's device entry; UpdateHostSyncTime later
            // stores it on the host side.
            DevPageZero.SetSyncTime(devSyncIndx, SyncTime);
            // Every counter is zeroed so the counting passes start from nothing.
            DevSyncStatics.Conflict = 0;
            DevSyncStatics.DevMod = 0;
            DevSyncStatics.HostMod = 0;
            DevSyncStatics.DevAdd = 0;
            DevSyncStatics.HostAdd = 0;
            DevSyncStatics.TagConflict = 0;
            DevSyncStatics.TagDev = 0;
            DevSyncStatics.TagHost = 0;
            DevSyncStatics.HostDel = 0;
            DevSyncStatics.DevDel = 0;
            
            // The device manager receives the file manager before DBSyncDev reads notes through
            // it.
            DeviceManager.SetFileManager(FileManager);
            
            return true;
        } // PrepDBSyncDev()

        // within calling PrepDBSync
        public void TagSyncDev(int test, int syncInfoIndx)
        {
            // Compares as many slots as the longer table has; a missing slot counts as "".
            int maxTags = PageZero.TagsArray.Count;
            if(maxTags < DevPageZero.TagsArray.Count)
            {
                maxTags = DevPageZero.TagsArray.Count;
            }
            
            bool is_dev_win = false;
            bool is_pc_win = false;
            bool is_conflict = false;
            string pc_tag, dev_tag;
            int count=0;

            // A set bit means that side's tag table is unchanged since the last sync. Host bit
            // clear and device bit set makes is_dev_win, so host tags go to the device; the
            // opposite makes is_pc_win; equal bits make a conflict.
            int pc_win_day = (0 == (HostSyncMask & PageZero.TagSyncStat)   ? 0 : 1);
            int dev_win_day = (0 == (DevSyncMask & DevPageZero.TagSyncStat) ? 0 : 1);
            
            if(0 == pc_win_day && 1 == dev_win_day)
            {
                is_dev_win = true;
            }
            else if(1 == pc_win_day && 0 == dev_win_day)
            {
                is_pc_win = true;
            }
            else
            {
                is_conflict = true;
            }
            for(int indx = 0; indx < maxTags; indx++)
            {
                if(indx < PageZero.TagsArray.Count)
                {
                    pc_tag = PageZero.TagsArray[indx];
                }
                else
                {
                    pc_tag = "";
                }
                if(indx < DevPageZero.TagsArray.Count)
                {
                    dev_tag = DevPageZero.TagsArray[indx];
                }
                else
                {
                    dev_tag = "";
                }
                // count is the number of slots whose names differ: host [a,b] against device
                // [a,c,d] gives 2.
                if(0 != pc_tag.CompareTo(dev_tag))
                {
                    count++;
                }
            }
            
            // The counting pass only adds count to the category chosen above and changes no data.
            if(0 == test)
            {
                // check the type conflict
                if(is_dev_win == true)
                {
                    DevSyncStatics.TagDev = DevSyncStatics.TagDev + count;
                }
                else if(is_pc_win == true)
                {
                    DevSyncStatics.TagHost = DevSyncStatics.TagHost + count;
                }
                else if(is_conflict == true)
                {
                    DevSyncStatics.TagConflict = DevSyncStatics.TagConflict + count;
                }
            }
            else
            {
                // A conflict shows the dialog only when the names differ. Both tag lists are
                // handed to it by reference.
                if(is_conflict == true && 0 < count)
                {
                    selviZaTagConflict dlg_tag_sync = new selviZaTagConflict();
                    dlg_tag_sync.PCTags = PageZero.TagsArray;
                    dlg_tag_sync.DevTags = DevPageZero.TagsArray;
                    dlg_tag_sync.ShowDialog();
                    if(dlg_tag_sync.Devmod == true)
                    {
                        // When the dialog chooses the host side, the device's tag numbers are
                        // rebuilt from the host's, first adding host numbers for any slots that
                        // lack one.
                        DevPageZero.TagNumbers.Clear();
                        for(int ix = 0; ix < PageZero.TagsArray.Count; ix++)
                        {
                            if(ix >= PageZero.TagNumbers.Count)
                                PageZero.TagNumbers.Add(ix);
                            DevPageZero.TagNumbers.Add(PageZero.TagNumbers[ix]);
                        }
                    }
                    else if(dlg_tag_sync.PCmod == true)
                    {
                        PageZero.TagNumbers.Clear();
                        for(int ix = 0; ix < DevPageZero.TagsArray.Count; ix++)
                        {
                            if(ix >= DevPageZero.TagNumbers.Count)
                                DevPageZero.TagNumbers.Add(ix);
                            PageZero.TagNumbers.Add(DevPageZero.TagNumbers[ix]);
                        }
                    }
                    // Tag numbers are adjusted after either choice so they match the names again.
                    PageZero.AdjustTagNumbers();
                }
                else if(is_dev_win == true)
                {
                    // Device table replaced by the host's tag names and numbers.
                    DevPageZero.TagsArray.Clear();
                    DevPageZero.TagNumbers.Clear();
                    for(int ix = 0; ix < PageZero.TagsArray.Count; ix++)
                    {
                        DevPageZero.TagsArray.Add(PageZero.TagsArray[ix]);
                    }
                    for(int ix = 0; ix < PageZero.TagNumbers.Count; ix++)
                    {
                        DevPageZero.TagNumbers.Add(PageZero.TagNumbers[ix]);
                    }
                }
                else if(is_pc_win == true)
                {
                    // Host table replaced by the device's.
                    PageZero.TagsArray.Clear();
                    PageZero.TagNumbers.Clear();
                    for(int ix = 0; ix < DevPageZero.TagsArray.Count; ix++)
                    {
                        PageZero.TagsArray.Add(DevPageZero.TagsArray[ix]);
                    }
                    for(int ix = 0; ix < DevPageZero.TagNumbers.Count; ix++)
                    {
                        PageZero.TagNumbers.Add(DevPageZero.TagNumbers[ix]);
                    }
                }
            } // if(0 == test)
        } // TagSyncDev()
        
        // within calling PrepDBSync
        // ptsnc xxxxx .db file sync with device
        // indx:    .db file index
        public bool DBSyncDev(int test, int syncInfoIndx, int indx)
        {
            bool d_is_empty = false;
            bool h_is_empty = false;

            bool d_is_added = false;
            bool h_is_added = false;
            bool d_is_win = false;
            bool h_is_win = false;
            bool is_conflict = false;

            selviZaNote d_nt = null;
            try
            {
                // indx is zero-based, and the note file number is indx+1. A device read error
                // returns false with nothing changed.
                DeviceManager.GetNote(indx + 1, ref d_nt, DevSerial, DevTargetPath );
            }
            catch(SystemException e)
            {
                DisplayError(e.Message);
                return false;
            }
            if(null == d_nt)
            {
                d_is_empty = true;
            }

            // Positions past the host index count as empty on the host side.
            if(indx >= Indexes.Count)
            {
                h_is_empty = true;
            }

            // if both notes are empty, there is no need for process.
            if(d_is_empty == true && h_is_empty == true)
            {
                // Returns false when neither side has this note; it returns true in every other
                // case, even when no change is needed.
                return false;
            }
            
            if(d_is_empty == false && h_is_empty == true)
            {
                // If one side lacks the note, the other side's note is added only when its Id2 is
                // non-zero.
                if(0 != d_nt.Id2)
                {
                    // host not exist, device alive
                    h_is_added = true;
                }
            }
            else if(d_is_empty == true && h_is_empty == false)
            {
                if(0 != Indexes[indx].Id2)
                {
                    // host alive, device not exist
                    d_is_added = true;
                }
            }
            else    // (d_is_empty == false && h_is_empty == false)
            {
                UInt32 key;
                // Notes differ if LastUpdate, Color, Id2 or Tag differ, or any SecurityFlag bit
                // other than bit 0 (254 masks it out). When all match, every flag stays false.
                if( ( (key=d_nt.LastUpdate)   != Indexes[indx].LastUpdate    ||
                      d_nt.Color        != Indexes[indx].Color                       ||
                      d_nt.Id2          != Indexes[indx].Id2                         ||
                      d_nt.Tag          != Indexes[indx].Tag                         ||
                      (254 & d_nt.SecurityFlag) != (254 & Indexes[indx].SecurityFlag)
                    )
                )   // last LastUpdate has to be checked for match by 4byte base timestamp
                {
                    // mismatch found
                    int pc_win_day = (0 == (HostSyncMask & Indexes[indx].SyncStatus)   ? 0 : 1);
                    int dev_win_day = (0 == (DevSyncMask & d_nt.SyncStatus) ? 0 : 1);
                    // Host newer: a device slot with Id2 0 is filled from the host. If the device
                    // is alive but the host is empty, it is a conflict. If both are alive the
                    // device takes the host copy only when the host bit is clear and the device
                    // bit set. Example: host 1000, device 900, those bits, gives d_is_win.
                    if(key < Indexes[indx].LastUpdate)    // host is newer
                    {
                        if(d_nt.Id2 == 0 && Indexes[indx].Id2 != 0)
                        {
                            // host alive, dev empty
                            d_is_added = true;
                        }
                        else if(d_nt.Id2 != 0 && Indexes[indx].Id2 == 0)
                        {
                            // host empty, dev alive
                            is_conflict = true;
                        }
                        else if(d_nt.Id2 != 0 && Indexes[indx].Id2 != 0)
                        {
                            // both alive
                            if(pc_win_day == 0 && 1 == dev_win_day)
                            {
                                d_is_win = true;
                            }
                            else
                            {
                                is_conflict = true;
                            }
                        }
                    }
                    else if(key > Indexes[indx].LastUpdate)   // device is newer
                    {
                        if(d_nt.Id2 == 0 && Indexes[indx].Id2 != 0)
                        {
                            // host alive, dev empty
                            is_conflict = true;
                        }
                        else if(d_nt.Id2 != 0 && Indexes[indx].Id2 == 0)
                        {
                            // host empty, dev alive
                            h_is_added = true;
                        }
                        else if(d_nt.Id2 != 0 && Indexes[indx].Id2 != 0)
                        {
                            // both alive
                            if(pc_win_day == 1 && 0 == dev_win_day)
                            {
                                h_is_win = true;
                            }
                            else
                            {
                                is_conflict = true;
                            }
                        }
                    }
                    else    // same LastUpdate
                    {
                        // Equal timestamps: the sync bits alone decide, as in the tag comparison;
                        // equal bits are a conflict.
                        if(0 == pc_win_day && 1 == dev_win_day)
                        {
                            d_is_win = true;
                        }
                        else if(1 == pc_win_day && 0 == dev_win_day)
                        {
                            h_is_win = true;
                        }
                        else
                        {
                            is_conflict = true;
                        }
                    }
                } // last update check
            }
            selviZaNote h_nt;
            if(test == 0)
            {
                // check the type conflict
                if(d_is_added == true)
                {
                    DevSyncStatics.DevAdd = DevSyncStatics.DevAdd + 1;
                }
                else if(h_is_added == true)
                {
                    DevSyncStatics.HostAdd = DevSyncStatics.HostAdd + 1;
                }
                else if(d_is_win == true)
                {
                    // A device win where the host entry is deleted but the device note is live is
                    // counted as a device deletion.
                    if(selviZaNote.KIdDeleted == Indexes[indx].Id2 && selviZaNote.KIdLive == d_nt.Id2)
                    {
                        DevSyncStatics.DevDel = DevSyncStatics.DevDel + 1;
                    }
                    else
                    {
                        DevSyncStatics.DevMod = DevSyncStatics.DevMod + 1;
                    }
                }
                else if(h_is_win == true)
                {
                    if(selviZaNote.KIdDeleted == d_nt.Id2 && selviZaNote.KIdLive == Indexes[indx].Id2)
                    {
                        DevSyncStatics.HostDel = DevSyncStatics.HostDel + 1;
                    }
                    else
                    {
                        DevSyncStatics.HostMod = DevSyncStatics.HostMod + 1;
                    }
                }
                else if(is_conflict == true)
                {
                    DevSyncStatics.Conflict = DevSyncStatics.Conflict + 1;
                }
            }
            else
            {
                h_nt = null;
                // Loads the host note for this file so either side can be copied from it.
                FileManager.GetNote(indx + 1, ref h_nt);
                if(is_conflict == true)
                {
                    selviZaSyncConflict dlg_conflict = new selviZaSyncConflict(SyncConflictLoc);
                    dlg_conflict.WinNote = h_nt;
                    dlg_conflict.DevNote = d_nt;
                    dlg_conflict.ShowDialog();
                    SyncConflictLoc = dlg_conflict.Loc;
                    // Action 1 gives the device the host copy, and action 3 gives the host the
                    // device copy. Action 2 is like 3 and action 4 like 1, but each keeps a clone
                    // of the losing note to add again as a new note. Any other value writes
                    // nothing.
                    switch(dlg_conflict.Action)
                    {
                    case 1:
                        d_is_win = true;
                        break;
                    case 2:
                        h_is_win = true;
                        SyncAddNotes.Add((selviZaNote)h_nt.Clone());
                        break;
                    case 3:
                        h_is_win = true;
                        break;
                    case 4:
                        d_is_win = true;
                        SyncAddNotes.Add((selviZaNote)d_nt.Clone());
                        break;
                    }
                }
                try
                {
                    if(d_is_win == true)
                    {
                        // The device note takes the host note's content and the device's bit; the
                        // host keeps its bits with its own bit added.
                        d_nt.Copy(h_nt);
                        d_nt.SyncStatus = DevSyncMask;
                        h_nt.SyncStatus |= HostSyncMask;
                        DeviceManager.PutNote(DevSerial, DevTargetPath);
                        FileManager.PutNote();
                        SyncFileNumber.Add(d_nt.FileNumber);
                    }
                    else if(h_is_win == true)
                    {
                        // The host note takes the device content and only this host's bit, which
                        // clears the bits of other partners.
                        h_nt.Copy(d_nt);
                        h_nt.SyncStatus = HostSyncMask;
                        FileManager.PutNote();
                        SyncFileNumber.Add(d_nt.FileNumber);
                    }
                    else if(d_is_added == true)
                    {
                        // A device slot with no note is created at the same file number before
                        // being filled.
                        if(null == d_nt)
                        {
                            DeviceManager.NewNote(indx + 1, ref d_nt);
                        }
                        d_nt.Copy(h_nt);
                        d_nt.SyncStatus = DevSyncMask;
                        h_nt.SyncStatus |= HostSyncMask;
                        DeviceManager.PutNote(DevSerial, DevTargetPath);
                        FileManager.PutNote();
                        SyncFileNumber.Add(d_nt.FileNumber);
                    }
                    else if(h_is_added == true)
                    {
                        h_nt.Copy(d_nt);
                        h_nt.SyncStatus = HostSyncMask;
                        FileManager.PutNote();
                        SyncFileNumber.Add(d_nt.FileNumber);
                    }
                }
                catch(SystemException e)
                {
                    DisplayError(e.Message);
                    return false;
                }

                // request a rebuild on the device
                if(d_is_added || d_is_win || h_is_added || h_is_win || is_conflict)
                {
                    DevPageZero.SetRebuildRequest = true;
                }
            } // if(test == 0)
            return true;
        } // DBSyncDev()

        public int PostDBSync(int test)
        {
            int action = 0;
            if(test == 0)
            {
                // After the counting pass, shows the totals and returns the action the user chose
                // in the dialog.
                selviZaSyncStatics dlgStat = new selviZaSyncStatics();
                dlgStat.DevSyncStats = DevSyncStatics;
                dlgStat.ShowDialog();
                action = dlgStat.Action;
            }
            else
            {
                try
                {
                    // The host index is rebuilt first so GetMaxFileNumber includes notes written
                    // during the sync.
                    FileManager.BuildIndex();
                    MaxFileNumber = GetMaxFileNumber();
                    foreach(selviZaNote nt in SyncAddNotes)
                    {
                        // Saved conflict notes get numbers after the current maximum: with maximum
                        // 45 and two saved notes, they become 46 and 47 on both sides.
                        MaxFileNumber++;
                        nt.FileNumber  = (UInt16)MaxFileNumber;
                        // The status is set to this host's mask before the local write and to the
                        // device mask before the device write.
                        nt.SyncStatus  = HostSyncMask;
                        PutNewNote(nt);
                        nt.SyncStatus  = DevSyncMask;
                        DeviceManager.PutNewNote(DevSerial, DevTargetPath, nt);
                        SyncFileNumber.Add(nt.FileNumber);
                    }
                    WriteRebuildIndx();
                }
                catch(SystemException e)
                {
                    DisplayError(e.Message);
                }
            }
            return action;
        } // PostDBSync()

        private void WriteRebuildIndx()
        {
            // Layout: 4-byte sync time, 2-byte count, then 2 bytes per file number, so 3 files
            // give 6 + 6 = 12 bytes.
            int len = SyncFileNumber.Count * 2 + 6;
            byte[] buff = new byte[len];
            int indx = 0;
            FileManager.PutUint32(buff, ref indx, (UInt32)SyncTime);
            FileManager.PutUint16(buff, ref indx, (UInt16)SyncFileNumber.Count);
            foreach(UInt16 filenum in SyncFileNumber)
            {
                FileManager.PutUint16(buff, ref indx, filenum);
            }
            DeviceManager.WriteFile(DevSerial, DevTargetPath, "rebuild.idx", buff);
        } // WriteRebuildIndx()

        private void PutNewNote(selviZaNote note)
        {
            selviZaNote old_note = null;
            // GetNote must supply a note object for this new file number, because it is filled
            // with Copy and written straight away.
            FileManager.GetNote(note.FileNumber, ref old_note);
            old_note.Copy(note);
            FileManager.PutNote();
        } // PutNewNote()

        public string FilterStatus()
        {
            StringBuilder sb = new StringBuilder();
            // Builds labels for the active filter parts, separated by "/ ". A zero tag filter
            // counts as active because it shows only untagged notes.
            if(PageZero.Filter.Tags == 0)
            {
                sb.Append("NoTag ");
            }
            else if (0 < PageZero.Filter.Tags)
            {
                sb.Append("Tags ");
            }
            // Defaults are 2000-01-01 to 2099-12-31 (2000-01-01 is 946684800 seconds), files 1 to
            // 65535, and an empty title; anything else is reported.
            long de = DateTime2Epoch( new DateTime(2000, 1, 1) );
            long re = DateTime2Epoch( new DateTime(2099,12,31) );
            if(de != PageZero.Filter.From || re != PageZero.Filter.To)
            {
                if(0 < sb.Length)
                {
                    sb.Append("/ ");
                }
                sb.Append("FromTo ");
            }
            if(1 != PageZero.Filter.FileLow || 65535 != PageZero.Filter.FileHigh)
            {
                if(0 < sb.Length)
                {
                    sb.Append("/ ");
                }
                sb.Append("Files ");
            }
            if(0 < PageZero.Filter.Title.Length)
            {
                if(0 < sb.Length)
                {
                    sb.Append("/ ");
                }
                sb.Append("Title ");
            }
            return sb.ToString();
        } // FilterStatus()
        
        public void DisplayError(string msg)
        {
            // Shows a modal error box and also logs the message at level 1; WriteLog logs at level
            // 0.
            MessageBox.Show(msg, Properties.Resources.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            MainList.WriteLog(1, msg);
        }
        
        public void WriteLog(string msg)
        {
            MainList.WriteLog(0, msg);
        }

        /////////////////////////////
        private void BlowfishInit()
        {
            // Sets up the cipher with a 56-byte key when the object is built; Encrypt and Decrypt
            // use this one instance.
            Blowfish = new mirolixBlowfish();
            // key placeholder (56 bytes), to be replaced with the real key
            byte[] EncInit = { 
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                , 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };
            Blowfish.Initialize(EncInit);
        } // BlowfishInit()

        public void Encrypt(byte[] buff, ref byte[] outbuff)
        {
            // The whole input length is passed to the cipher; output goes into the caller's
            // buffer.
            Blowfish.Encode(ref buff, ref outbuff, buff.Length);
        } // Encrypt()
        
        public void Decrypt(ref byte[] buff)
        {
            // Decrypts in place, with the same array as input and output.
            Blowfish.Decode(ref buff, ref buff, buff.Length);
        } // Decrypt()

        private bool CheckEncrypt()
        {
            bool varCheck = false;
            // Loads the stored check note into the shared Note. A flag of 0 or an empty text means
            // a new database, which then gets a check string.
            FileManager.GetRealPageZero(ref Note);
            if(0 == Note.SecurityFlag || null == Note.Text || 0 == Note.Text.Length)
            {
                Note.SecurityFlag = 1;
                Random rndMagic = new Random();
                // Next(5) yields 0 to 4, so one of the five check constants is chosen and written
                // with flag 1; the check then passes.
                int MagicWord = rndMagic.Next(5);
                switch(MagicWord)
                {
                case 0:
                    Note.Text = KMagic8;
                    break;
                case 1:
                    Note.Text = KMagic9;
                    break;
                case 2:
                    Note.Text = KMagic11;
                    break;
                case 3:
                    Note.Text = KMagic13;
                    break;
                case 4:
                default:
                    Note.Text = KMagic14;
                    break;
                } // switch(MagicWord)
                
                FileManager.PutNote();
                varCheck = true;
            }
            else
            {
                // An existing database passes only if its text has one of the five lengths and
                // exactly equals that constant; any other length fails.
                switch(Note.Text.Length)
                {
                case 8:     // c(Rdu>J2
                    varCheck = (0 == Note.Text.CompareTo(KMagic8));
                    break;
                case 9:     // o{sIQ+g8I
                    varCheck = (0 == Note.Text.CompareTo(KMagic9));
                    break;
                case 11:    // '@*;8Ti8ymf
                    varCheck = (0 == Note.Text.CompareTo(KMagic11));
                    break;
                case 13:    // aNs*T?Sza<Z2!
                    varCheck = (0 == Note.Text.CompareTo(KMagic13));
                    break;
                case 14:    // ,x[rzW[0n}.h^D
                    varCheck = (0 == Note.Text.CompareTo(KMagic14));
                    break;
                default:
                    varCheck = false;
                    break;
                } // switch(Note.Text.Length)
            }
            // The cache is cleared so the check note stays out of the note list built next.
            FileManager.ResetNotesCache();
            return varCheck;
        } // CheckEncrypt()
    } // class selviZaMain
} // namespace selviZa
