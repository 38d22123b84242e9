/*
 * Drives a GemBox workbook for callers that count rows and columns from 1, as Excel does: each
 * cell, row, column and range method subtracts one before calling GemBox, while sheet indexes pass
 * through unchanged from 0. NewFile or LoadFile must run first, because the constructor and
 * CloseFile leave ActiveWorkbook null and the sheet methods dereference it. Most operations act on
 * the active worksheet, which AddSheet and SelectSheet change. The internal R1C1 helpers rewrite
 * relative formula references into A1 form for a given cell.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using GemBox.Spreadsheet;
using CalneLix.Spreadsheet.ConditionalConditions;
using Obravo.Utilities.Extensions;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("CalneLix.MyExcelSpreadsheet")]
    [Guid("8E23BCFD-16AA-43A6-9340-F68111EEBA23")]
    public class MyExcelSpreadsheet
    {
        /// <summary>
        /// Passed to SpreadsheetInfo.SetLicense in the constructor, before any workbook is created.
        /// </summary>
        private const string GemBoxSerialNumber = "YOUR-GEMBOX-SERIAL-KEY";
        private const string DefaultSheetName = "Hoja";
        /// <summary>
        /// Matches R1C1 references such as R2C3, R[-1]C[2] or a bare RC. Group 1 is the row part
        /// and group 2 the column part; an empty group means the current row or column. An R that
        /// follows a letter belongs to a name such as SEARCH and starts no reference.
        /// </summary>
        private const string RegexFormulaR1C1 = @"(?<![A-Za-z])R(\[-?[0-9]+\]|[0-9]*)C(\[-?[0-9]+\]|[0-9]*)";

        /// <summary>
        /// Null until NewFile or LoadFile and again after CloseFile; only this class or a subclass
        /// can replace it.
        /// </summary>
        public ExcelFile ActiveWorkbook { get; protected set; }

        /// <summary>
        /// Read through on every access, so it follows SelectSheet and AddSheet without being
        /// stored.
        /// </summary>
        public ExcelWorksheet ActiveSheet { get { return ActiveWorkbook.Worksheets.ActiveWorksheet; } }

        public MyExcelSpreadsheet()
        {
            ActiveWorkbook = null;

            SpreadsheetInfo.SetLicense(GemBoxSerialNumber);
        }

        public void NewFile(string sheetName = "")
        {
            // The new workbook starts without sheets, so AddSheet gives it one and makes it
            // active; an empty name gets the generated default.
            ActiveWorkbook = new ExcelFile();

            AddSheet(sheetName);
        }

        public void CloseFile()
        {
            ActiveWorkbook = null;
        }

        public void LoadFile(string fileName, bool calculate = false)
        {
            // The extension is compared in lower case, so .CSV also takes the CSV branch; every
            // other extension goes to ExcelFile.Load, which picks the format from the file.
            switch (Path.GetExtension(fileName)?.ToLower())
            {
                case ".csv":
                    // On .NET Core and later, Encoding.GetEncoding(1252) throws unless the
                    // code-pages provider is registered first.
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    using (var reader = new StreamReader(fileName, Encoding.GetEncoding(1252)))
                    {
                        // Fields split on semicolons, and with ParseNumbers false numeric text is
                        // not converted to numbers.
                        var options = new CsvLoadOptions(CsvType.SemicolonDelimited)
                        {
                            HasQuotedValues = true, // .CSV param: quoted_values
                            AllowNewLineInQuotes = false, // .CSV param: quoted_newline
                            ParseNumbers = false,
                            NumberStyles = NumberStyles.Integer,
                            Encoding = Encoding.GetEncoding(1252)
                        };
                        ActiveWorkbook = ExcelFile.Load(reader, options);
                    }
                    break;
                default: // xls/xlsx
                    ActiveWorkbook = ExcelFile.Load(fileName);
                    break;
            }

            // Iterative calculation is switched on before Calculate so formulas that refer to
            // themselves are iterated instead of failing as circular.
            if (calculate)
            {
                ActiveWorkbook.CalculationOptions.EnableIterativeCalculation = true;
                ActiveWorkbook.Calculate();
            }
        }

        public void SaveFile(string fileName)
        {
            ActiveWorkbook.Calculate(); // calculate all formulas before saving

            // GemBox picks the output format from the file name's extension.
            ActiveWorkbook.Save(fileName);
        }

        public int AddSheet(string sheetName = "")
        {
            // An empty name becomes "Hoja" plus the sheet count plus one. For example, a workbook
            // with 2 sheets gets "Hoja3", or "Hoja4" when a sheet already has that name because an
            // earlier one was removed or renamed.
            if (string.IsNullOrWhiteSpace(sheetName))
            {
                var sheetNumber = GetSheetCount() + 1;
                while (Enumerable.Range(0, GetSheetCount()).Any(index => string.Equals(GetSheetName(index), DefaultSheetName + sheetNumber, StringComparison.OrdinalIgnoreCase)))
                {
                    sheetNumber++;
                }

                sheetName = DefaultSheetName + sheetNumber;
            }

            // The new sheet becomes active and its 0-based index is returned, ready for
            // SelectSheet, GetSheetName or RemoveSheet.
            var worksheet = ActiveWorkbook.Worksheets.Add(sheetName);
            worksheet.DefaultColumnWidth = MyExcelColumn.DefaultColumnWidth; // column width in units of 1/256th of a character width
            SelectSheet(worksheet.Index);
            return worksheet.Index;
        }

        public void RemoveSheet(int sheetIndex)
        {
            ActiveWorkbook.Worksheets.Remove(sheetIndex);
        }

        public void SelectSheet(int sheetIndex)
        {
            ActiveWorkbook.Worksheets.ActiveWorksheet = ActiveWorkbook.Worksheets[sheetIndex];
        }

        public int GetSheetCount()
        {
            return ActiveWorkbook.Worksheets.Count;
        }

        public string GetSheetName(int sheetIndex)
        {
            return ActiveWorkbook.Worksheets[sheetIndex].Name;
        }

        public void SetSheetName(int sheetIndex, string sheetName)
        {
            ActiveWorkbook.Worksheets[sheetIndex].Name = sheetName;
        }

        public MyExcelRange RangeAbsolute(int row, int column)
        {
            // Row and column are 1-based and the range is one cell: (2, 3) becomes GemBox indexes
            // (1, 2), cell C2.
            return new MyExcelRange(ActiveSheet.Cells.GetSubrangeAbsolute(row - 1, column - 1, row - 1, column - 1));
        }

        public MyExcelRange RangeAbsoluteArea(int firstAbsoluteRow, int firstAbsoluteColumn, int lastAbsoluteRow, int lastAbsoluteColumn)
        {
            return new MyExcelRange(ActiveSheet.Cells.GetSubrangeAbsolute(firstAbsoluteRow - 1, firstAbsoluteColumn - 1, lastAbsoluteRow - 1, lastAbsoluteColumn - 1));
        }

        public MyExcelRange RangeRelative(int relativeRow, int relativeColumn, int width, int height)
        {
            // Only the start position is shifted to 0-based; width and height pass through as
            // counts.
            return new MyExcelRange(ActiveSheet.Cells.GetSubrangeRelative(relativeRow - 1, relativeColumn - 1, width, height));
        }

        public MyExcelRange RangeString(string reference)
        {
            // Takes A1-style text such as B2 or A1:C3 and hands it to GemBox unchanged.
            return new MyExcelRange(ActiveSheet.Cells.GetSubrange(reference));
        }

        public MyExcelRange RangeStringArea(string firstCell, string lastCell)
        {
            return new MyExcelRange(ActiveSheet.Cells.GetSubrange(firstCell, lastCell));
        }

        public MyExcelColumn GetColumn(int index)
        {
            return new MyExcelColumn(ActiveSheet.Columns[index - 1]);
        }

        /// <summary>
        /// Bounds may come in either order; they are swapped so the loop runs upward, and both ends
        /// are included, so (5, 3) gives columns 3, 4 and 5.
        /// </summary>
        public MyExcelColumnCollection RangeColumns(int startColumn, int endColumn)
        {
            if (startColumn > endColumn)
            {
                var columnTemp = startColumn;

                startColumn = endColumn;
                endColumn = columnTemp;
            }

            var columns = new MyExcelColumnCollection();

            for (var i = startColumn; i <= endColumn; i++)
            {
                columns.Add(new MyExcelColumn(ActiveSheet.Columns[i - 1]));
            }

            return columns;
        }

        /// <summary>
        /// Returns the GemBox row itself, not a wrapper as GetColumn and RangeRows do.
        /// </summary>
        public ExcelRow GetRow(int index)
        {
            return ActiveSheet.Rows[index - 1];
        }

        public MyExcelRowCollection RangeRows(int startRow, int endRow)
        {
            if (startRow > endRow)
            {
                var rowTemp = startRow;

                startRow = endRow;
                endRow = rowTemp;
            }

            var rows = new MyExcelRowCollection();

            for (var i = startRow; i <= endRow; i++)
            {
                rows.Add(new MyExcelRow(ActiveSheet.Rows[i - 1]));
            }

            return rows;
        }

        public void DeleteRows(int startRow, int endRow)
        {
            if (startRow > endRow)
            {
                var rowTemp = startRow;

                startRow = endRow;
                endRow = rowTemp;
            }

            // After ordering, the count is endRow - startRow + 1, so DeleteRows(4, 2) removes
            // three rows starting at GemBox index 1.
            ActiveSheet.Rows.Remove(startRow - 1, endRow - startRow + 1);
        }

        public object GetCellValue(int row, int column)
        {
            // Returns whatever object GemBox holds for the cell, such as a string, a number or
            // null for an empty cell.
            return ActiveSheet.Cells[row - 1, column - 1].Value;
        }

        public void SetCellValue(int row, int column, object value)
        {
            ActiveSheet.Cells[row - 1, column - 1].Value = value;
        }

        public void AddPicture(MyExcelRange range, string filename)
        {
            ActiveSheet.Pictures.Add(filename, range.GetCellRange().StartPosition, range.GetCellRange().EndPosition);
        }

        public double CentimetersToInches(double centimeters)
        {
            return LengthUnitConverter.Convert(centimeters, LengthUnit.Centimeter, LengthUnit.Inch);
        }

        // internal methods

        internal static bool IsFormulaR1C1(string formula)
        {
            // True when at least one R1C1 reference appears anywhere in the text, even alongside
            // A1 references.
            var regex = new Regex(RegexFormulaR1C1, RegexOptions.Compiled);
            return regex.IsMatch(formula);
        }

        /// <summary>
        /// Here row and column are 0-based: an empty or bracketed part is relative to them, while a
        /// plain number is a 1-based absolute. With row 4 and column 2 (cell C5), RC becomes C5,
        /// R[-1]C[2] becomes E4 and R2C3 becomes C2.
        /// </summary>
        internal static string DecodeFormulaR1C1(int row, int column, string formula)
        {
            var regex = new Regex(RegexFormulaR1C1, RegexOptions.Compiled);
            var matches = regex.Matches(formula);

            if (matches.Count == 0) return formula;

            var offset = 0;

            foreach (Match match in matches)
            {
                var index = match.Index;
                var rowPart = match.Groups[1].Value;
                var columnPart = match.Groups[2].Value;

                // The column letters are built first because an A1 reference puts them before the
                // row number.
                var newMatchValue = string.IsNullOrWhiteSpace(columnPart) ? ExcelColumnCollection.ColumnIndexToName(column) : !columnPart.StartsWith("[") ? ExcelColumnCollection.ColumnIndexToName(Convert.ToInt32(columnPart) - 1) : ExcelColumnCollection.ColumnIndexToName(column + Convert.ToInt32(columnPart.Substring(1, columnPart.Length - 2)));
                newMatchValue += string.IsNullOrWhiteSpace(rowPart) ? (row + 1).ToString() : !rowPart.StartsWith("[") ? Convert.ToInt32(rowPart).ToString() : (row + 1 + Convert.ToInt32(rowPart.Substring(1, rowPart.Length - 2))).ToString();

                // Match positions refer to the original formula, so offset adds the net length
                // change of earlier replacements; replacing R[-1]C[2] (9 characters) by E4 (2)
                // moves later positions back by 7.
                formula = formula.Stuff(index + offset, match.Length, newMatchValue);

                offset += (newMatchValue.Length - match.Length);
            }

            return formula;
        }

        public MyContainValueCondition AddConditionalFormattingByContainValue(MyExcelRange range, int valueOperator, object value)
        {
            // The operator arrives as an Excel constant and is mapped through MyExcelConstants;
            // the wrapper returned edits the condition just added to the active sheet.
            return new MyContainValueCondition(ActiveSheet.ConditionalFormatting.AddContainValue(range.Position, MyExcelConstants.ConvertContainValueOperator_ExcelToGemBox(valueOperator), value));
        }

        public MyFormulaCondition AddConditionalFormattingByExpression(MyExcelRange range, string value)
        {
            return new MyFormulaCondition(ActiveSheet.ConditionalFormatting.AddFormula(range.Position, value));
        }

        public void FreezePane(int row, int column, string topLeftVisibleCell = "")
        {
            // Without an explicit cell, the first unfrozen cell is used: FreezePane(3, 2) computes
            // B3.
            if (string.IsNullOrWhiteSpace(topLeftVisibleCell))
            {
                topLeftVisibleCell = ExcelColumnCollection.ColumnIndexToName(column - 1) + row;
            }

            // The split counts are column - 1 and row - 1, so FreezePane(3, 2) keeps one column
            // and two rows fixed.
            ActiveSheet.Panes = new WorksheetPanes(PanesState.Frozen, column - 1, row - 1, topLeftVisibleCell, PanePosition.BottomRight);
        }

        public void FreezePaneTopRows(int row, string topLeftVisibleCell = "")
        {
            if (string.IsNullOrWhiteSpace(topLeftVisibleCell))
            {
                // Column A in the first row below the frozen ones, e.g. A4 for
                // FreezePaneTopRows(4).
                topLeftVisibleCell = "A" + row;
            }

            ActiveSheet.Panes = new WorksheetPanes(PanesState.Frozen, 0, row - 1, topLeftVisibleCell, PanePosition.BottomLeft);
        }

        public void FreezePaneLeftColumns(int column, string topLeftVisibleCell = "")
        {
            if (string.IsNullOrWhiteSpace(topLeftVisibleCell))
            {
                // The first unfrozen column in row 1, e.g. C1 for FreezePaneLeftColumns(3).
                topLeftVisibleCell = ExcelColumnCollection.ColumnIndexToName(column - 1) + 1;
            }

            ActiveSheet.Panes = new WorksheetPanes(PanesState.Frozen, column - 1, 0, topLeftVisibleCell, PanePosition.BottomRight);
        }
    }
}
