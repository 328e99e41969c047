/*
 * Fetches small shell icons through Win32, appends them to an ImageList and returns the index each
 * one lands at. m_IconNum counts the icons this instance has added, and each returned index is
 * that count minus one. The indexes are therefore right only while this instance is the only one
 * adding to a list that started empty. A folder icon is fetched once, and the same index is reused
 * for every later folder.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FolderSizeExplorer
{
    class CIconMan
    {
        private int m_IconNum;
        private bool bFolderIcon;
        private int m_folderindex;

        /// <summary>
        /// Shell special-folder IDs (CSIDL values) passed to SHGetSpecialFolderLocation;
        /// GetComputerIcon uses MyComputer.
        /// </summary>
        public enum FolderID
        {
            Desktop = 0,
            Printers = 4,
            MyDocuments = 5,
            Favorites = 6,
            Recent = 8,
            SendTo = 9,
            StartMenu = 11,
            MyComputer = 17,
            NetworkNeighborhood = 18,
            Templates = 21,
            MyPictures = 39,
            NetAndDialUpConnections = 49,
        }

        public CIconMan()
        {
            m_IconNum = 0;
            bFolderIcon = false;
            m_folderindex = 0;
        }

        public int AddComputerIcon(ImageList imagelist, IntPtr hWnd)
        {
            Icon icon = GetComputerIcon(hWnd);
            imagelist.Images.Add(icon);
            m_IconNum++;
            return m_IconNum - 1;
        }

        /// <summary>
        /// The path is used only on the first call. Every later call returns the cached index
        /// whatever the path, so all folders share the first folder's icon.
        /// </summary>
        public int AddFolderIcon(ImageList imagelist, string filepath)
        {
            if (!bFolderIcon)
            {
                m_folderindex = AddIcon(imagelist, filepath);
                bFolderIcon = true;
            }
            return m_folderindex;
        }

        /// <summary>
        /// Returns -1 and adds nothing when the shell gives no icon for the path, leaving the count
        /// unchanged.
        /// </summary>
        public int AddIcon(ImageList imagelist,string filepath)
        {
            int icoindex = -1;
            Icon icon = GetSystemIcon(filepath);
            if (icon != null)
            {
                imagelist.Images.Add(icon);
                m_IconNum++;
                icoindex = m_IconNum - 1;
            }
                
            return icoindex;
        }

        private Icon GetSystemIcon(string filepath)
        {
            Icon icon = null;
            IntPtr hwnd = Win32.GetActiveWindow();

            SHFILEINFO shfileinfo = new SHFILEINFO();
            
            IntPtr hSuccess = Win32.SHGetFileInfo(
                filepath,
                0,
                ref shfileinfo,
                (uint)Marshal.SizeOf(shfileinfo),
                Win32.SHGFI_ICON |
                Win32.SHGFI_SMALLICON
            );

            // A zero result means no icon was produced, so there is no handle to copy or destroy.
            if (hSuccess != IntPtr.Zero)
            {
                // The copy owns its own handle, so the shell's one is destroyed here.
                icon = (Icon)Icon.FromHandle(shfileinfo.hIcon).Clone();
                Win32.DestroyIcon(shfileinfo.hIcon);
            }
            return icon;
        }

        private Icon GetComputerIcon(IntPtr hWnd)
        {
            SHFILEINFO shfileinfo = new SHFILEINFO();

            FolderID csidl = FolderID.MyComputer;
            IntPtr ptr = IntPtr.Zero;

            // Gets the item ID list for My Computer, which is passed to SHGetFileInfo with
            // SHGFI_PIDL in place of a path.
            Win32.SHGetSpecialFolderLocation(hWnd, (int)csidl, out ptr);
            Win32.SHGetFileInfo(ptr,
                                0,
                                ref shfileinfo,
                                (uint)Marshal.SizeOf(shfileinfo),
                                Win32.SHGFI_PIDL |
                                Win32.SHGFI_ICON |
                                Win32.SHGFI_SMALLICON
            );

            Icon icon = (Icon)Icon.FromHandle(shfileinfo.hIcon).Clone();
            Win32.DestroyIcon(shfileinfo.hIcon);

            // The ID list was allocated by the shell, so it is released through the shell's
            // IMalloc.
            if (ptr != IntPtr.Zero)
            {
                Win32.IMalloc malloc;
                Win32.SHGetMalloc(out malloc);
                malloc.Free(ptr);
            }

            return icon;
        }
    }
}
