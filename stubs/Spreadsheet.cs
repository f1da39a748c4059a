// Replacement for the outside spreadsheet library that CsvToXlsWorker (src/csv2xls.cs) writes through:
// that library can't be had, so these are only the members its callers use, named by what they do,
// with the real work handed to NPOI (HSSF for XlsWorkbook, XSSF for XlsxWorkbook).
using System;
using System.IO;
using NPOI.SS.UserModel;

namespace Spreadsheet {
    /// <summary>A workbook</summary>
    public abstract class Workbook {
        protected IWorkbook book;
        private string lastError = "";
        private string licenseName;
        private string licenseKey;

        protected abstract IWorkbook Create();
        protected abstract IWorkbook Read(Stream stream);

        protected Workbook() {
            book = Create();
        }

        internal SpreadsheetException Fail(Exception ex) {
            lastError = ex.Message;
            return new SpreadsheetException(ex.Message, ex);
        }

        /// <summary>The library's licence name and key: kept, unlocking nothing</summary>
        public void gu(string name, string key) {
            licenseName = name;
            licenseKey = key;
        }

        /// <summary>Opens an existing workbook</summary>
        public bool Load(string path) {
            try {
                using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                    book = Read(stream);
            } catch (Exception ex) {
                throw Fail(ex);
            }
            return true;
        }

        /// <summary>Opens an existing workbook through a temporary file</summary>
        public bool LoadUsingTempFile(string path, string tempPath) {
            try {
                File.Copy(path, tempPath, true);
            } catch (Exception ex) {
                throw Fail(ex);
            }
            Load(tempPath);
            File.Delete(tempPath);
            return true;
        }

        public int SheetCount() {
            return book.NumberOfSheets;
        }

        public Sheet GetSheet(int index) {
            return new Sheet(this, book.GetSheetAt(index));
        }

        /// <summary>Adds a sheet</summary>
        public Sheet AddSheet(string name) {
            try {
                return new Sheet(this, book.CreateSheet(name));
            } catch (Exception ex) {
                throw Fail(ex);
            }
        }

        /// <summary>Removes a sheet</summary>
        public bool DeleteSheet(int index) {
            book.RemoveSheetAt(index);
            return true;
        }

        /// <summary>A new cell format</summary>
        public CellFormat AddFormat() {
            return new CellFormat(book);
        }

        /// <summary>Saves the workbook</summary>
        public bool Save(string path, bool useTempFile) {
            try {
                string target = useTempFile ? path + ".tmp" : path;
                using (var stream = new FileStream(target, FileMode.Create, FileAccess.Write))
                    book.Write(stream, false);
                if (useTempFile) {
                    if (File.Exists(path))
                        File.Delete(path);
                    File.Move(target, path);
                }
            } catch (Exception ex) {
                throw Fail(ex);
            }
            return true;
        }

        /// <summary>The last error's message</summary>
        public string ErrorMessage() {
            return lastError;
        }

        /// <summary>A date as an Excel serial number, 0 when it is no date</summary>
        public double DateToNumber(int year, int month, int day, int hour, int minute, int second, int millisecond) {
            try {
                return DateUtil.GetExcelDate(new DateTime(year, month, day, hour, minute, second, millisecond));
            } catch (ArgumentException) {
                return 0;
            }
        }
    }

    /// <summary>A sheet</summary>
    public class Sheet {
        private readonly Workbook owner;
        private readonly ISheet sheet;

        internal Sheet(Workbook owner, ISheet sheet) {
            this.owner = owner;
            this.sheet = sheet;
        }

        /// <summary>The sheet's name</summary>
        public string Name() {
            return sheet.SheetName;
        }

        /// <summary>The first free row</summary>
        public int FirstFreeRow() {
            return sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
        }

        /// <summary>The number of columns used</summary>
        public int ColumnCount() {
            int columns = 0;
            foreach (IRow row in sheet)
                columns = Math.Max(columns, (int)row.LastCellNum);
            return columns;
        }

        private ICell Cell(int row, int col) {
            IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
            return r.GetCell(col) ?? r.CreateCell(col);
        }

        /// <summary>Writes a number</summary>
        public bool WriteNumber(int row, int col, double value) {
            try {
                Cell(row, col).SetCellValue(value);
            } catch (Exception ex) {
                throw owner.Fail(ex);
            }
            return true;
        }

        /// <summary>Writes a number shown with a format</summary>
        public bool WriteNumber(int row, int col, double value, CellFormat format) {
            try {
                ICell cell = Cell(row, col);
                cell.SetCellValue(value);
                cell.CellStyle = format.Style;
            } catch (Exception ex) {
                throw owner.Fail(ex);
            }
            return true;
        }

        /// <summary>Writes a text</summary>
        public bool WriteText(int row, int col, string value) {
            try {
                Cell(row, col).SetCellValue(value);
            } catch (Exception ex) {
                throw owner.Fail(ex);
            }
            return true;
        }

        /// <summary>Sets a column's width in characters</summary>
        public void SetColumnWidth(int col, double width) {
            try {
                sheet.SetColumnWidth(col, (int)(width * 256));
            } catch (Exception ex) {
                throw owner.Fail(ex);
            }
        }
    }

    /// <summary>A cell format</summary>
    public class CellFormat {
        private readonly IWorkbook book;
        internal readonly ICellStyle Style;

        internal CellFormat(IWorkbook book) {
            this.book = book;
            Style = book.CreateCellStyle();
        }

        /// <summary>Sets the number format</summary>
        public void SetNumberFormat(NumberFormat numberFormat) {
            if (numberFormat == NumberFormat.ShortDate)
                Style.DataFormat = book.CreateDataFormat().GetFormat("m/d/yy");
        }
    }

    /// <summary>Number formats</summary>
    public enum NumberFormat {
        ShortDate,
    }

    /// <summary>An XLS workbook</summary>
    public class XlsWorkbook : Workbook {
        protected override IWorkbook Create() {
            return new NPOI.HSSF.UserModel.HSSFWorkbook();
        }

        protected override IWorkbook Read(Stream stream) {
            return new NPOI.HSSF.UserModel.HSSFWorkbook(stream);
        }
    }

    /// <summary>An XLSX workbook</summary>
    public class XlsxWorkbook : Workbook {
        protected override IWorkbook Create() {
            return new NPOI.XSSF.UserModel.XSSFWorkbook();
        }

        protected override IWorkbook Read(Stream stream) {
            return new NPOI.XSSF.UserModel.XSSFWorkbook(stream);
        }
    }

    /// <summary>The library's exception</summary>
    public class SpreadsheetException : Exception {
        public SpreadsheetException(string message, Exception inner) : base(message, inner) {
        }
    }
}
