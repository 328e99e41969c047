/*
 * Walks the file system for the tree and the size table. It lists ready drives, lists a node's
 * non-system subfolders, and totals the size of every entry directly inside a node's folder.
 * GetChiled and GetTableData both turn a tree node into a path with GetPath, then probe it with
 * bAccessSubFolder, and return an empty list when the folder can't be listed. m_worker is set only
 * in GetTableData, which is the only path into GetDirectorySize, and every level of that recursion
 * polls it for cancellation. Directory totals are summed in parallel, with files and subfolders
 * each in their own Parallel.ForEach.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using System.Windows.Forms;
namespace FolderSizeExplorer
{
    class CDirectoryMan
    {
        /// <summary>
        /// Set by GetTableData and read by every recursive GetDirectorySize call, including those
        /// running on parallel threads.
        /// </summary>
        System.ComponentModel.BackgroundWorker m_worker;
        public CDirectoryMan()
        {

        }

        /// <summary>
        /// Drives that are not ready are left out, so only drives whose contents can be read become
        /// tree nodes.
        /// </summary>
        public List<string> GetDriveList()
        {
            List<string> list = new List<string>();
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (drive.IsReady)
                {
                    list.Add(drive.Name);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the immediate subfolders of the node's folder, skipping plain files and any
        /// folder with the System attribute. An unreadable folder, or a path that is a file, gives
        /// an empty list, while a missing path makes File.GetAttributes throw to the caller.
        /// </summary>
        public List<FILE_NAME_INFO> GetChiled(CTreeNodeEx node)
        {
            List<FILE_NAME_INFO> list = new List<FILE_NAME_INFO>();
            string path = GetPath(node);
            
            FileAttributes attr = File.GetAttributes(path);
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (bAccessSubFolder(di))
                {
                    foreach (FileSystemInfo fi in di.GetFileSystemInfos())
                    {
                        if (((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory) &&
                            ((fi.Attributes & FileAttributes.System) != FileAttributes.System))
                        {
                            FILE_NAME_INFO fin;
                            fin.Name = fi.Name;
                            fin.FullName = fi.FullName;
                            list.Add(fin);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Joins the node texts below "root", e.g. "C:\" and "Users" give "C:\Users", and "/" and
        /// "tmp" give "/tmp".
        /// </summary>
        private string GetPath(TreeNode node)
        {
            string path = node.Text;
            // Prepends each ancestor's text while walking upward and stops before the topmost
            // node, so a drive node directly under it yields just its own text.
            for (TreeNode parent = node.Parent; parent.Parent != null; parent = parent.Parent)
            {
                path = Path.Combine(parent.Text, path);
            }
            return path;
        }

        /// <summary>
        /// Files report their length directly, while directories are totalled recursively; bcancel
        /// comes back true if cancellation was seen on entry.
        /// </summary>
        private long ulGetSize(FileSystemInfo fi, ref bool bcancel)
        {
            long size = 0;
            if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                size = GetDirectorySize(fi, ref bcancel);
            }
            else
            {
                FileInfo fiF = new FileInfo(fi.FullName);
                size =  fiF.Length;
            }
            return size;
        }

        private long GetDirectorySize(FileSystemInfo fileinfo, ref bool bcancel)
        {
            // Polled on every recursive call, so a cancel request stops the walk at the next
            // folder entered, and that call returns 0.
            if (m_worker.CancellationPending)
            {
                bcancel = true;
            }
            long size = 0;
            if (false == bcancel)
            {
                DirectoryInfo di = new DirectoryInfo(fileinfo.FullName);
                
                //for UnauthorizedAccessException
                if (bAccessSubFolder(di))
                {
                    // Each thread keeps its own running total starting at 0, and the final
                    // delegate folds it into size with Interlocked.Add because several threads may
                    // finish at once. A file whose length throws PathTooLongException counts as 0.
                    Parallel.ForEach(
                    di.GetFiles(),
                    () => 0L,
                    (fi, loopState, localSum) =>
                    {
                        try
                        {
                            localSum += fi.Length;
                            return localSum;
                        }
                        catch (PathTooLongException)
                        {
                            return localSum;
                        }

                    },
                    localSum => System.Threading.Interlocked.Add(ref size, localSum));

                    // Each subfolder recurses with its own cancel flag. When one reports
                    // cancellation, Break stops the loop from starting further subfolders, and the
                    // partial totals already gathered are still added.
                    Parallel.ForEach(di.GetDirectories(), () => 0L, (di2, loopState, localSum) =>
                    {
                        try
                        {
                            bool bstop = false;
                            localSum += GetDirectorySize(di2, ref bstop);
                            if (bstop)
                            {
                                loopState.Break();
                            }
                            return localSum;
                        }
                        catch (PathTooLongException)
                        {
                            return localSum;
                        }
                    },
                        localSum => System.Threading.Interlocked.Add(ref size, localSum));
                }
            }
            return size;
        }

        /// <summary>
        /// Probes a folder by listing its files. Any exception, such as denied access or a vanished
        /// folder, gives false, so callers skip the folder instead of failing.
        /// </summary>
        private bool bAccessSubFolder(DirectoryInfo di)
        {
            bool bret = true;

            try
            {
                di.GetFiles("*.*");
            }
            catch (UnauthorizedAccessException)
            {
                bret = false;
            }
            catch (DirectoryNotFoundException)
            {
                bret = false;
            }
            catch (Exception)
            {
                bret = false;
            }

            return bret;

        }
        
        /// <summary>
        /// Builds one entry per file or folder directly inside the node's folder, each with its
        /// full recursive size, and reports progress after each entry. The list is in directory
        /// order. After cancellation or an error it may be partial, because exceptions are shown in
        /// a message box and whatever was collected is still returned.
        /// </summary>
        public List<FILE_SIZE_INFO> GetTableData(CTreeNodeEx node, System.ComponentModel.BackgroundWorker worker)
        {
            List<FILE_SIZE_INFO> flist = new List<FILE_SIZE_INFO>();
            try
            {
                m_worker = worker;
                string path = GetPath(node);
                DirectoryInfo di = new DirectoryInfo(path); //long is ok

                if (bAccessSubFolder(di))
                {
                    FileSystemInfo[] fsis = di.GetFileSystemInfos();
                    int iMax = fsis.Length;
                    int iCount = 0;
                    foreach (FileSystemInfo fi in fsis)
                    {
                        try
                        {
                            FILE_SIZE_INFO fsi;
                            fsi.fullname = fi.FullName;
                            fsi.Name = fi.Name;

                            bool bcancel = false;
                            fsi.lSize = ulGetSize(fi, ref bcancel);

                            flist.Add(fsi);

                            iCount++;
                            // Percent done by entry count: with 3 entries the reports are 33, 66
                            // and 100. An empty folder never enters the loop, so an iMax of 0 is
                            // never divided by.
                            int progress = iCount * 100 / iMax;
                            worker.ReportProgress(progress, fi.FullName);

                            // Checked after the entry is added, so the entry being measured when
                            // cancel arrived stays in the list with its partial size.
                            if (m_worker.CancellationPending | bcancel)
                            {
                                break;
                            }
                        }
                        catch (PathTooLongException)
                        {
                            // An entry whose measurement throws PathTooLongException is left out
                            // and does not advance the progress count.
                            continue;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }

            return flist;
        }

        /// <summary>
        /// Shows the exception message and stack trace in a modal error box, the same text the
        /// form's own ShowErrorMessage uses.
        /// </summary>
        public static void ShowErrorMessage(Exception ex)
        {
            MessageBox.Show("エラーが発生しました。開発元にお知らせください" + "\n\n【エラー内容】" + "\n" + ex.Message + "\n\n【スタックトレース】" + "\n" + ex.StackTrace, "exeptional error", 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        
    }
}
