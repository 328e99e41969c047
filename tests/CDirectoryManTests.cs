/*
 * Checks GetTableData on a folder with four top-level entries, two files and two folders, driven
 * through a BackgroundWorker that asks to cancel on its second progress report.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

namespace FolderSizeExplorer.Tests
{
    public class CDirectoryManTests
    {
        [Fact]
        public void GetTableData_ReportsProgressPerEntryAndStopsAfterTheEntryInHandWhenCancelled()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Expected sizes are per top-level entry, and a folder counts every file below it:
                // d is 20 in e plus 10 directly, so 30.
                Dictionary<string, long> sizes = new Dictionary<string, long> { { "a.bin", 10 }, { "b", 20 }, { "d", 30 }, { "g.bin", 40 } };
                folder.File("a.bin", 10);
                folder.File("b/c.bin", 20);
                folder.File("d/e/f.bin", 20);
                folder.File("d/h.bin", 10);
                folder.File("g.bin", 40);
                CTreeNodeEx root = new CTreeNodeEx("root");
                CTreeNodeEx node = new CTreeNodeEx(folder.Path);
                root.Nodes.Add(node);
                BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                List<string> reports = new List<string>();
                worker.ProgressChanged += (s, e) =>
                {
                    reports.Add(e.ProgressPercentage + " " + e.UserState);
                    // GetTableData runs on the test thread rather than through RunWorkerAsync, and
                    // the assertions count on the cancel being seen right after the second entry.
                    if (reports.Count == 2)
                    {
                        worker.CancelAsync();
                    }
                };

                List<FILE_SIZE_INFO> list = new CDirectoryMan().GetTableData(node, worker);

                Assert.Equal(2, list.Count);
                // Each report pairs the share done (1 of 4 entries gives 25) with the full path of
                // the entry just measured, in list order.
                Assert.Equal(new[] { "25 " + list[0].fullname, "50 " + list[1].fullname }, reports);
                Assert.All(list, fsi => Assert.Equal(sizes[fsi.Name], fsi.lSize));
                // Name is the entry's own name, not a path, so joining it to the folder gives
                // fullname.
                Assert.All(list, fsi => Assert.Equal(Path.Combine(folder.Path, fsi.Name), fsi.fullname));
            }
        }
    }
}
