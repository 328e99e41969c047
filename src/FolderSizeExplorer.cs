/*
 * Main window, with a tree of ready drives on the left and, for the selected folder, a table of
 * the sizes of its direct contents on the right. Tree nodes are filled lazily one level ahead as
 * they expand, using CDirectoryMan. Selecting a node passes it to a modal ProgressDlg; the results
 * are then sorted, converted to MB, GB and share of the total, and bound to the grid as a fresh
 * DataTable. GetColumns, the row array in treeView_AfterSelect, SetGridViewStyle and the
 * CellPainting handler all depend on the same six-column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FolderSizeExplorer
{
    public partial class FolderSizeExplorer : Form 
    {
        /// <summary>
        /// Created in RefreshTreeView and shared by the tree handlers, so every tree icon index
        /// refers to the form's imageList.
        /// </summary>
        CIconMan m_icon;
        public FolderSizeExplorer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the tree on first load; any failure is shown in the error box instead of
        /// propagating out of the handler.
        /// </summary>
        private void FolderSizeExplorer_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshTreeView();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// The root text "root" is what AfterSelect skips and what CDirectoryMan leaves out of paths.
        /// </summary>
        private void RefreshTreeView() 
        {
            treeView.Nodes.Clear(); 
            treeView.ImageList = imageList;
            
            m_icon = new CIconMan();

            CTreeNodeEx root = new CTreeNodeEx("root");
            // The root gets the My Computer icon, and each drive node then gets its own shell
            // icon, appended in order to the same list.
            root.ImageIndex = m_icon.AddComputerIcon(imageList, this.Handle);

            CDirectoryMan cman = new CDirectoryMan();
            foreach(string drive in cman.GetDriveList())
            {
                CTreeNodeEx node = new CTreeNodeEx(drive);
                node.ImageIndex = m_icon.AddIcon(imageList,drive );
                node.SelectedImageIndex = node.ImageIndex;
                root.Nodes.Add(node);
            }
            root.SubFoldersAdded = true;
            treeView.Nodes.Add(root);
        }

        /// <summary>
        /// Loads one level ahead: when a node expands, each of its children gets its own subfolders
        /// added, so those children show an expand sign exactly when they have subfolders. The
        /// SubFoldersAdded flag keeps a child from being filled twice on re-expansion.
        /// </summary>
        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                CTreeNodeEx parent = (CTreeNodeEx)e.Node;
                CDirectoryMan cman = new CDirectoryMan();

                foreach (CTreeNodeEx child in parent.Nodes)
                {
                    if (!child.SubFoldersAdded)
                    {
                        foreach (FILE_NAME_INFO fin in cman.GetChiled(child))
                        {
                            CTreeNodeEx node = new CTreeNodeEx(fin.Name);
                            node.ImageIndex =  m_icon.AddFolderIcon(imageList, fin.FullName);
                            node.SelectedImageIndex = node.ImageIndex;
                            child.Nodes.Add(node);
                        }
                        child.SubFoldersAdded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Measures the selected folder's contents and replaces the grid's data. The root node is
        /// skipped because GetPath would have no folder to build for it.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                CTreeNodeEx select = (CTreeNodeEx)e.Node;
                
                if (select.Text != "root")
                {
                    ProgressDlg pdlg = new ProgressDlg();
                    pdlg.Set(select);
                    // ShowDialog blocks until the dialog closes, so the results are read only
                    // afterwards.
                    pdlg.ShowDialog(this);
                    List<FILE_SIZE_INFO> listinfo = pdlg.GetFileSizeInfos();
                    double dsec = pdlg.GetElpsedtime();
                    pdlg.Dispose();

                    //create table
                    List<STRINGEX> stcolums = GetColumns();
                    DataTable dt = new DataTable();
                    foreach(STRINGEX st in stcolums){
                        dt.Columns.Add(st.str, st.type);
                    }

                    // A separate icon manager and throwaway ImageList serve the table, so their
                    // indexes start at 0 and never touch the tree's list.
                    CIconMan icon = new CIconMan();
                    ImageList imagelist = new ImageList();

            
                    // Sorts the list by size, largest first.
                    listinfo.Sort(mylistsort);

                    long lsum = 0;
                    foreach (FILE_SIZE_INFO fsi in listinfo)
                    {
                        lsum += fsi.lSize;
                    }
                    foreach(FILE_SIZE_INFO fsi in listinfo)
                    {
                        // Decimal units with truncation: 2,500,000,000 bytes gives 2500 MB and 2
                        // GB, and anything under 1,000,000 bytes shows as 0 MB.
                        long lsize = (long)(fsi.lSize / (1000d * 1000d));
                        long lsizegb = (long)(lsize / 1000d);
                        double dPer = 0;
                        if (lsum != 0)
                        {
                            // Share of the total as a fraction; for example, 250 of 1000 bytes is
                            // 0.25. When the total is zero bytes, every share stays 0.
                            dPer = (double)fsi.lSize / lsum;
                        }
                        imagelist.ColorDepth = ColorDepth.Depth32Bit;
                        int picindex = icon.AddIcon(imagelist, fsi.fullname);
                        
                        // Entries the shell gives no icon for are left out of the table, although
                        // their bytes still count in lsum.
                        if (picindex != -1)
                        {
                            // Values follow GetColumns' order: icon, name, share, GB, MB, bytes.
                            object[] row = new object[6] {
                                imagelist.Images[picindex] 
                                ,fsi.Name
                                ,dPer
                                ,lsizegb
                                ,lsize
                                ,fsi.lSize
                                 };  
                            dt.Rows.Add(row);
                        }
                    }
                    // The rows hold copies of the images, so the list itself is no longer needed.
                    imagelist.Dispose();

                    // Columns are generated anew for each table.
                    grdView.AutoGenerateColumns = true;
                    grdView.DataSource = dt;
                    grdView.AutoGenerateColumns = false;
                    SetGridViewStyle();

                    if (grdView.RowCount > 0)
                    {
                        // Sorts the grid by the byte column, largest first, and puts the current
                        // cell on the top row.
                        grdView.Sort(grdView.Columns[5], System.ComponentModel.ListSortDirection.Descending);
                        grdView.CurrentCell = grdView[0, 0];
                    }
                    // Shows the elapsed seconds reported by the dialog.
                    toolStripStatusLabel1.Text = "計測時間" + dsec.ToString() + "秒";
                }
                Cursor.Current = Cursors.Default;
 
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }

        }

        /// <summary>
        /// Relies on GetColumns' order. Column 2 is the share, columns 3 to 5 are the sizes shown
        /// with thousands separators, and column 0 is the icon, narrowed to 30 px.
        /// </summary>
        private void SetGridViewStyle()
        {
            grdView.Columns[2].DefaultCellStyle.Format = "p";
            grdView.Columns[3].DefaultCellStyle.Format = "#,0";
            grdView.Columns[4].DefaultCellStyle.Format = "#,0";
            grdView.Columns[5].DefaultCellStyle.Format = "#,0";

            for (int i = 2; i <= 5; i++)
            {
                grdView.Columns[i].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            }

            grdView.Columns[0].Width = 30;

        }


        /// <summary>
        /// The reversed comparison sorts largest first: sizes 10, 30, 20 become 30, 20, 10.
        /// </summary>
        int mylistsort(FILE_SIZE_INFO fsiA, FILE_SIZE_INFO fsiB)
        {
            return fsiB.lSize.CompareTo(fsiA.lSize);
        }

        /// <summary>
        /// Defines the DataTable's column names and types. The Double share and Int64 sizes let the
        /// grid sort numerically.
        /// </summary>
        private List<STRINGEX> GetColumns()
        {
            List<STRINGEX> stColums = new List<STRINGEX>();
            STRINGEX st;
            st.str = "ico";
            st.type = typeof(System.Drawing.Bitmap);
            stColums.Add(st);

            st.str = "name";
            st.type = typeof(System.String);
            stColums.Add(st);

            st.str = "percent(%)";
            st.type = typeof(System.Double);
            stColums.Add(st);

            st.str = "size(GB)";
            st.type = typeof(System.Int64);
            stColums.Add(st);

            st.str = "size(MB)";
            st.type = typeof(System.Int64);
            stColums.Add(st);

            st.str = "size(B)";
            st.type = typeof(System.Int64);
            stColums.Add(st);


            return stColums;
        }

        public static void ShowErrorMessage(Exception ex)
        {
            MessageBox.Show("エラーが発生しました。開発元にお知らせください" + "\n\n【エラー内容】" + "\n" + ex.Message + "\n\n【スタックトレース】" + "\n" + ex.StackTrace, "exeptional error",
               MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Clears the selection, so picking the same node again afterwards raises AfterSelect and
        /// measures it anew.
        /// </summary>
        private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            treeView.SelectedNode = null;
        }

        /// <summary>
        /// Replaces the default drawing of the share column, excluding the header row, with a
        /// progress bar. e.Value must be a double, as the DataTable column is. A share of 0.25 in a
        /// cell whose inner width is 100 px fills 25 px.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //２カラム目がPercentなので、このカラム目のみペイントイベントを書き換える
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {

                //プログレスバーを表示する
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, e.CellBounds);

                //プログレスの位置を指定
                Rectangle rect = new Rectangle(
                    e.CellBounds.Left + 3, e.CellBounds.Top + 3,
                    e.CellBounds.Width - 6, e.CellBounds.Height - 6);

                //セルの値（何％）とプログレスの値を比較し、プログレスの値を調整
                rect.Width = (int)Math.Round(rect.Width * (double)e.Value);

                //プログレスバーの表示
                ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, rect);

                // A share of 0.2563 becomes "25.6%" here, independent of the column's "p" format.
                string perstr = string.Format("{0:0.0}%", Math.Round((double)e.Value * 100d, 1));

                //テキスト設定
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter |
                            TextFormatFlags.VerticalCenter;

                //色の設定
                Color color = e.CellStyle.ForeColor;
                //サイズの設定
                Rectangle txtrect = Rectangle.Inflate(e.CellBounds, -2, -2);

                //文字を書く
                TextRenderer.DrawText(
                    e.Graphics,
                    perstr,
                    e.CellStyle.Font,
                    txtrect,
                    color,
                    flags);
                //再描画しないようにフラグ設定
                e.Handled = true;
            }

        }

    }
}
