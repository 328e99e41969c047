/*
 * Measures one tree node off the UI thread. Set stores the node before ShowDialog. The Shown event
 * starts the stopwatch and the worker, ProgressChanged updates the bar and labels, and
 * RunWorkerCompleted stops the clock, keeps the list and closes the dialog. Callers read
 * GetFileSizeInfos and GetElpsedtime after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace FolderSizeExplorer
{
    /// <summary>
    /// Measures the node given to Set on a BackgroundWorker once it is shown, and closes itself
    /// when the worker ends. The results are read after ShowDialog returns.
    /// </summary>
    partial class ProgressDlg : Form
    {
        CTreeNodeEx m_node;
        List<FILE_SIZE_INFO> m_listinfo;
        Stopwatch m_watch = new Stopwatch();

        public ProgressDlg()
        {
            InitializeComponent();
        }

        public void Set(CTreeNodeEx node)
        {
            m_node = node;
        }

        /// <summary>
        /// Stays null until the worker completes.
        /// </summary>
        public List<FILE_SIZE_INFO> GetFileSizeInfos()
        {
            return m_listinfo;
        }

        // 計測にかかった秒数
        public double GetElpsedtime()
        {
            // The clock runs from Shown to RunWorkerCompleted, so it covers the whole worker run
            // and reads 0 if the dialog was never shown.
            return m_watch.Elapsed.TotalSeconds;
        }

        private void ProgressDlg_Shown(object sender, EventArgs e)
        {
            m_watch.Start();
            // Starting here, not in the constructor, means progress reports and the closing Close
            // only arrive once the dialog is up.
            backgroundWorker.RunWorkerAsync(m_node);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CDirectoryMan cman = new CDirectoryMan();
            e.Result = cman.GetTableData((CTreeNodeEx)e.Argument, (BackgroundWorker)sender);
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            lblPercent.Text = e.ProgressPercentage + "%";
            lblPath.Text = (string)e.UserState;
        }

        // キャンセルされても、それまでに計測したエントリが残る
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_watch.Stop();
            // DoWork never sets e.Cancel, so reading Result after a cancel returns the partial
            // list instead of throwing.
            m_listinfo = (List<FILE_SIZE_INFO>)e.Result;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This only requests a stop; the dialog closes later, when the worker ends.
            backgroundWorker.CancelAsync();
        }
    }
}
