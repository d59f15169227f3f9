/*
 * Stand-in for the device connectivity API (CONADefinitions, CONAFileSystem, CONADeviceManagement).
 * It is not the real API: a device is a folder under the folder named by the environment variable
 * CONA_DEVICES, the folder's name is the device's serial, and a device path such as
 * \\C:\Data\Others\selviZa\MainDB\ maps to <device folder>/C/Data/Others/selviZa/MainDB/.
 * Only the members mirolixDeviceManager calls are here, with the return codes it tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace CONADefinitions
{
    public static class CONADefinitions
    {
        public const int RcOk = 0;
        public const int RcNotConnected = -2145386496;
        public const int RcFileNotFound = -2143289340;
        public const int RcPathNotFound = -2142240767;
        public const int RcFolderExists = -2142240764;
        public const int CopyToDevice = 20;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CONAPI_DEVICE
        {
            public string pstrSerialNumber;
            public string pstrFriendlyName;
            public string pstrModel;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FILETIME
        {
            public int dwLowDateTime;
            public int dwHighDateTime;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CONAPI_FILE_INFO
        {
            public string pstrName;
            public int iAttributes;
            public FILETIME tFileTime;
            public int iFileSize;
            public string pstrMIMEType;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CONAPI_FOLDER_CONTENT
        {
            public string pstrName;
            public int iNumberOfFiles;
            public int iNumberOfFolders;
        }

        /// <summary>
        /// The folder of the device with this serial, or null when it is not connected.
        /// </summary>
        public static string DeviceFolder(string serial)
        {
            string root = Environment.GetEnvironmentVariable("CONA_DEVICES");
            if (string.IsNullOrEmpty(root) || string.IsNullOrEmpty(serial))
            {
                return null;
            }
            string folder = Path.Combine(root, serial);
            return Directory.Exists(folder) ? folder : null;
        }

        /// <summary>
        /// Maps a device path (\\C:\Data\...) and an optional name below it into the device folder.
        /// </summary>
        public static string LocalPath(string device, string path, string name)
        {
            string local = device;
            foreach (string part in (path + "\\" + name).Split('\\', '/'))
            {
                if (part.Length > 0)
                {
                    local = Path.Combine(local, part.TrimEnd(':'));
                }
            }
            return local;
        }
    }
}

namespace CONADeviceManagement
{
    using CONADefinitions;
    using Defs = CONADefinitions.CONADefinitions;

    public static class CONADeviceManagement
    {
        public static int DMAPI_Initialize(int version, int reserved)
        {
            return Defs.RcOk;
        }

        public static int DMAPI_Terminate(int reserved)
        {
            return Defs.RcOk;
        }

        public static int CONAOpenDM(ref int hdm)
        {
            hdm = 1;
            return Defs.RcOk;
        }

        public static int CONACloseDM(int hdm)
        {
            return Defs.RcOk;
        }

        private static string[] Serials()
        {
            string root = Environment.GetEnvironmentVariable("CONA_DEVICES");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                return new string[0];
            }
            string[] folders = Directory.GetDirectories(root);
            Array.Sort(folders, StringComparer.Ordinal);
            for (int i = 0; i < folders.Length; i++)
            {
                folders[i] = Path.GetFileName(folders[i]);
            }
            return folders;
        }

        public static int CONAGetDeviceCount(int hdm, ref int count)
        {
            count = Serials().Length;
            return Defs.RcOk;
        }

        /// <summary>
        /// Writes up to count CONAPI_DEVICE entries, one after the other, into the block at devices.
        /// </summary>
        public static int CONAGetDevices(int hdm, ref int count, IntPtr devices)
        {
            string[] serials = Serials();
            count = Math.Min(count, serials.Length);
            int size = Marshal.SizeOf(typeof(Defs.CONAPI_DEVICE));
            for (int i = 0; i < count; i++)
            {
                Defs.CONAPI_DEVICE dev;
                dev.pstrSerialNumber = serials[i];
                dev.pstrFriendlyName = serials[i];
                dev.pstrModel = "Stand-in device";
                Marshal.StructureToPtr(dev, new IntPtr(devices.ToInt64() + i * size), false);
            }
            return Defs.RcOk;
        }
    }
}

namespace CONAFileSystem
{
    using CONADefinitions;
    using Defs = CONADefinitions.CONADefinitions;

    public static class CONAFileSystem
    {
        private static readonly Dictionary<int, string> Handles = new Dictionary<int, string>();
        private static int LastHandle;

        public static int FSAPI_Initialize(int version, IntPtr reserved)
        {
            return Defs.RcOk;
        }

        public static int FSAPI_Terminate(IntPtr reserved)
        {
            return Defs.RcOk;
        }

        public static int CONAOpenFS(string serial, ref int media, ref int fsHandle, ref int result)
        {
            string device = Defs.DeviceFolder(serial);
            if (device == null)
            {
                return Defs.RcNotConnected;
            }
            lock (Handles)
            {
                fsHandle = ++LastHandle;
                Handles[fsHandle] = device;
            }
            return Defs.RcOk;
        }

        public static int CONACloseFS(int fsHandle)
        {
            lock (Handles)
            {
                Handles.Remove(fsHandle);
            }
            return Defs.RcOk;
        }

        private static string Local(int fsHandle, string path, string name)
        {
            lock (Handles)
            {
                return Defs.LocalPath(Handles[fsHandle], path, name);
            }
        }

        /// <summary>
        /// Fills the file information of path\name; the block is always written, so that
        /// CONAFreeFileInfoStructure may be called on it whatever the result.
        /// </summary>
        public static int CONAGetFileInfo(int fsHandle, string name, IntPtr fileInfo, string path)
        {
            Defs.CONAPI_FILE_INFO info = new Defs.CONAPI_FILE_INFO();
            int rc = Defs.RcOk;
            string file = Local(fsHandle, path, name);
            if (!Directory.Exists(Path.GetDirectoryName(file)))
            {
                rc = Defs.RcPathNotFound;
            }
            else if (!File.Exists(file))
            {
                rc = Defs.RcFileNotFound;
            }
            else
            {
                FileInfo fi = new FileInfo(file);
                long time = fi.LastWriteTimeUtc.ToFileTimeUtc();
                info.pstrName = name;
                info.iAttributes = (int)fi.Attributes;
                info.iFileSize = (int)fi.Length;
                info.tFileTime.dwLowDateTime = (int)(time & 0xFFFFFFFF);
                info.tFileTime.dwHighDateTime = (int)(time >> 32);
            }
            Marshal.StructureToPtr(info, fileInfo, false);
            return rc;
        }

        public static int CONAFreeFileInfoStructure(IntPtr fileInfo)
        {
            Marshal.DestroyStructure(fileInfo, typeof(Defs.CONAPI_FILE_INFO));
            Marshal.StructureToPtr(new Defs.CONAPI_FILE_INFO(), fileInfo, false);
            return Defs.RcOk;
        }

        /// <summary>
        /// Hands back in data a new zeroed block one character longer than size, holding the file's
        /// first bytes (at most size), so that a string read from it finds its end.
        /// </summary>
        public static int CONAReadFile(int fsHandle, IntPtr fileInfo, ref IntPtr data, int size, string path)
        {
            Defs.CONAPI_FILE_INFO info = (Defs.CONAPI_FILE_INFO)Marshal.PtrToStructure(fileInfo, typeof(Defs.CONAPI_FILE_INFO));
            string file = Local(fsHandle, path, info.pstrName);
            if (!File.Exists(file))
            {
                return Defs.RcFileNotFound;
            }
            byte[] content = File.ReadAllBytes(file);
            byte[] block = new byte[size + 2];
            Array.Copy(content, block, Math.Min(size, content.Length));
            data = Marshal.AllocHGlobal(block.Length);
            Marshal.Copy(block, 0, data, block.Length);
            return Defs.RcOk;
        }

        public static IntPtr CONAAllocFileDataMemory(int size)
        {
            return Marshal.AllocHGlobal(size);
        }

        public static int CONAFreeFileDataMemory(IntPtr data)
        {
            Marshal.FreeHGlobal(data);
            return Defs.RcOk;
        }

        public static int CONAWriteFile(int fsHandle, IntPtr fileInfo, IntPtr data, string path)
        {
            Defs.CONAPI_FILE_INFO info = (Defs.CONAPI_FILE_INFO)Marshal.PtrToStructure(fileInfo, typeof(Defs.CONAPI_FILE_INFO));
            string file = Local(fsHandle, path, info.pstrName);
            if (!Directory.Exists(Path.GetDirectoryName(file)))
            {
                return Defs.RcPathNotFound;
            }
            byte[] content = new byte[info.iFileSize];
            Marshal.Copy(data, content, 0, content.Length);
            File.WriteAllBytes(file, content);
            return Defs.RcOk;
        }

        public static int CONADeleteFile(int fsHandle, string name, string path)
        {
            string file = Local(fsHandle, path, name);
            if (!File.Exists(file))
            {
                return Defs.RcFileNotFound;
            }
            File.Delete(file);
            return Defs.RcOk;
        }

        public static int CONACreateFolder(int fsHandle, string folder, string path)
        {
            string target = Local(fsHandle, path, folder);
            if (!Directory.Exists(Path.GetDirectoryName(target)))
            {
                return Defs.RcPathNotFound;
            }
            if (Directory.Exists(target))
            {
                return Defs.RcFolderExists;
            }
            Directory.CreateDirectory(target);
            return Defs.RcOk;
        }

        /// <summary>
        /// Deletes path\folder with everything in it.
        /// </summary>
        public static int CONADeleteFolder(int fsHandle, string folder, int options, string path)
        {
            string target = Local(fsHandle, path, folder);
            if (!Directory.Exists(target))
            {
                return Defs.RcPathNotFound;
            }
            Directory.Delete(target, true);
            return Defs.RcOk;
        }

        public static int CONARenameFolder(int fsHandle, string folder, string newName, string path)
        {
            string source = Local(fsHandle, path, folder);
            string target = Local(fsHandle, path, newName);
            if (!Directory.Exists(source))
            {
                return Defs.RcPathNotFound;
            }
            if (Directory.Exists(target))
            {
                return Defs.RcFolderExists;
            }
            Directory.Move(source, target);
            return Defs.RcOk;
        }

        /// <summary>
        /// Fills the content of path\folder: its name and how many files and folders it holds.
        /// </summary>
        public static int CONAGetFolderInfo(int fsHandle, int options, string folder, string path, IntPtr folderInfo, string search)
        {
            string target = Local(fsHandle, path, folder);
            if (!Directory.Exists(target))
            {
                return Defs.RcPathNotFound;
            }
            Defs.CONAPI_FOLDER_CONTENT content;
            content.pstrName = folder;
            content.iNumberOfFiles = Directory.GetFiles(target).Length;
            content.iNumberOfFolders = Directory.GetDirectories(target).Length;
            Marshal.StructureToPtr(content, folderInfo, false);
            return Defs.RcOk;
        }

        /// <summary>
        /// Copies the file source to target. Options 20 copy from the PC to the device, 18 from the
        /// device to the PC; a target that is a folder takes the file under its own name.
        /// </summary>
        public static int CONACopyFile(int fsHandle, int options, string futureUse, string source, string target)
        {
            bool toDevice = options == Defs.CopyToDevice;
            string from = toDevice ? source : Local(fsHandle, source, "");
            string to = toDevice ? Local(fsHandle, target, "") : target;
            if (!File.Exists(from))
            {
                return Defs.RcFileNotFound;
            }
            if (Directory.Exists(to))
            {
                to = Path.Combine(to, Path.GetFileName(from));
            }
            else if (!Directory.Exists(Path.GetDirectoryName(to)))
            {
                return Defs.RcPathNotFound;
            }
            File.Copy(from, to, true);
            return Defs.RcOk;
        }
    }
}
