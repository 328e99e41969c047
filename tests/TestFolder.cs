using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FolderSizeExplorer.Tests
{
    /// <summary>
    /// A folder under the temp path that the test fills, and the program's main window as
    /// Program.Main builds it, for tests that need one.
    /// </summary>
    sealed class TestFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fsm-" + Guid.NewGuid().ToString("N"));
        Form m_form;

        public TestFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name, long size)
        {
            string full = System.IO.Path.Combine(Path, name);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(full));
            using (FileStream fs = System.IO.File.Create(full))
            {
                fs.SetLength(size);
            }
            return full;
        }

        public string Dir(string name)
        {
            return Directory.CreateDirectory(System.IO.Path.Combine(Path, name)).FullName;
        }

        public FolderSizeExplorer ShowForm()
        {
            Application.EnableVisualStyles();
            // xunit's own context would run the BackgroundWorker's events off the UI thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            FolderSizeExplorer form = new FolderSizeExplorer();
            m_form = form;
            form.Show();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Expands the tree from "root" down to dir as a user would, and returns dir's node.
        /// </summary>
        public static TreeNode Open(Form form, string dir)
        {
            TreeNode node = Find<TreeView>(form, "treeView").Nodes[0];
            string root = System.IO.Path.GetPathRoot(dir);
            foreach (string name in new[] { root }.Concat(dir.Substring(root.Length).Split(System.IO.Path.DirectorySeparatorChar)))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            }
            return node;
        }

        public void Dispose()
        {
            if (m_form != null)
            {
                m_form.Dispose();
            }
            Directory.Delete(Path, true);
        }
    }
}
