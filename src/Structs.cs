/*
 * Plain value types carry data between the folder scan, the tree and the table. SHFILEINFO is laid
 * out sequentially for the shell icon call.
 */
using System;
using System.Runtime.InteropServices;

namespace FolderSizeExplorer
{
    /// <summary>
    /// ツリーに載せるフォルダの名前とフルパス
    /// </summary>
    struct FILE_NAME_INFO
    {
        public string Name;
        public string FullName;
    }

    /// <summary>
    /// テーブルに載せるエントリのフルパス、名前、サイズ(byte)
    /// </summary>
    struct FILE_SIZE_INFO
    {
        public string fullname;
        public string Name;
        public long lSize;
    }

    /// <summary>
    /// テーブルのカラム名と型
    /// </summary>
    struct STRINGEX
    {
        public string str;
        public Type type;
    }

    // SHGetFileInfoの結果
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// The fixed lengths make the marshalled layout match the native structure's inline
        /// character arrays, and CharSet.Auto picks the wide or narrow form.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
