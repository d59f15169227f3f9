/*
 * Wraps the CONA device-management and file-system calls for a connected device. Open initializes
 * both APIs, and Close terminates them. GetDevices takes a snapshot of the connected devices into
 * Devices. Each file and folder method opens a file-system session by serial number, makes one
 * call, closes the session, and throws a SystemException that carries the return code. A note
 * cache sits on top of ReadFile and WriteFile: SetFileManager fixes its size first, then GetNote,
 * NewNote and PutNewNote keep a block of consecutive note numbers in NotesCache, which is loaded
 * from and written back to one ptsnc db file per block through the file manager.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CONADefinitions;
using CONAFileSystem;
using CONADeviceManagement;

namespace selviZa{
	public class mirolixDeviceManager{
		/// <summary>
		/// Snapshot of devices from the last GetDevices call. It is null until then, which
		/// GetDeviceCount and CheckDeviceSerial treat as no devices.
		/// </summary>
		CONADefinitions.CONADefinitions.CONAPI_DEVICE[] Devices;
		/// <summary>
		/// One block of NumberOfCacheEntries notes whose file numbers are consecutive and start at
		/// a multiple of the entry count. The whole block is read from and written to a single db
		/// file. GetNote creates it on first use.
		/// </summary>
		private selviZaNote[] NotesCache;
		/// <summary>
		/// Stays -1 until SetFileManager runs. The cache methods take the remainder by it and size
		/// the array with it, so SetFileManager must be called first.
		/// </summary>
		private int NumberOfCacheEntries = -1;
		private selviZaFileManager FileManager;
		public mirolixDeviceManager(){
 		}
		/// <summary>
		/// Initializes device management before the file system. Either failure throws with its
		/// return code, and a device-management failure stops before the file system is
		/// initialized.
		/// </summary>
		public void Open(){
			int rc;
			rc = CONADeviceManagement.CONADeviceManagement.DMAPI_Initialize(32, 0);
			if (rc != 0){
				throw new System.SystemException("DMAPI_Initialize error. RC=" + rc);
			}

			rc = CONAFileSystem.CONAFileSystem.FSAPI_Initialize(32, IntPtr.Zero);	
			if (rc != 0){
				throw new System.SystemException("FSAPI_Initialize error. RC=" + rc);
			}
		}
		public void Close(){
			int rc,rc_fs;
			// Both terminate calls run before either result is checked, so the file system is shut
			// down even when device management fails. A device-management error is reported ahead
			// of a file-system one.
			rc = CONADeviceManagement.CONADeviceManagement.DMAPI_Terminate(0);
			rc_fs = CONAFileSystem.CONAFileSystem.FSAPI_Terminate(IntPtr.Zero);
			if (rc != 0){
				throw new System.SystemException("DMAPI_Terminate error. RC=" + rc);
			}
			if (rc_fs != 0){
				throw new System.SystemException("FSAPI_Terminate error. RC=" + rc_fs);
			}
		} //End of Close
		public int GetDevices(){
			int rc;
			int hdm = 0;
			int iCount = 0;
			string msg="";
			// After a successful open, the handle is closed below on every path before any error
			// is thrown.
			rc = CONADeviceManagement.CONADeviceManagement.CONAOpenDM(ref hdm);
			if (rc != 0){
				throw new System.SystemException("CONAOpenDM error. RC=" + rc);
			}
			rc = CONADeviceManagement.CONADeviceManagement.CONAGetDeviceCount(hdm, ref iCount);
			if (rc != 0){
				msg = "CONAGetDeviceCount error. RC=";
			} else if (0 < iCount) {
        Devices = new CONADefinitions.CONADefinitions.CONAPI_DEVICE[iCount];
				IntPtr pD = IntPtr.Zero;
				IntPtr res = IntPtr.Zero;
				long pint = 0;

				// Unmanaged buffer sized for iCount structures. CONAGetDevices takes iCount by
				// reference and may change it, and the copy loop uses the value it holds
				// afterwards.
				pD = Marshal.AllocHGlobal(iCount * Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_DEVICE)));
				rc = CONADeviceManagement.CONADeviceManagement.CONAGetDevices(hdm, ref iCount, pD);
				if (rc != 0){
					msg = "CONAGetDevices error. RC=";
				} else {
					for (int i = 0; i < iCount; i++){
						// Element i starts at the base address plus i times the structure size:
						// with a size of S bytes, element 2 starts at pD + 2S. The sum is held in
						// a 64-bit value so the address is not truncated in 64-bit processes.
						pint = pD.ToInt64() + i * Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_DEVICE));
						res = new IntPtr(pint);
						Devices[i] = (CONADefinitions.CONADefinitions.CONAPI_DEVICE)Marshal.PtrToStructure(res, typeof(CONADefinitions.CONADefinitions.CONAPI_DEVICE));
					} // end of 'for'
				} // end of 'if rc != 0'
				Marshal.FreeHGlobal(pD);
			} else {
				Devices = new CONADefinitions.CONADefinitions.CONAPI_DEVICE[0]; // none connected now
			} // end of 'if 0 < iCount'
			CONADeviceManagement.CONADeviceManagement.CONACloseDM(hdm);
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
			// Returns the count as last reported by the library.
			return iCount;
		} // end of GetDevices
		public int GetDeviceCount(){
			if (Devices == null){
				return 0;
			}
			return Devices.Length;
		} // end of GetDeviceCount
		/// <summary>
		/// Builds a list row of model, serial number and friendly name, each trimmed. An index
		/// outside Devices yields null rather than throwing.
		/// </summary>
		public ListViewItem GetDeviceInfo(int item){
			string fname, sn, mdl;
			ListViewItem dv = null;
			if ((0 <= item) && (item < Devices.Length)){
				mdl = Devices[item].pstrModel;
				sn = Devices[item].pstrSerialNumber;
				fname = Devices[item].pstrFriendlyName;
				dv = new ListViewItem(mdl.Trim());
				dv.SubItems.Add(sn.Trim());
				dv.SubItems.Add(fname.Trim());
			} // if ((0<=item)::::
			return dv;
		} // end of GetDeviceInfo
		/// <summary>
		/// True when ser equals some device's trimmed serial number by string.CompareTo. ser itself
		/// is not trimmed, and a null Devices gives false.
		/// </summary>
		public bool CheckDeviceSerial(string ser){
			if (Devices != null){
				{
					string sn;
					for (int i = 0; i < Devices.Length; i++){
						sn = Devices[i].pstrSerialNumber;
						sn = sn.Trim();
						if (ser.CompareTo(sn) == 0){
							return true;
						}
					} // end of for
				} // end of sn
			}
			return false;
		} // end of CheckDeviceSerial
		
		/// <summary>
		/// Reads one device file as text. The session is closed on every path. Return codes from
		/// the release calls are appended to msg and replace rc, and any nonzero rc left at the end
		/// throws with the collected message. Returns false without throwing when opening gives one
		/// specific code or the file-info call gives either of two others.
		/// </summary>
		public bool ReadFile(string ser, string path, string filename, out string buff, int extraSize){
			int rc, rc_free;
			bool exist=false;
			string msg="";
			int fsHandle=0;	// File System Handle.
			int res=0;	// Result.
			int shandle = 1;

			buff="";

			rc = CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
				
			// This code counts as no error: rc is cleared, nothing is read, and the method returns
			// false.
			if (rc == -2145386496){
				rc = 0;
			} else if (rc != 0){
				msg = "CONAOpenFS error. RC=" + rc;
			} else {
				CONADefinitions.CONADefinitions.CONAPI_FILE_INFO fileInfo;
				IntPtr pfileInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO)));
				rc = CONAFileSystem.CONAFileSystem.CONAGetFileInfo(fsHandle, filename, pfileInfo, path);
			
				if ( rc == -2143289340
						|| rc == -2142240767 ){
					rc = 0;
				} else if (rc != 0){
					msg = "CONAGetFileInfo error. RC=" + rc;
				} else {

					fileInfo = (CONADefinitions.CONADefinitions.CONAPI_FILE_INFO) Marshal.PtrToStructure(pfileInfo, typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO));
					// The buffer holds the reported file size plus the caller's extra bytes.
					int size = fileInfo.iFileSize + extraSize;
					IntPtr pFilebuff = Marshal.AllocHGlobal(size);
					// The pointer is passed by reference, so the library may replace it; whatever
					// it holds afterwards is what gets freed.
					rc = CONAFileSystem.CONAFileSystem.CONAReadFile(fsHandle, pfileInfo, ref pFilebuff, size, path);
					if (rc != 0){
					        msg = "CONAReadFile error. RC=" + rc;
					} else {
						exist = true;
						// PtrToStringUni reads UTF-16 characters up to the first null character,
						// so the text ends there rather than at the reported file size.
						buff = Marshal.PtrToStringUni(pFilebuff);
					}

					// Freed whether or not the read succeeded. A failure here overrides rc even
					// after a good read, so the method throws.
					rc_free = CONAFileSystem.CONAFileSystem.CONAFreeFileDataMemory(pFilebuff);
					if (rc_free != 0){
						msg = msg + " CONAFreeFileDataMemory error. RC=" + rc_free;
						rc = rc_free;
					}

				} // end of 'if rc != 0'
				rc_free = CONAFileSystem.CONAFileSystem.CONAFreeFileInfoStructure(pfileInfo);
				if (rc_free != 0){
					msg = msg + " CONAFreeFileInfoStructure error. RC=" + rc_free;
					rc = rc_free;
				}
			} // end of 'if rc != 0'
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg);
			}
			return exist;
		} // end of ReadFile

		/// <summary>
		/// Same session, error and release handling as the text overload, but returns raw bytes.
		/// </summary>
		public bool ReadFile(string ser, string path, string filename, out byte[] buff, int extraSize){
			int rc, rc_free;
			bool exist=false;
			string msg="";
			int fsHandle=0;	// File System Handle.
			int res=0;	// Result.
			int shandle = 1;

			buff=null;

			rc = CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
				
			if (rc == -2145386496){
				rc = 0;
			} else if (rc != 0){
				msg = "CONAOpenFS error. RC=" + rc;
			} else {
				CONADefinitions.CONADefinitions.CONAPI_FILE_INFO fileInfo;
				IntPtr pfileInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO)));
				rc = CONAFileSystem.CONAFileSystem.CONAGetFileInfo(fsHandle, filename, pfileInfo, path);
			
				if ( rc == -2143289340
						|| rc == -2142240767 ){
					rc = 0;
				} else if (rc != 0){
					msg = "CONAGetFileInfo error. RC=" + rc;
				} else {

					fileInfo = (CONADefinitions.CONADefinitions.CONAPI_FILE_INFO) Marshal.PtrToStructure(pfileInfo, typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO));
					int size = fileInfo.iFileSize + extraSize;
					IntPtr pFilebuff = Marshal.AllocHGlobal(size);
					rc = CONAFileSystem.CONAFileSystem.CONAReadFile(fsHandle, pfileInfo, ref pFilebuff, size, path);
					if (rc != 0){
					        msg = "CONAReadFile error. RC=" + rc;
					} else {
						exist = true;

						// The array covers the whole allocated size. With a 1000-byte file and
						// extraSize 24 it has 1024 bytes, and the last 24 are whatever the buffer
						// holds past the file data.
						buff = new byte[size];
						Marshal.Copy(pFilebuff, buff, 0, size);
					}

					rc_free = CONAFileSystem.CONAFileSystem.CONAFreeFileDataMemory(pFilebuff);
					if (rc_free != 0){
						msg = msg + " CONAFreeFileDataMemory error. RC=" + rc_free;
						rc = rc_free;
					}
				} // end of 'if rc != 0'
				rc_free = CONAFileSystem.CONAFileSystem.CONAFreeFileInfoStructure(pfileInfo);
				if (rc_free != 0){
					msg = msg + " CONAFreeFileInfoStructure error. RC=" + rc_free;
					rc = rc_free;
				}
			} // end of 'if rc != 0'
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg);
			}
			return exist;
		} // end of ReadFile


		/// <summary>
		/// Writes buff as filename under path. The open code that the readers accept quietly also
		/// makes this method return without writing or throwing.
		/// </summary>
		public void WriteFile(string ser, string path, string filename, byte[] buff){
			int rc, rc_free;
			string msg="";
			int fsHandle=0;	// File System Handle.
			int res=0;	// Result.
			int shandle = 1;

			rc = CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
				
			if (rc == -2145386496){
				rc = 0;
			} else if (rc != 0){
				msg = "CONAOpenFS error. RC=" + rc;
			} else {

				// Describes the file to create: its name, its size taken from buff, and a zero
				// file time. The structure is then marshalled into unmanaged memory for the call.
				CONADefinitions.CONADefinitions.CONAPI_FILE_INFO fileInfo = new CONADefinitions.CONADefinitions.CONAPI_FILE_INFO();
				fileInfo.iAttributes = 0x200;	// CONAPI_FILE_ARCHIVE
				fileInfo.iFileSize = buff.Length;
				fileInfo.pstrMIMEType = null; 
				fileInfo.pstrName = filename;
				fileInfo.tFileTime.dwHighDateTime = 0;
				fileInfo.tFileTime.dwLowDateTime = 0; 

				IntPtr pfileInfo =  Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO)));
				Marshal.StructureToPtr(fileInfo, pfileInfo, false);


				// Data memory comes from the library's own allocator and is released through it
				// after the write, whatever the write returned.
				IntPtr pFileData = CONAFileSystem.CONAFileSystem.CONAAllocFileDataMemory(buff.Length);	
				Marshal.Copy(buff, 0, pFileData, buff.Length);
				rc = CONAFileSystem.CONAFileSystem.CONAWriteFile(fsHandle, pfileInfo, pFileData, path);
				if (rc != 0){
					msg = "CONAWriteFile error. RC=" + rc;
				}
			
				rc_free = CONAFileSystem.CONAFileSystem.CONAFreeFileDataMemory(pFileData);
				if (rc_free != 0){
					msg = msg + " CONAFreeFileDataMemory error. RC=" + rc_free;
					rc = rc_free;
				}

				rc_free = CONAFileSystem.CONAFileSystem.CONAFreeFileInfoStructure(pfileInfo);
				if (rc_free != 0){
					msg = msg + " CONAFreeFileInforStructure error RC=" + rc_free;
					rc = rc_free;
				}
			} // end of 'if rc != 0'
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg);
			}
		} // end of WriteFile

		/// <summary>
		/// Returns true on success and on either of two specific codes, which are cleared to 0.
		/// Other codes throw, and the return code is appended to msg only at the throw.
		/// </summary>
		public bool DeleteFolder(string ser, string path, string folder){
			int rc;
			bool exist=false;
			string msg="";
			int fsHandle=0;	// File System Handle.
			int res=0;	// Result.
			int shandle = 1;
			rc = CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
				
			if (rc == -2145386496){
				rc = 0;
			} else if (rc != 0){
				msg = "CONAOpenFS error. RC=";
			} else {
				rc = CONAFileSystem.CONAFileSystem.CONADeleteFolder(fsHandle, folder, 1, path);
				if (rc == -2142240767
					|| rc == -2142240763){
					rc = 0;
					exist = true;
				} else if (rc == 0){
					exist = true;
				} else {
					msg = "CONADeleteFolder error. RC=";
				}
			} // end of 'if rc != 0'
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
			return exist;
		} // end of DeleteFolder

		/// <summary>
		/// The same two codes as in DeleteFolder are cleared here, but they return false; only a
		/// zero result returns true.
		/// </summary>
		public bool RenameFolder(string ser, string path, string folder, string newname){
			int rc;
			bool exist=false;
			string msg="";
			int fsHandle=0;	// File System Handle.
			int res=0;	// Result.
			int shandle = 1;
			rc = CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
				
			if (rc == -2145386496){
				rc = 0;
			} else if (rc != 0){
				msg = "CONAOpenFS error. RC=";
			} else {
				rc = CONAFileSystem.CONAFileSystem.CONARenameFolder(fsHandle, folder, newname, path);
				if (rc == -2142240767
					|| rc == -2142240763){
					rc = 0;
				} else if (rc == 0){
					exist = true;
				} else {
					msg = "CONARenameFolder error. RC=";
				}
			} // end of 'if rc != 0'
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
			return exist;
		} // end of RenameFolder

		/// <summary>
		/// One code returns false without throwing. Zero or a second code returns true, and all
		/// other codes throw.
		/// </summary>
		public bool CreateFolder(string ser, string path, string folder){
			int rc;
			bool exist=false;
			string msg="";
			int fsHandle=0;	// File System Handle.
			int res=0;	// Result.
			int shandle = 1;
			rc = CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
				
			if (rc == -2145386496){
				rc = 0;
			} else if (rc != 0){
				msg = "CONAOpenFS error. RC=";
			} else {
				rc = CONAFileSystem.CONAFileSystem.CONACreateFolder(fsHandle, folder, path);
				if (rc == -2142240767){
					rc = 0;
				} else if (rc == -2142240764 
						|| rc == 0){
					rc = 0;
					exist = true;
				} else {
					msg = "CONACreateFolder error. RC=";
				}
			} // end of 'if rc != 0'
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
			return exist;
		} // end of CreateFolder

		/// <summary>
		/// True when folder information for a fixed folder name and path can be read. Unlike the
		/// folder methods, every nonzero open code throws.
		/// </summary>
		public bool CheckDB(string ser, string folder){
			string msg="";
			int rc=0;
			int fsHandle=0;	// File System Handle.
			int shandle = 1;
			int res=0;	// Result.

			bool result=false;

		rc=CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
		if (rc != 0){
			msg="CONAOpenFS error. RC=";
		} else {
			IntPtr pFolderInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_FOLDER_CONTENT)));
			rc = CONAFileSystem.CONAFileSystem.CONAGetFolderInfo(fsHandle, 
								256, 
								"MainDB",
								@"\\C:\Data\Others",
								pFolderInfo,
								null); // pSearch
			if (rc != 0){
				msg = "CONAGetFolderInfo error. RC=";
			} else {
				result = true;
			}
			Marshal.FreeHGlobal(pFolderInfo);
		}

		if (fsHandle != 0){
			CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
		}
		if (rc != 0){
			throw new System.SystemException(msg + rc);
		}
		return result;
		} // end of CheckDB

		/// <summary>
		/// Both copy methods share this open, call and close pattern and differ only in the numeric
		/// option passed to CONACopyFile.
		/// </summary>
		public void CopyFileToDevice(string ser, string spathname, string tfolder){
			string msg="";
			int rc=0;
			int fsHandle=0;	// File System Handle.
			int shandle = 1;
			int res=0;	// Result.
 
			rc=CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
			if (rc != 0){
				msg="CONAOpenFS error. RC=";
			} else {
				rc = CONAFileSystem.CONAFileSystem.CONACopyFile(fsHandle,
							20,
							null, // pstrFutureUse
							spathname,
							tfolder);
				if (rc != 0){
					msg = "CONACopyFile error. RC=";
				}
			}

			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
		} // end of CopyFileToDevice

		public void CopyFileFromDevice(string ser, string sfolder, string tpathname){
			string msg="";
			int rc=0;
			int fsHandle=0;	// File System Handle.
			int shandle = 1;
			int res=0;	// Result.
 
			rc=CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
			if (rc != 0){
				msg="CONAOpenFS error. RC=";
			} else {
				rc = CONAFileSystem.CONAFileSystem.CONACopyFile(fsHandle,
							18,
							null, // pstrFutureUse
							sfolder,
							tpathname);
				if (rc != 0){
					msg = "CONACopyFile error. RC=";
				}
			}

			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
		} // end of CopyFileFromDevice

		/// <summary>
		/// Any nonzero code from opening or deleting throws; no code is accepted quietly.
		/// </summary>
		public void DeleteFile(string ser, string path, string filename){
			string msg="";
			int rc=0;
			int fsHandle=0;	// File System Handle.
			int shandle = 1;
			int res=0;	// Result.
			rc=CONAFileSystem.CONAFileSystem.CONAOpenFS(ser, ref shandle, ref fsHandle, ref res);
			if (rc != 0){
				msg="CONAOpenFS error. RC=";
			} else {
				rc = CONAFileSystem.CONAFileSystem.CONADeleteFile(fsHandle, filename, path);
				if (rc != 0){
					msg = "CONADelete error. RC=";
				}
			}
			if (fsHandle != 0){
				CONAFileSystem.CONAFileSystem.CONACloseFS(fsHandle);
			}
			if (rc != 0){
				throw new System.SystemException(msg + rc);
			}
		}

		/// <summary>
		/// Must run before any note method. It fixes NumberOfCacheEntries from the file manager,
		/// which also converts file bytes to notes in LoadCache and notes back to bytes in PutNote.
		/// </summary>
		public void SetFileManager(selviZaFileManager fm){
			FileManager = fm;
			NumberOfCacheEntries = FileManager.GetNumberOfCacheEntries();
		}  // end of SetFileManager

		/// <summary>
		/// Starts a fresh block in memory without touching the device. Each entry is reset with
		/// NewNote and numbered for the block that contains filenum, and the entry for filenum is
		/// returned. With 10 entries and filenum 123, target is 3, the entries get numbers 120 to
		/// 129, and entry 3 is returned. NotesCache must already exist.
		/// </summary>
		public void NewNote(int filenum, ref selviZaNote note){
			int target = filenum % NumberOfCacheEntries;
			for (int i = 0; i < NumberOfCacheEntries; i++){ 
				NotesCache[i].NewNote();
				NotesCache[i].FileNumber = (ushort)(filenum - target + i); 
			}
			note = NotesCache[target];
		} // newnote

		/// <summary>
		/// Creates the cache on first use, then loads the block holding filenum. note is null when
		/// LoadCache reports no db file.
		/// </summary>
		public void GetNote(int filenum, ref selviZaNote note, string ser, string path){
			int target;
			if (NotesCache == null){
				NotesCache = new selviZaNote[NumberOfCacheEntries];
				for (int i = 0; i < NumberOfCacheEntries; i++){ 
					NotesCache[i] = new selviZaNote(); 
				}
			}
			target = LoadCache(filenum,ser,path);
			if ((0 <= target) && (target < NumberOfCacheEntries)){
				note = NotesCache[target];
			} else {
				note = null;
			} // if ((0 <= target) 
		} // end of GetNote

		private int LoadCache(int filenum, string ser, string path){
			int target;
			int roff=0;

			// Slot for filenum within its block. If that slot's FileNumber already matches, the
			// block is loaded and no read happens.
			target = filenum % NumberOfCacheEntries;
			if (NotesCache[target].FileNumber != filenum){
				for (int i = 0; i < NumberOfCacheEntries; i++){ 
					NotesCache[i].Reset(); 
					// Renumbered before reading so the block covers filenum - target through
					// filenum - target + entries - 1.
					NotesCache[i].FileNumber = (ushort)(filenum - target + i); 
				} // end of 'For'
			
				byte[] buff;
				// The file is named by the block's first number, padded to five digits: a block
				// start of 120 gives ptsnc00120.db.
				string filename = String.Format("ptsnc{0:D5}.db", filenum - target);
				int loop = 7; // Maximum 7 times disk access
				do {
					try {
						// roff is 0 on the first pass. After a shortage it becomes the extra size,
						// so the next read allocates that many more bytes.
						ReadFile(ser, path, filename, out buff, roff);
					} catch (SystemException) {
						for (int i = 0; i < NumberOfCacheEntries; i++){
							NotesCache[i].Reset(); // nothing loaded
						}
						throw;
					}
					// ReadFile leaves buff null when it returns false for one of its quietly
					// accepted codes. -1 then tells GetNote there is no note.
					if (buff == null){ // First time or no db file
						return -1;
					}
					// PutCacheBin fills the cache from the bytes and returns a positive remainder
					// when the buffer was too short.
					roff = FileManager.PutCacheBin(filenum,buff,ref NotesCache);
					if (0 < roff) {// buff is too small
						// loop starts at 7, so seven shortages are logged and retried. The eighth
						// forces roff to 0, which ends the loop with whatever was loaded, so at
						// most eight reads happen.
						if (0 < loop--){
							FileManager.NotesMain.WriteLog("LoadCache Shortage. SER="  + ser + " FN=" + filename + " REMAIN=" + roff);
						} else {
							roff = 0; // Error...
						}
					} // end of if (0 <roff)
				} while( 0 < roff);
			} // end of 'if'
			return target;
		} // end of LoadCache

		/// <summary>
		/// Writes the whole cache back to the file named by entry 0's number, which is the block
		/// start and matches the name LoadCache reads. The cache must already hold a block.
		/// </summary>
		public void PutNote(string ser,string path){
			string filename = String.Format("ptsnc{0:D5}.db", NotesCache[0].FileNumber);
			WriteFile(ser, path, filename, FileManager.GetBinNotes(NotesCache));
		} // end of PutNote


		/// <summary>
		/// Loads the block holding the note's number, or starts a fresh one when no db file exists.
		/// It then copies the note into its slot and writes the whole block back.
		/// </summary>
		public void PutNewNote(string ser, string path, selviZaNote note){
			selviZaNote itm = null;
			GetNote(note.FileNumber, ref itm, ser, path);
			if (itm == null){
				NewNote(note.FileNumber, ref itm);
			}
			itm.Copy(note);
			PutNote(ser, path);
		} // end of PutNewNote


	} // end of class mirolixDeviceManager
}// end of selviZa
