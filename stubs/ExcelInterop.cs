// Stand-in for Microsoft.Office.Interop.Excel, the Excel host's interop assembly, which no
// package registry here serves and which needs Excel itself. It holds the members the program
// calls: the workbook keeps the cells it is given, and SaveAs writes them to the file as
// tab-separated rows, one line a row, from row 1 to the last row that holds a cell.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167,
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(XlWBATemplate template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private readonly Worksheet sheet = new Worksheet();

        /// <summary>A workbook made from the worksheet template has one sheet, number 1.</summary>
        public Worksheet[] Worksheets => new[] { null, sheet };

        public void SaveAs(string fileName)
        {
            var cells = sheet.Cells.Values;
            int rows = cells.Keys.Select(cell => cell.Row).DefaultIfEmpty(0).Max();
            int columns = cells.Keys.Select(cell => cell.Column).DefaultIfEmpty(0).Max();
            var lines = Enumerable.Range(1, rows).Select(row => string.Join("\t", Enumerable.Range(1, columns).Select(column =>
                cells.TryGetValue((row, column), out object value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : "")));
            File.WriteAllLines(fileName, lines);
        }

        public void Close(bool saveChanges)
        {
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        internal Dictionary<(int Row, int Column), object> Values { get; } = new Dictionary<(int Row, int Column), object>();

        public object this[int row, int column]
        {
            set => Values[(row, column)] = value;
        }
    }
}
