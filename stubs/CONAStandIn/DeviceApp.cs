/*
 * Stand-in for the device's own selviZa app, for a device of the stand-in (see CONAStandIn.cs).
 * After a copy or a sync the app on a real device rebuilds its index, and the host refuses to sync
 * while the device's page zero still asks for that (<REBUILD>mask</REBUILD>). Run this with the
 * device folder to play that part: on each drive that asks for a rebuild, every note and the tag
 * list are marked as synced with the host of that mask, rebuild.idx is dropped and the request
 * is cleared.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Defs = CONADefinitions.CONADefinitions;

namespace CONAStandIn
{
    public static class DeviceApp
    {
        static readonly string[] DBPaths = { @"\\C:\Data\Others\selviZa\MainDB\", @"\\E:\Others\selviZa\MainDB\" };

        public static int Main(string[] args)
        {
            foreach (string path in DBPaths)
            {
                string folder = Defs.LocalPath(args[0], path, "");
                string pagezero = Path.Combine(folder, "ptsne00000.db");
                if (!File.Exists(pagezero))
                {
                    continue;
                }
                string page = Encoding.Unicode.GetString(File.ReadAllBytes(pagezero));
                Match rebuild = Regex.Match(page, "<REBUILD>(\\d+)</REBUILD>");
                if (!rebuild.Success)
                {
                    continue;
                }
                byte mask = byte.Parse(rebuild.Groups[1].Value);
                foreach (string notes in Directory.GetFiles(folder, "ptsnc*.db"))
                {
                    MarkSynced(notes, mask);
                }
                page = Regex.Replace(page.Remove(rebuild.Index, rebuild.Length), "<SYNCSTAT>(\\d+)</SYNCSTAT>",
                    m => "<SYNCSTAT>" + (byte.Parse(m.Groups[1].Value) | mask) + "</SYNCSTAT>");
                File.WriteAllBytes(pagezero, Encoding.Unicode.GetBytes(page));
                File.Delete(Path.Combine(folder, "rebuild.idx"));
                Console.WriteLine("Rebuilt " + folder);
            }
            return 0;
        }

        /// <summary>
        /// Each note is a 2-byte length (16 + the text's bytes), a 16-byte header that holds the
        /// security flag at 5 and the sync status at 14, then the text, in whole 8-byte blocks
        /// when it is encrypted.
        /// </summary>
        static void MarkSynced(string file, byte mask)
        {
            byte[] b = File.ReadAllBytes(file);
            for (int i = 0; i + 18 <= b.Length; )
            {
                int text = b[i] + 256 * b[i + 1] - 16;
                if (0 != (b[i + 7] & 1))
                {
                    text = (text + 7) / 8 * 8;
                }
                b[i + 16] |= mask;
                i += 18 + text;
            }
            File.WriteAllBytes(file, b);
        }
    }
}
