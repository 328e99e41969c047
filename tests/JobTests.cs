/*
 * Drives the main window through TestFolder as a user would. It checks the starting tree,
 * one-level-ahead expansion, the measurement table and its status text, cancelling a measurement,
 * the error box for a vanished folder, and the bar graph column's drawing. Each test builds its
 * own temp folder, and disposing it disposes the form and deletes the folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FolderSizeExplorer.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the program's own form under Xvfb.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_TreeHoldsRootAndEachReadyDriveWithShellIcons()
        {
            using (TestFolder folder = new TestFolder())
            {
                FolderSizeExplorer form = folder.ShowForm();
                TreeView tree = TestFolder.Find<TreeView>(form, "treeView");

                Assert.Equal("FolderSizeMan V2.0.0", form.Text);
                Assert.NotNull(form.Icon);
                TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal("root", root.Text);
                // Only ready drives count, in DriveInfo order, so a drive with no disk is absent.
                Assert.Equal(DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.Name),
                    root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Every node's ImageIndex, the root included, must point into the tree's
                // ImageList.
                Assert.All(root.Nodes.Cast<TreeNode>().Concat(new[] { root }),
                    n => Assert.InRange(n.ImageIndex, 0, tree.ImageList.Images.Count - 1));
            }
        }

        [Fact]
        public void Browse_ExpandingListsSubfoldersOneLevelAheadAndCollapsingClearsSelection()
        {
            using (TestFolder folder = new TestFolder())
            {
                folder.Dir("a/a1");
                folder.Dir("b");
                folder.File("f.txt", 1);
                FolderSizeExplorer form = folder.ShowForm();
                TreeView tree = TestFolder.Find<TreeView>(form, "treeView");

                TreeNode node = TestFolder.Open(form, folder.Path);
                node.Expand();

                // Only subfolders are listed, so f.txt is absent.
                Assert.Equal(new[] { "a", "b" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));
                TreeNode a = node.Nodes.Cast<TreeNode>().Single(n => n.Text == "a");
                // a1 is already present although a was never expanded, because expanding lists one
                // level ahead.
                Assert.Equal("a1", Assert.Single(a.Nodes.Cast<TreeNode>()).Text);
                // Subfolders reuse the parent's icon index.
                Assert.Equal(node.ImageIndex, a.ImageIndex);

                tree.SelectedNode = a;
                node.Collapse();
                // Collapsing a parent whose child was selected leaves no selection at all.
                Assert.Null(tree.SelectedNode);
            }
        }

        [Fact]
        public void Measure_TableListsEachEntryLargestFirstWithShareAndSizes()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The three sizes sum to 1503000000, the denominator of every share below.
                folder.File("big.bin", 1500000000);
                folder.File("sub/deep/f.bin", 2500000);
                folder.File("small.txt", 500000);
                FolderSizeExplorer form = folder.ShowForm();
                DataGridView grid = TestFolder.Find<DataGridView>(form, "dataGridView1");

                TreeView tree = TestFolder.Find<TreeView>(form, "treeView");
                TreeNode node = TestFolder.Open(form, folder.Path);
                // Selecting the node starts the measurement, and the grid is read straight after,
                // so the table is expected to be filled by the time the setter returns.
                tree.SelectedNode = node;

                object[][] rows = grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value).ToArray()).ToArray();
                // After the image cell come the name, the share of the total, then size in GB, MB
                // and bytes. 1500000000 bytes gives 1 and 1500, and 2500000 gives 0 and 2, so each
                // unit divides by 1000 and truncates.
                Assert.Equal(new object[] { "big.bin", 1500000000d / 1503000000d, 1L, 1500L, 1500000000L }, rows[0]);
                Assert.Equal(new object[] { "sub", 2500000d / 1503000000d, 0L, 2L, 2500000L }, rows[1]);
                Assert.Equal(new object[] { "small.txt", 500000d / 1503000000d, 0L, 0L, 500000L }, rows[2]);
                Assert.Equal(3, rows.Length);
                Assert.IsAssignableFrom<Image>(grid.Rows[0].Cells[0].Value);
                Assert.Matches(@"^計測時間[0-9.]+秒$", form.Controls.Find("statusStrip1", true).Cast<StatusStrip>().Single().Items[0].Text);

                // The next folder picked gets a table of its own.
                tree.SelectedNode = node.Nodes.Cast<TreeNode>().Single(n => n.Text == "sub");
                // Only deep appears, so the earlier rows were replaced rather than added to.
                Assert.Equal("deep", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[1].Value);
            }
        }

        [Fact]
        public void Cancel_KeepsOnlyTheEntriesMeasuredBeforeTheCancel()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Fifty folders make a cancel pressed at Shown land well before the last entry.
                for (int i = 0; i < 50; i++)
                {
                    folder.File("d" + i + "/f.bin", 100);
                }
                FolderSizeExplorer form = folder.ShowForm();
                ProgressDlg pdlg = new ProgressDlg();
                pdlg.Set((CTreeNodeEx)TestFolder.Open(form, folder.Path));
                // Pressed right after the measurement starts.
                pdlg.Shown += (s, e) => TestFolder.Find<Button>(pdlg, "btnCancel").PerformClick();

                pdlg.ShowDialog(form);

                // The range allows for however many entries finish before the worker sees the
                // request, but rules out none and all fifty.
                Assert.InRange(pdlg.GetFileSizeInfos().Count, 1, 49);
                pdlg.Dispose();
            }
        }

        [Fact]
        public void Errors_AFolderThatVanishedShowsTheMessageAndTheProgramGoesOn()
        {
            using (TestFolder folder = new TestFolder())
            {
                string gone = folder.Dir("gone");
                FolderSizeExplorer form = folder.ShowForm();
                TreeNode node = TestFolder.Open(form, folder.Path);
                // The node for gone already exists from the one-level-ahead listing, so expanding
                // its parent makes the scan hit a missing folder.
                Directory.Delete(gone);
                bool shown = false;
                // The error box is modal and blocks Expand, so a WinForms timer ticking inside the
                // box's message loop finds it by title and closes it.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "exeptional error");
                    if (box != null)
                    {
                        shown = true;
                        box.Close();
                    }
                };
                timer.Start();

                node.Expand();
                timer.Stop();

                Assert.True(shown);
                // The main window stays open after the error.
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void BarGraphColumn_DrawsRedBarsSizedByValueAgainstTheMaximum()
        {
            using (Form form = new Form { ClientSize = new Size(300, 200) })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
                grid.Columns.Add(new DataGridViewBarGraphColumn { Width = 250 });
                grid.Rows.Add(1000L);
                grid.Rows.Add(500L);
                form.Controls.Add(grid);
                form.Show();

                // The grid is rendered to a bitmap, and exact red pixels are counted across the
                // middle row of each cell.
                Bitmap bmp = new Bitmap(grid.Width, grid.Height);
                grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                Func<int, int> redWidth = row =>
                {
                    Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
                    int y = cell.Top + cell.Height / 2;
                    return Enumerable.Range(cell.Left, cell.Width).Count(x => bmp.GetPixel(x, y).ToArgb() == Color.Red.ToArgb());
                };

                // 1000 is the column maximum, so row 0 must fill a large part of the 250 pixel
                // cell.
                Assert.InRange(redWidth(0), 100, 250);
                // 500 is half the maximum, so its bar must be half as wide, within two pixels for
                // rounding.
                Assert.InRange(redWidth(1) * 2, redWidth(0) - 2, redWidth(0) + 2);
            }
        }
    }
}
