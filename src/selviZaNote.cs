using System;

namespace selviZa
{
    /*********************************************************
     * One note as it is kept in a ptsnc#####.db file
     *  Id2 0x00 - empty slot
     *  Id2 0x18 - live note
     *  Id2 0x19 - deleted note (the text is kept)
     *  Id1      - non-zero once the note has been saved
     *  SyncStatus holds one bit for each sync partner; a save or a delete on this host clears it
     *********************************************************/
    public class selviZaNote : ICloneable
    {
        public const byte KIdSaved   = 0x01;
        public const byte KIdLive    = 0x18;
        public const byte KIdDeleted = 0x19;
        public const ushort KNoFile  = 0xFFFF;   // not in any file: the cache reads again

        public ushort   FileNumber;
        public byte     Id1;
        public byte     Id2;
        public byte     Id3;
        public byte     SecurityFlag;
        public UInt32   LastUpdate;
        public UInt16   Tag;
        public byte     Type;
        public byte     Color;
        public byte     SyncStatus;
        public byte     NumberOfLinkInformation;
        public string   Text;
        public string   Title;

        public selviZaNote()
        {
            Reset();
        } // selviZaNote()

        // nothing loaded
        public void Reset()
        {
            NewNote();
            FileNumber = KNoFile;
        } // Reset()

        // an empty slot, which keeps its FileNumber
        public void NewNote()
        {
            Id1 = Id2 = Id3 = 0;
            SecurityFlag = 0;
            LastUpdate = 0;
            Tag = 0;
            Type = Color = SyncStatus = NumberOfLinkInformation = 0;
            Text = null;
            Title = "";
        } // NewNote()

        public void PrepareToSave()
        {
            Id1 = KIdSaved;
            Id2 = KIdLive;
            SyncStatus = 0;
        } // PrepareToSave()

        public void PrepareToSave(UInt32 time)
        {
            PrepareToSave();
            LastUpdate = time;
        } // PrepareToSave()

        public void PrepareToDelete()
        {
            Id2 = KIdDeleted;
            SyncStatus = 0;
            LastUpdate = (UInt32)selviZaMain.DateTime2Epoch(DateTime.UtcNow);
        } // PrepareToDelete()

        // takes src's content; FileNumber stays
        public void Copy(selviZaNote src)
        {
            Id1 = src.Id1;
            Id2 = src.Id2;
            Id3 = src.Id3;
            SecurityFlag = src.SecurityFlag;
            LastUpdate = src.LastUpdate;
            Tag = src.Tag;
            Type = src.Type;
            Color = src.Color;
            SyncStatus = src.SyncStatus;
            NumberOfLinkInformation = src.NumberOfLinkInformation;
            Text = src.Text;
            Title = src.Title;
        } // Copy()

        public object Clone()
        {
            return MemberwiseClone();
        } // Clone()
    } // class selviZaNote
} // namespace selviZa
