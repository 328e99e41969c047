/*
 * Read-only column whose cells are bar graph cells. It scans its rows for the largest value on the
 * first CalcMaxValue call and keeps that result, since later calls skip the scan.
 */
using System;
using System.Windows.Forms;

namespace FolderSizeExplorer
{
    class DataGridViewBarGraphColumn : DataGridViewColumn
    {
        /// <summary>
        /// Starts at 0 and only grows, because each row is merged into it with Math.Max.
        /// </summary>
        public long MaxValue;
        bool needsRecalc = true;

        public DataGridViewBarGraphColumn()
            : base()
        {
            CellTemplate = new DataGridViewBarGraphCell();
            ReadOnly = true;
        }
 
        // Calcurate and remember the maximum value of the column
        public void CalcMaxValue()
        {
            if (needsRecalc)
            {
                int col = DisplayIndex;
                for (int i = 0; i < DataGridView.Rows.Count; i++)
                {

                    DataGridViewRow row = DataGridView.Rows[i];
                    MaxValue = Math.Max(MaxValue, Convert.ToInt64(row.Cells[col].Value));
                }
                needsRecalc = false;
            }
        }

    }
}
