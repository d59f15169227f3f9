using System;

namespace selviZa
{
    // one entry of the note list, built from a note
    public struct IndexStruct
    {
        public ushort   FileNumber;
        public byte     Id2;
        public UInt32   LastUpdate;
        public UInt16   Tag;
        public byte     Color;
        public string   Title;
        public byte     SyncStatus;
        public byte     SecurityFlag;
    } // struct IndexStruct

    // a device registered on the host, or a host registered on the device
    public struct SyncInformation
    {
        public string   DeviceName;
        public string   DeviceSerial;
        public long     LastSync;       // epoch
        public byte     BitMask;
        public int      Drive;          // 0: C:, 1: E:, -1: not chosen
        public string   DBDir;          // host DB directory (device side)
    } // struct SyncInformation

    // counts of the first sync pass
    public struct SyncStatics
    {
        public int      Conflict;
        public int      DevMod;
        public int      HostMod;
        public int      DevAdd;
        public int      HostAdd;
        public int      DevDel;
        public int      HostDel;
        public int      TagConflict;
        public int      TagDev;
        public int      TagHost;
    } // struct SyncStatics

    public struct DBStatus
    {
        public int      NumberOfEntries;
        public long     DBTimestamp;    // epoch
    } // struct DBStatus

    public struct FilterStruct
    {
        public int      Tags;           // -1: all, 0: without tag, else the tag bits
        public long     From;           // epoch
        public long     To;             // epoch
        public int      FileLow;
        public int      FileHigh;
        public string   Title;
    } // struct FilterStruct

    public struct SortOptionStruct
    {
        public int      SortKey;        // list column
        public int      SortOrder;      // 0: ascending, 1: descending
    } // struct SortOptionStruct
} // namespace selviZa
