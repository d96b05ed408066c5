// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program these machines lack, so this
// plain library holds only the members DTC Testing calls. It reads the .xlsx through ExcelDataReader.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>Reads the named workbook. The options Excel takes after the name are ignored.</summary>
        public Workbook Open(string fileName, params object[] options)
        {
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = reader.GetValue(i);
                    rows.Add(row);
                }
                return new Workbook(new Worksheet(rows));
            }
        }
    }

    public class Workbook
    {
        internal Workbook(Worksheet firstSheet)
        {
            ActiveSheet = firstSheet;
        }

        public Worksheet ActiveSheet { get; }

        public void Close()
        {
        }
    }

    public class Worksheet
    {
        private readonly List<object[]> rows;

        internal Worksheet(List<object[]> rows)
        {
            this.rows = rows;
        }

        /// <summary>All cells, addressed from A1.</summary>
        public Range Cells => new Range(this, 1, 1, rows.Count, 1);

        /// <summary>From the first to the last non-empty cell; A1 alone on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                int firstRow = 0, lastRow = 0, firstColumn = 0, lastColumn = 0;
                for (int r = 1; r <= rows.Count; r++)
                {
                    for (int c = 1; c <= rows[r - 1].Length; c++)
                    {
                        if (Value(r, c) == null)
                            continue;
                        if (firstRow == 0)
                            firstRow = r;
                        lastRow = r;
                        if (firstColumn == 0 || c < firstColumn)
                            firstColumn = c;
                        if (c > lastColumn)
                            lastColumn = c;
                    }
                }
                if (firstRow == 0)
                    return new Range(this, 1, 1, 1, 1);
                return new Range(this, firstRow, firstColumn, lastRow - firstRow + 1, lastColumn - firstColumn + 1);
            }
        }

        internal object Value(int row, int column)
        {
            if (row > rows.Count || column > rows[row - 1].Length)
                return null;
            return rows[row - 1][column - 1];
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, column, rowCount, columnCount;

        internal Range(Worksheet sheet, int row, int column, int rowCount, int columnCount)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
        }

        public Range Rows => new Range(sheet, row, column, rowCount, 1);

        public Range Columns => new Range(sheet, row, column, 1, columnCount);

        public int Count => rowCount * columnCount;

        /// <summary>The cell at a 1-based row and column, counted from this range's top left cell.</summary>
        public object this[int rowIndex, int columnIndex] => new Range(sheet, row + rowIndex - 1, column + columnIndex - 1, 1, 1);

        /// <summary>The top left cell's value: text as string, a number as double, an empty cell null.</summary>
        public dynamic Value2 => sheet.Value(row, column);
    }
}
