/*
 * Opens a window that lists one data row as labels, one per column of the given table.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace Admin_v2
{
    /// <summary>
    /// Interaction logic for Detail.xaml
    /// </summary>
    public partial class Detail : Window
    {
        public Detail(DataRow _row, DataTable _dt)
        {
            InitializeComponent();

            for (int i = 0; i < _dt.Columns.Count; i++)
            {
                var lb = new Label();
                // Reads the row by position, so the row must share _dt's column order.
                lb.Content = _dt.Columns[i].ColumnName + ": " + _row[i].ToString();
                DetailPanel.Children.Add(lb);
            }
        }
    }
}
