/*
 * Declares the Windows shell and user32 functions that CIconMan uses to fetch small icons for
 * paths and for the My Computer folder. It also declares the IMalloc interface used to free
 * shell-allocated ID lists.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace FolderSizeExplorer
{
    class Win32
    {
        public const uint SHGFI_ICON = 0x000000100; // get icon
        /// <summary>
        /// Zero, so SHGetFileInfo gives the large icon unless SHGFI_SMALLICON is set.
        /// </summary>
        public const uint SHGFI_LARGEICON = 0x000000000; // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001; // get small icon
        public const uint SHGFI_PIDL = 0x000000008;     // pszPath is a pidl

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Same native function as above, but this overload passes an item ID list pointer, which
        /// must be paired with SHGFI_PIDL.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(IntPtr pIDL, uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);


        // 特殊フォルダのパスを取得する
        [DllImport("Shell32.DLL")]
        public static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, out IntPtr ppidl);

        [DllImport("User32.DLL")]
        public static extern IntPtr GetActiveWindow();

        /// <summary>
        /// Icons returned by SHGetFileInfo belong to the caller and must be released with this once
        /// copied.
        /// </summary>
        [DllImport("User32.DLL")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("Shell32.DLL")]
        public static extern int SHGetPathFromIDList(IntPtr pidl, System.Text.StringBuilder Path);

        //シェルのメモリ管理
        [DllImport("Shell32.DLL")]
        public static extern int SHGetMalloc(out IMalloc ppMalloc);

        /// <summary>
        /// The COM IMalloc interface. Its methods must stay in this order because calls go through
        /// the vtable by position, and PreserveSig keeps the declared return types instead of
        /// HRESULT checking.
        /// </summary>
        [ComImport]
        [Guid("00000002-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IMalloc
        {
            [PreserveSig]
            IntPtr Alloc([In] int cb);
            [PreserveSig]
            IntPtr Realloc([In] IntPtr pv, [In] int cb);
            [PreserveSig]
            void Free([In] IntPtr pv);
            [PreserveSig]
            int GetSize([In] IntPtr pv);
            [PreserveSig]
            int DidAlloc(IntPtr pv);
            [PreserveSig]
            void HeapMinimize();
        }
    }
}
