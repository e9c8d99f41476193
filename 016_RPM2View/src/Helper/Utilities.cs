using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Infragistics.Windows.DataPresenter;

namespace RPM2_View.Helper
{
    /// <summary>
    /// View helpers shared by the panes and dialogs: tab icons drawn from brushes, folder browsing,
    /// grid export to CSV and grid printing.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Draws the brush into a width x height bitmap at the given resolution, shifted by
        /// (offsetX, offsetY) and turned by angle degrees about its centre (for side-docked tabs).
        /// </summary>
        public static BitmapSource BitmapSourceFromBrush(Brush drawingBrush, int width, int height, int dpiX, int dpiY, int offsetX, int offsetY, double angle = 0)
        {
            var visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.PushTransform(new RotateTransform(angle, width / 2.0, height / 2.0));
                context.DrawRectangle(drawingBrush, null, new Rect(offsetX, offsetY, width, height));
                context.Pop();
            }
            var bitmap = new RenderTargetBitmap(width, height, dpiX, dpiY, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        /// <summary>
        /// Lets the user pick a folder, starting at path. Returns the picked folder, or path when
        /// the dialog is cancelled.
        /// </summary>
        public static string BrowseFolder(string path)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = path })
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : path;
        }

        /// <summary>
        /// Writes the records the grid shows (filtered-out and hidden records left out) to a CSV
        /// file, one column per visible field, except the fields named in skipFields.
        /// </summary>
        public static void GridToCSV(string fileName, DataPresenterBase grid, IList<string> skipFields)
        {
            WriteCsv(fileName, grid, skipFields, grid.Records.OfType<DataRecord>().Where(r => r.Visibility == Visibility.Visible));
        }

        /// <summary>
        /// Writes every data record of the grid to a CSV file, one column per visible field, except
        /// the fields named in skipFields.
        /// </summary>
        public static void GridAllToCSV(string fileName, DataPresenterBase grid, IList<string> skipFields)
        {
            WriteCsv(fileName, grid, skipFields, grid.Records.OfType<DataRecord>());
        }

        static void WriteCsv(string fileName, DataPresenterBase grid, IList<string> skipFields, IEnumerable<DataRecord> records)
        {
            var fields = grid.FieldLayouts.Count == 0 ? new List<Field>() : grid.FieldLayouts[0].Fields
                .Where(f => f.Visibility == Visibility.Visible && (skipFields == null || !skipFields.Contains(f.Name))).ToList();
            var csv = new StringBuilder();
            csv.AppendLine(string.Join(",", fields.Select(f => Quote(f.Label ?? f.Name))));
            foreach (DataRecord record in records)
                csv.AppendLine(string.Join(",", fields.Select(f => Quote(record.Cells[f.Name]?.Value))));
            File.WriteAllText(fileName, csv.ToString(), Encoding.UTF8);
        }

        static string Quote(object value)
        {
            string text = Convert.ToString(value) ?? "";
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Prints the grid as it is shown, under the given job title, after the user picks a
        /// printer.
        /// </summary>
        public static void Print(Visual grid, string title)
        {
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
                dialog.PrintVisual(grid, title);
        }
    }
}
