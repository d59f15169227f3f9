/*
 * Reads and writes a tagged-text header string that holds the database version, timestamp, tag
 * names with their numbers, note filter, sort options, per-device sync records, note count and a
 * rebuild marker. ParsePageZero fills the public fields from that string, callers change the
 * fields, and GetPageZero builds a new string from them. DeviceMode must be set before either
 * call, because it picks which sync section is read and written and what each record holds.
 * FilterInitial and SortOptionInitial keep the values as read, so Modified can tell whether
 * anything differs from the stored header.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace selviZa
{
    /// <summary>
    /// State lives in public fields that callers read and change between a ParsePageZero call and a
    /// GetPageZero call.
    /// </summary>
    public class selviZaPageZero
    {
        /// <summary>
        /// The newest header version this code reads; GetPageZero always writes this value, and a
        /// higher stored DBVER stops ParsePageZero early.
        /// </summary>
        const int CurrentDBVersion = 3;
        /// <summary>
        /// Marker pairs, matched without regard to case by the parser; GetPageZero writes each
        /// value between its pair exactly as the field holds it.
        /// </summary>
        const string KPageZeroStart     = "<SELVIZA>";
        const string KPageZeroEnd       = "</SELVIZA>";
        const string KTagStart          = "<TAGNAME>";
        const string KTagEnd            = "</TAGNAME>";
        const string KSyncStatStart     = "<SYNCSTAT>";
        const string KSyncStatEnd       = "</SYNCSTAT>";
        const string KItemStart         = "<ITEM>";
        const string KItemEnd           = "</ITEM>";
        const string KIdStart           = "<ID>";
        const string KIdEnd             = "</ID>";
        const string KNameStart         = "<NAME>";
        const string KNameEnd           = "</NAME>";
        const string KDBTimeStart       = "<DBTIME>";
        const string KDBTimeEnd         = "</DBTIME>";
        const string KFilterStart       = "<FILTER>";
        const string KFilterEnd         = "</FILTER>";
        const string KTagsStart         = "<TAGS>";
        const string KTagsEnd           = "</TAGS>";
        const string KFromStart         = "<FROM>";
        const string KFromEnd           = "</FROM>";
        const string KToStart           = "<TO>";
        const string KToEnd             = "</TO>";
        const string KFileLowStart      = "<FILELOW>";
        const string KFileLowEnd        = "</FILELOW>";
        const string KFileHighStart     = "<FILEHIGH>";
        const string KFileHighEnd       = "</FILEHIGH>";
        const string KTitleStart        = "<TITLE>";
        const string KTitleEnd          = "</TITLE>";
        const string KSortKeyStart      = "<SORTKEY>";
        const string KSortKeyEnd        = "</SORTKEY>";
        const string KSortOrdStart      = "<SORTORD>";
        const string KSortOrdEnd        = "</SORTORD>";
        const string KDBVerStart        = "<DBVER>";
        const string KDBVerEnd          = "</DBVER>";
        const string KPreviewStart      = "<PREVIEW>";
        const string KPreviewEnd        = "</PREVIEW>";
        const string KSyncInfoStart     = "<SYNCINFO>";
        const string KSyncInfoEnd       = "</SYNCINFO>";
        /// <summary>
        /// Sync section used in DeviceMode, whose records carry a host name and a directory instead
        /// of a device name, serial and drive number.
        /// </summary>
        const string KSyncInfoDStart     = "<SYNCINFOD>";
        const string KSyncInfoDEnd       = "</SYNCINFOD>";
        const string KHostNameStart     = "<HOSTNAME>";
        const string KHostNameEnd       = "</HOSTNAME>";
        const string KDevNameStart      = "<DEVNAME>";
        const string KDevNameEnd        = "</DEVNAME>";
        const string KSyncTimeStart     = "<SYNCTIME>";
        const string KSyncTimeEnd       = "</SYNCTIME>";
        const string KDevSerStart       = "<DEVSER>";
        const string KDevSerEnd         = "</DEVSER>";
        const string KSyncMaskStart     = "<SYNCMASK>";
        const string KSyncMaskEnd       = "</SYNCMASK>";
        const string KSyncDrvStart      = "<SYNCDRIVE>";
        const string KSyncDrvEnd        = "</SYNCDRIVE>";
        const string KNumNotesStart     = "<NUMNOTES>";
        const string KNumNotesEnd       = "</NUMNOTES>";
        const string KRebuildStart      = "<REBUILD>";
        const string KRebuildEnd        = "</REBUILD>";

        /// <summary>
        /// Set to 1 when the stored version is newer than CurrentDBVersion; nothing in this class
        /// sets it back.
        /// </summary>
        public int                          DBError;
        public long                         DBTimestamp;            //timestamp (sec)
        /// <summary>
        /// Filter is clamped by RegulateFilter after parsing, while FilterInitial keeps the raw
        /// stored values, so clamping alone makes Modified return true.
        /// </summary>
        public FilterStruct                 Filter;
        public FilterStruct                 FilterInitial;
        /// <summary>
        /// SortOptionInitial likewise keeps the stored key and order before out-of-range values are
        /// reset to 0.
        /// </summary>
        public SortOptionStruct             SortOption;
        public SortOptionStruct             SortOptionInitial;
        /// <summary>
        /// After AdjustTagNumbers, TagNumbers holds indexes into TagsArray and GetPageZero pairs
        /// TagNumbers[i] with TagsArray[i] by position.
        /// </summary>
        public List<string>                 TagsArray;           //tag name array
        public List<int>                    TagNumbers;          //tag number for each tag name
        public byte                         TagSyncStat;            //sync status
        public List<SyncInformation>        SyncInfo;            //sync device array
        /// <summary>
        /// Reset to -1 at the start of each parse and left there when the header has no NUMNOTES
        /// value.
        /// </summary>
        public int                          MaxFileNumber  = -1;    //max filenum available in the DB. -1:not calcd yet
        public bool                         DeviceMode;             //true if running on handheld PPC
        /// <summary>
        /// When true, GetPageZero appends a REBUILD element that carries DevSyncMask.
        /// </summary>
        public bool                         SetRebuildRequest = true;   //If true when image updated, set rebuild bits
        /// <summary>
        /// Only the presence of the REBUILD start marker matters; its value is never read.
        /// </summary>
        public bool                         RebuildRequest;         //true : rebuild tag was found in the header
        public int                          Preview;                //show preview in note list
        public int                          DBVersion;              //current db version
        public byte                         DevSyncMask;            //this device bit mask

        //contructor
        public selviZaPageZero()
        {
            // Lists are created once here; ParsePageZero clears the two tag lists before refilling
            // them.
            TagsArray  = new List<string>();
            TagNumbers = new List<int>();
            SyncInfo   = new List<SyncInformation>();
        }

        //parse page zero info from the heder page string
        public void ParsePageZero(string buff)
        {
            // Each scalar value comes from the first start marker and the first end marker found
            // anywhere in buff, not only inside its parent section, so the marker names must stay
            // unique across the header.
            int n, ss, ee;
            int s, e, i;
            SyncInformation info;

            // Defaults are set first, so a value missing from buff leaves a known value instead of
            // one from an earlier parse.
            MaxFileNumber = -1;
            DBTimestamp = 0;

            TagsArray.Clear();
            TagNumbers.Clear();
            
            InitFilter(ref Filter);
            InitFilter(ref FilterInitial);
            SortOption.SortOrder = SortOptionInitial.SortOrder = SortOption.SortKey = SortOptionInitial.SortKey = 0;

            DBVersion = 0;
            // A header without DBVER reads as version 0, and Modified then returns true because 0
            // differs from CurrentDBVersion.
            ParseInt(ref DBVersion, buff, KDBVerStart, KDBVerEnd);
            
            // A newer header returns before any other field is read, leaving the defaults above;
            // the message box is shown only outside DeviceMode.
            if (CurrentDBVersion < DBVersion) {
                DBError = 1;
                if (!DeviceMode) {
                    DisplayError(selviZa.Properties.Resources.ErrVersion);
                    return;
                }
                return;
            }

            // Presence check only, so "<REBUILD></REBUILD>" with no value still sets
            // RebuildRequest.
            RebuildRequest = 0 <= buff.IndexOf(KRebuildStart, StringComparison.CurrentCultureIgnoreCase);

            // ParseLong leaves DBTimestamp at 0 when the value is absent or too long, and
            // long.Parse throws out of this method on non-numeric text.
            ParseLong   (ref DBTimestamp, buff, KDBTimeStart,   KDBTimeEnd);

            //Tags and TagArray
            s = buff.IndexOf(KTagStart, StringComparison.CurrentCultureIgnoreCase);
            if (0 <= s) {   //"<TAGNAME>" exists?
                e = buff.IndexOf(KTagEnd, StringComparison.CurrentCultureIgnoreCase);
                if (0 <= e && s < e) {  //"<TAGNAME>" and "</TAGNAME>" exists ?
                    //tags exist
                    n = 0;
                    // SYNCSTAT is read from anywhere in buff but only when a TAGNAME section
                    // exists; otherwise TagSyncStat keeps its earlier value.
                    ParseInt(ref n, buff, KSyncStatStart, KSyncStatEnd);
                    TagSyncStat = (byte)n;

                    // Each pass reads one ID then the NAME after it; ITEM markers are not looked
                    // at, and the loop stops at the closing TAGNAME or at the first missing or
                    // malformed part.
                    for (; s < e; s = ee) {   //loop until "</TAGNAME>"
                        //Items in <TAGNAME>
                        ss = buff.IndexOf(KIdStart, s, StringComparison.CurrentCultureIgnoreCase);     //"<ID>" exists ?
                        if (0 > ss) {
                            break;   //no more "<ID>"...
                        }
                        ee = buff.IndexOf(KIdEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        // An ID text longer than two characters ends the tag list, so
                        // "<ID>123</ID>" stops parsing and drops that entry and all later ones.
                        if (0 >= ee || ee - ss - KIdStart.Length > 2) {
                            break;   //format error
                        }
                        // int.Parse throws on a non-numeric ID, and that exception leaves
                        // ParsePageZero.
                        i = int.Parse(buff.Substring(ss + KIdStart.Length, ee - ss - KIdStart.Length));
                        s = ee;

                        // An ID at or past the closing TAGNAME has no name in this section, so it
                        // is not added.
                        if (s >= e) {
                            break;  //no more name ?
                        }

                        ss = buff.IndexOf(KNameStart, s, StringComparison.CurrentCultureIgnoreCase);
                        if (0 >= ss) {
                            break;
                        }
                        ee = buff.IndexOf(KNameEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        if (0 >= ee || ee == 0) {
                            break;
                        }
                        // Name and ID are added together so both lists keep the same positions
                        // until AdjustTagNumbers reorders TagNumbers.
                        TagsArray.Add(buff.Substring(ss + KNameStart.Length, ee - ss - KNameStart.Length));
                        TagNumbers.Add(i);
                        //next item
                    }
                }
            }
            //repair tag number
            AdjustTagNumbers();

            //Filter
            ParseInt(ref Filter.Tags, buff, KTagsStart, KTagsEnd);
            // Each filter value is copied to FilterInitial right after it is read, so
            // FilterInitial holds the stored values; Tags stays -1 when absent.
            FilterInitial.Tags  = Filter.Tags;
            
            ParseLong(ref Filter.From, buff, KFromStart, KFromEnd);
            FilterInitial.From  = Filter.From;
            
            ParseLong(ref Filter.To, buff, KToStart, KToEnd);
            FilterInitial.To    = Filter.To;

            ParseInt(ref Filter.FileLow, buff, KFileLowStart, KFileLowEnd);
            FilterInitial.FileLow = Filter.FileLow;

            ParseInt(ref Filter.FileHigh, buff, KFileHighStart, KFileHighEnd);
            FilterInitial.FileHigh = Filter.FileHigh;

            s = buff.IndexOf(KTitleStart, StringComparison.CurrentCultureIgnoreCase);
            if (0 <= s) {
                e = buff.IndexOf(KTitleEnd, StringComparison.CurrentCultureIgnoreCase);
                if (0 <= e && s < e) {
                    // FilterInitial.Title keeps surrounding spaces that RegulateFilter later trims
                    // from Filter.Title, so a stored title " a " makes Modified return true.
                    Filter.Title = buff.Substring(s + KTitleStart.Length, e - s - KTitleStart.Length);
                    FilterInitial.Title = Filter.Title;
                }
            }

            ParseInt(ref SortOption.SortKey, buff, KSortKeyStart, KSortKeyEnd);
            SortOptionInitial.SortKey = SortOption.SortKey;
            // Keys outside 0 to 11 fall back to 0; for a stored 15, SortKey becomes 0 while
            // SortOptionInitial keeps 15.
            if (SortOption.SortKey < 0 || 11 < SortOption.SortKey) {
                SortOption.SortKey = 0;
            }

            ParseInt(ref SortOption.SortOrder, buff, KSortOrdStart, KSortOrdEnd);
            SortOptionInitial.SortOrder = SortOption.SortOrder;
            // Only 0 and 1 are kept as sort orders; any other value becomes 0.
            if (SortOption.SortOrder != 0 && SortOption.SortOrder != 1) {
                SortOption.SortOrder = 0;
            }

            // Preview is read in both modes but GetPageZero writes it only in DeviceMode.
            ParseInt(ref Preview, buff, KPreviewStart, KPreviewEnd);

            //each dev information
            if (DeviceMode) {
                // DeviceMode reads the SYNCINFOD section keyed by HOSTNAME; otherwise the SYNCINFO
                // section keyed by DEVNAME, which also has DEVSER.
                s = buff.IndexOf(KSyncInfoDStart, StringComparison.CurrentCultureIgnoreCase);
            } else {
                s = buff.IndexOf(KSyncInfoStart, StringComparison.CurrentCultureIgnoreCase);
            }
            if (0 <= s) {
                if (DeviceMode) {
                    e = buff.IndexOf(KSyncInfoDEnd, StringComparison.CurrentCultureIgnoreCase);
                } else {
                    e = buff.IndexOf(KSyncInfoEnd, StringComparison.CurrentCultureIgnoreCase);
                }
                if (0 <= e && s < e) //"<SYNCINFO>" vs "</SYNCINFO>"
                {
                    // Each pass reads one record as name, serial (desktop only), drive, sync time
                    // and mask, in that order; when a part is missing the loop ends and that
                    // record is not added.
                    while (s < e) {
                        if (s >= e) {
                            break;
                        }

                        if (DeviceMode) {
                            ss = buff.IndexOf(KHostNameStart, s, StringComparison.CurrentCultureIgnoreCase);
                        } else {
                            ss = buff.IndexOf(KDevNameStart, s, StringComparison.CurrentCultureIgnoreCase);
                        }
                        if (0 >= ss) {
                            break;
                        }
                        if (DeviceMode) {
                            ee = buff.IndexOf(KHostNameEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        } else {
                            ee = buff.IndexOf(KDevNameEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        }
                        if (0 >= ee || ee == 0) {
                            break;
                        }
                        if (DeviceMode) {
                            info.DeviceName = buff.Substring(ss + KHostNameStart.Length, ee - ss - KHostNameStart.Length);
                        } else {
                            info.DeviceName = buff.Substring(ss + KDevNameStart.Length, ee - ss - KDevNameStart.Length);
                        }
                        // s moves past each matched end marker so the next search starts after the
                        // part just read.
                        s = ee;

                        if (!DeviceMode) {
                            if (s >= e) {
                                break;
                            }
                            ss = buff.IndexOf(KDevSerStart, s, StringComparison.CurrentCultureIgnoreCase);
                            if (0 >= ss) {
                                break;
                            }
                            ee = buff.IndexOf(KDevSerEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                            if (0 >= ee || ee == 0) {
                                break;
                            }
                            info.DeviceSerial = buff.Substring(ss + KDevSerStart.Length, ee - ss - KDevSerStart.Length);
                            s = ee;
                        } else {
                            // Device-mode records have no serial; GetPageZero still writes an
                            // empty DEVSER element for them.
                            info.DeviceSerial = "";
                        }

                        if (s >= e) {
                            break;
                        }
                        ss = buff.IndexOf(KSyncDrvStart, s, StringComparison.CurrentCultureIgnoreCase);
                        if (0 >= ss) {
                            break;
                        }
                        ee = buff.IndexOf(KSyncDrvEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        if (0 >= ee || ee == 0) {
                            break;
                        }
                        // In DeviceMode SYNCDRIVE holds a directory text and Drive is -1; on the
                        // desktop it holds a drive number, and text that fails int.Parse gives -1.
                        if (DeviceMode) {
                            info.Drive = -1;
                            info.DBDir = buff.Substring(ss + KSyncDrvStart.Length, ee - ss - KSyncDrvStart.Length);
                        } else {
                            info.DBDir = "";
                            try {
                                info.Drive = int.Parse(buff.Substring(ss + KSyncDrvStart.Length, ee - ss - KSyncDrvStart.Length));
                            }
                            catch (SystemException) {
                                info.Drive = -1;
                            }
                        }
                        s = ee;

                        ss = buff.IndexOf(KSyncTimeStart, s, StringComparison.CurrentCultureIgnoreCase);
                        if (0 > ss) {
                            break;
                        }
                        ee = buff.IndexOf(KSyncTimeEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        if (0 >= ee || ee == 0) {
                            break;
                        }
                        // An unparsable sync time becomes 0, which SetSyncDrv treats as never
                        // synced.
                        try {
                            info.LastSync = long.Parse(buff.Substring(ss + KSyncTimeStart.Length, ee - ss - KSyncTimeStart.Length));
                        }
                        catch (SystemException) {
                            info.LastSync = 0;
                        }
                        s = ee;

                        ss = buff.IndexOf(KSyncMaskStart, s, StringComparison.CurrentCultureIgnoreCase);
                        if (0 > ss) {
                            break;
                        }
                        ee = buff.IndexOf(KSyncMaskEnd, ss, StringComparison.CurrentCultureIgnoreCase);
                        if (0 >= ee || ee == 0) {
                            break;
                        }
                        // Unlike drive and time, the mask is not guarded: byte.Parse throws for
                        // non-numeric text or values above 255.
                        info.BitMask = byte.Parse(buff.Substring(ss + KSyncMaskStart.Length, ee - ss - KSyncMaskStart.Length));
                        s = ee;

                        // SyncInformation is a value type, so Add stores a copy and the next pass
                        // can reuse info.
                        SyncInfo.Add(info);

                        //next item
                    }
                }
            }

            // Clamping runs only on Filter and only after FilterInitial has taken the raw values.
            RegulateFilter(ref Filter);

            ParseInt(ref MaxFileNumber, buff, KNumNotesStart, KNumNotesEnd);
        }

        //makeup page zero string for updating.
        public string GetPageZero()
        {
            // Writes fields in a fixed order that ParsePageZero can read back when DeviceMode
            // matches; DBVER is always CurrentDBVersion, whatever was read.
            StringBuilder sb = new StringBuilder();

            sb.Append(KPageZeroStart);

            sb.Append(KDBVerStart + CurrentDBVersion + KDBVerEnd);

            sb.Append(KDBTimeStart + DBTimestamp + KDBTimeEnd);

            //tags
            sb.Append(KTagStart);
            // SYNCSTAT goes inside the TAGNAME section, and each tag is wrapped in ITEM markers
            // that the parser ignores.
            sb.Append(KSyncStatStart + TagSyncStat + KSyncStatEnd);
            int     i;
            // AdjustTagNumbers leaves every index below TagsArray.Count in TagNumbers, so
            // TagNumbers is at least as long as TagsArray here.
            for (i = 0; i < TagsArray.Count; i++) {
                sb.Append(KItemStart + KIdStart + TagNumbers[i] + KIdEnd);
                sb.Append(KNameStart + TagsArray[i] + KNameEnd + KItemEnd);
            }
            sb.Append(KTagEnd);

            //format filter string
            sb.Append(KFilterStart  + KTagsStart    + Filter.Tags + KTagsEnd);
            // The FILTER wrapper is written but the parser finds each filter value directly by its
            // own marker.
            sb.Append(KFromStart    + Filter.From   + KFromEnd);
            sb.Append(KToStart      + Filter.To     + KToEnd);
            sb.Append(KFileLowStart + Filter.FileLow + KFileLowEnd);
            sb.Append(KFileHighStart + Filter.FileHigh + KFileHighEnd);
            sb.Append(KTitleStart   + Filter.Title  + KTitleEnd + KFilterEnd);

            sb.Append(KSortKeyStart + SortOption.SortKey + KSortKeyEnd);
            sb.Append(KSortOrdStart + SortOption.SortOrder + KSortOrdEnd);
            // Preview appears only in device headers.
            if (DeviceMode) {
                sb.Append(KPreviewStart + Preview + KPreviewEnd);
            }

            if (DeviceMode) {
                sb.Append(KSyncInfoDStart);
            } else {
                sb.Append(KSyncInfoStart);
            }
            for (i = 0; i < SyncInfo.Count; i++) {
                if (DeviceMode) {
                    sb.Append(KHostNameStart + SyncInfo[i].DeviceName + KHostNameEnd);
                } else {
                    sb.Append(KDevNameStart + SyncInfo[i].DeviceName + KDevNameEnd);
                }
                // DEVSER is written in both modes; in DeviceMode its text is empty and the parser
                // does not read it.
                sb.Append(KDevSerStart + SyncInfo[i].DeviceSerial + KDevSerEnd);

                if (DeviceMode) {
                    // The same SYNCDRIVE marker carries a directory in DeviceMode and a drive
                    // number otherwise, mirroring the parser.
                    sb.Append(KSyncDrvStart + SyncInfo[i].DBDir + KSyncDrvEnd);
                } else {
                    sb.Append(KSyncDrvStart + SyncInfo[i].Drive + KSyncDrvEnd);
                }
                sb.Append(KSyncTimeStart + SyncInfo[i].LastSync + KSyncTimeEnd);
                sb.Append(KSyncMaskStart + SyncInfo[i].BitMask + KSyncMaskEnd);
            }
            if (DeviceMode) {
                sb.Append(KSyncInfoDEnd);
            } else {
                sb.Append(KSyncInfoEnd);
            }

            // MaxFileNumber is written even when it is -1.
            sb.Append(KNumNotesStart + MaxFileNumber + KNumNotesEnd);

            //rebuild
            if (SetRebuildRequest) {
                // The parser only checks that REBUILD is present, so the mask value written here
                // is not read back by ParsePageZero.
                sb.Append(KRebuildStart + DevSyncMask + KRebuildEnd);
            }

            sb.Append(KPageZeroEnd);

            return sb.ToString();
        }

        /// <summary>
        /// Returns the text between the first start marker and the first end marker, or an empty
        /// string when either is missing or the end comes first.
        /// </summary>
        public string ParseTagValue(string buff, string startTag, string endTag)
        {
            int     s, e;
            string  v = "";

            s = buff.IndexOf(startTag,
                StringComparison.CurrentCultureIgnoreCase);
            if (0 <= s) {
                e = buff.IndexOf(endTag,
                    StringComparison.CurrentCultureIgnoreCase);
                if (0 <= e && s < e) {
                    v = buff.Substring(s + startTag.Length,
                                e - s - startTag.Length);
                }
            }

            return v;
        }

        /// <summary>
        /// Sets val only when both markers exist in order and the value is shorter than 12
        /// characters; otherwise val keeps what it had.
        /// </summary>
        public void ParseLong(ref long val, string buff, string startTag, string endTag)
        {
            int     s, e;
            string  v;

            s = buff.IndexOf(startTag,
                StringComparison.CurrentCultureIgnoreCase);
            if (0 <= s) {
                e = buff.IndexOf(endTag,
                    StringComparison.CurrentCultureIgnoreCase);
                if (0 <= e && s < e) {
                    // For example "<DBTIME>123456789012</DBTIME>" holds 12 characters and is
                    // skipped, leaving val unchanged.
                    if (e - s - startTag.Length < 12) {
                        v = buff.Substring(s + startTag.Length,
                                e - s - startTag.Length);
                        val = long.Parse(v);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as ParseLong, but for int: an 11-digit value such as 99999999999 passes the
        /// length check and int.Parse throws an OverflowException.
        /// </summary>
        private void ParseInt(ref int val, string buff, string startTag, string endTag)
        {
            int     s, e;
            string  v;

            s = buff.IndexOf(startTag,
                StringComparison.CurrentCultureIgnoreCase);
            if (0 <= s) {
                e = buff.IndexOf(endTag,
                    StringComparison.CurrentCultureIgnoreCase);
                if (0 <= e && s < e) {
                    if (e - s - startTag.Length < 12) {
                        v = buff.Substring(s + startTag.Length,
                                e - s - startTag.Length);
                        val = int.Parse(v);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds TagNumbers as indexes into TagsArray: first numbers that point to a non-empty
        /// name, in their order, then unused indexes ascending, then indexes of empty names
        /// ascending. With TagsArray ["a","","c"] and TagNumbers [2,1,5]: 2 is kept, 1 names "" and
        /// moves to used, 5 is out of range and dropped, 0 is added as free, and used gives
        /// [2,0,1].
        /// </summary>
        public void AdjustTagNumbers()
        {
            int             i, b;
            List<int>  used = new List<int>();

            i = 0;
            b = 0;
            // i advances only when an entry is kept, because RemoveAt shifts the next entry into
            // position i.
            while (i < TagNumbers.Count) {
                b = TagNumbers[i];
                if (b < TagsArray.Count) {
                    if (0 == TagsArray[b].Length) {
                        TagNumbers.RemoveAt(i);
                        used.Add(b);
                    } else {
                        i++;
                    }
                } else {
                    TagNumbers.RemoveAt(i);
                }
            }
            //a name whose number was out of range takes a free number
            for (b = 0; b < TagsArray.Count; b++) {
                if (!TagNumbers.Contains(b) && !used.Contains(b)) {
                    TagNumbers.Add(b);
                }
            }
            // Numbers of empty names go last, in ascending order.
            used.Sort();
            for (i = 0; i < used.Count; i++) {
                TagNumbers.Add(used[i]);
            }
        }

        /// <summary>
        /// Sets the widest filter: Tags -1, dates from 2000-01-01 to 2099-12-31 converted with
        /// selviZaMain.DateTime2Epoch, files 1 to 65535 and an empty title.
        /// </summary>
        public void InitFilter(ref FilterStruct f)
        {
            f.Tags = -1;
            f.From = selviZaMain.DateTime2Epoch(new DateTime(2000,1,1));
            f.To   = selviZaMain.DateTime2Epoch(new DateTime(2099,12,31));
            f.FileLow    = 1;
            f.FileHigh   = 65535;
            f.Title      = "";
        }

        /// <summary>
        /// Clamps each value into the InitFilter ranges and orders the pairs; for example FileLow 0
        /// and FileHigh 70000 become 1 and 65535, and FileLow 500 with FileHigh 20 gives FileHigh
        /// 500.
        /// </summary>
        public void RegulateFilter(ref FilterStruct f)
        {
            long    defFrom, defTo;

            defFrom = selviZaMain.DateTime2Epoch(new DateTime(2000, 1, 1));
            defTo = selviZaMain.DateTime2Epoch(new DateTime(2099, 12, 31));

            if (f.From < defFrom || defTo < f.From) {
                f.From = defFrom;
            }
            if (f.To < defFrom || defTo < f.To) {
                f.To = defTo;
            }
            // From is pulled down to To, so an inverted date range becomes a single point rather
            // than being swapped.
            if (f.From > f.To) {
                f.From = f.To;
            }

            if (f.FileLow < 1 || 65535 < f.FileLow) {
                f.FileLow = 1;
            }
            if (f.FileHigh < 1 || 65535 < f.FileHigh) {
                f.FileHigh = 65535;
            }
            if (f.FileHigh < f.FileLow) {
                f.FileHigh = f.FileLow;
            }

            f.Title = f.Title.Trim();
        }

        /// <summary>
        /// Changing the drive of a record that has synced before (LastSync above 0 with a drive
        /// set) asks the user first, and Cancel leaves it unchanged; the same drive returns at
        /// once.
        /// </summary>
        public void SetSyncDrv(int indx, int drv)
        {
            SyncInformation     info;
            bool                ret;

            // The list indexer returns a copy of the struct, so the change is written back with
            // SyncInfo[indx] = info.
            info = SyncInfo[indx];
            if (info.Drive == drv) {
                return;
            }

            ret = false;
            if ( 0 < info.LastSync && 0 <= info.Drive) {
                if (DialogResult.OK == MessageBox.Show(selviZa.Properties.Resources.MsgSyncDrvChange,
                                selviZa.Properties.Resources.TitleSyncInfoChange,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question)) {
                    ret = true;
                }
            } else {
                ret = true;
            }

            if (ret) {
                info.Drive = drv;
                SyncInfo[indx] = info;
            }
        }

        public void SetSyncTime(int indx, long time)
        {
            SyncInformation     info;

            // Copy, change and write back, as the list holds struct copies; an index out of range
            // throws.
            info = SyncInfo[indx];
            info.LastSync = time;
            SyncInfo[indx] = info;
        }

        /// <summary>
        /// Compares only filter, sort and version with their stored values; tags, preview and sync
        /// records are not part of the check.
        /// </summary>
        public bool Modified()
        {
            if (Filter.Tags     != FilterInitial.Tags
            ||  Filter.From     != FilterInitial.From
            ||  Filter.To       != FilterInitial.To
            ||  Filter.FileLow  != FilterInitial.FileLow
            ||  Filter.FileHigh != FilterInitial.FileHigh
            ||  Filter.Title.CompareTo(FilterInitial.Title) != 0 
            ||  SortOption.SortKey != SortOptionInitial.SortKey
            ||  SortOption.SortOrder != SortOptionInitial.SortOrder
            ||  DBVersion != CurrentDBVersion) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows msg in an OK-only error box titled with the resource error title.
        /// </summary>
        public void DisplayError(string msg)
        {
            MessageBox.Show(msg,
                selviZa.Properties.Resources.TitleError,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
}
