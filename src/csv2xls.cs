/*
 * Converts a delimited text file into an XLS or XLSX workbook. OpenSource opens a reader on the
 * source using the configured code page. ConvertWhole then opens or creates the target workbook
 * and reads line by line. Each line is split by SplitFields, and each field is written as a date,
 * number or text cell. When the row cap for the chosen format is reached, a new numbered sheet is
 * started. PrepareSheet settles clashes with existing sheet names by the configured policy, and
 * may block waiting for the user. SaveWorkbook saves and releases the workbook, and CloseSource
 * must follow OpenSource once conversion ends.
 */
namespace CsvToXls {
    using Conversion;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.IO;
    using Spreadsheet;
    using App;
    using Progress;
    using Options;

	public class CsvToXlsSettings:Converter.Config.ConversionSettings
	{
		/// <summary>
		/// Extensions are stored without the leading dot; filters use the Windows Forms
		/// "description|pattern" pairs, each list ending in a trailing "|".
		/// </summary>
		public CsvToXlsSettings()
		{
			this.SupportedExtensions = new List<string> { "csv", "txt" };
			this.OutputExtension = "xls";
			this.InputFilter = "CSV files (*.csv)|*.csv|Text files (*.txt)|*.txt|";
			this.OutputFilter = "XLS files (*.xls)|*.xls|XLSX files (*.xlsx)|*.xlsx|";
		}
		public override string ValidateKey(string key)
		{
			return this.CheckLicense(key, AppCore.AppInfo.GetProductCode(), 3, 1, 2, 0);
		}
		/// <summary>
		/// A null or empty SingleSheet yields the base class's empty item; otherwise a checked item
		/// carries the sheet name as a "-sheet=" option.
		/// </summary>
		public override System.Windows.Forms.ListViewItem SheetItem()
		{
			if (this.SingleSheet == null || this.SingleSheet.Length == 0) return this.EmptyItem();
			return new System.Windows.Forms.ListViewItem("-sheet=" + this.SingleSheet) { Checked = true };
		}
		public override System.Windows.Forms.ListViewItem TypeItem()
		{
			// The item is always checked, so the output type is always part of the produced option
			// list.
			return new System.Windows.Forms.ListViewItem("-type=" + this.ExcelExtension()) { Checked = true };
		}
	}
	public class CsvToXlsWorker:FileConverter
	{
		/// <summary>
		/// Owned from a successful OpenSource until CloseSource; ConvertWhole reads from it.
		/// </summary>
		private StreamReader reader;
		/// <summary>
		/// Set by OpenWorkbook and cleared by SaveWorkbook, so each conversion works on one freshly
		/// opened workbook.
		/// </summary>
		private Workbook workbook;
		private Sheet currentSheet;
		/// <summary>
		/// True while a placeholder sheet exists only so that the workbook never drops to zero
		/// sheets during an overwrite.
		/// </summary>
		private bool tempSheetAdded;
		/// <summary>
		/// Zero-based index of the next row to write in currentSheet; it restarts at 0 for each new
		/// part sheet, or at the first free row when appending.
		/// </summary>
		private int rowIndex;
		/// <summary>
		/// Row cap per sheet; reaching it makes ConvertWhole continue on a new part sheet.
		/// </summary>
		private int maxRows;
        public override string GetVersion() {
            return "3.47";
        }
		public override string GetProductCode()
		{
			return "csv2xls";
		}
		public override string GetConverterName()
		{
			return "CSV to XLS Converter";
		}
		public override List<string> ListSourceTables(string fileName, bool all)
		{
			// A text source has no named tables, so the list is empty for every file name and
			// flag.
			return new List<string>();
		}
        public override bool OpenSource(BackgroundWorker callback) {
            try {
                // Any failure, including a bad path or an unknown code page, is swallowed and
                // reported only as false, leaving reader unset.
                callback.ReportProgress(0, new ProgressArgs(ProgressKind.Loading, 0, SourceFile, ""));
                var encoding = AppCore.AppSettings.GetEncodingByCodePage(AppCore.AppSettings.SourceCharset);
                this.reader = new StreamReader(this.SourceFile, encoding);
            } catch (Exception) {
                return false;
            }
            return true;
        }
		public override bool CloseSource()
		{
			// Requires a successful OpenSource, because reader is used without a null check.
			this.reader.Close();
			this.reader.Dispose();
			return true;
		}
		private bool OpenWorkbook(BackgroundWorker callback){
			try{
				// Any TypeOfFile value other than Xls produces an XLSX workbook here.
				if (AppCore.AppSettings.TypeOfFile==XLSTypes.Xls){
					this.workbook = new XlsWorkbook();
					this.maxRows = 65535;
				}else{
					this.workbook = new XlsxWorkbook();
					this.maxRows = 1048572;
				}
				this.workbook.gu(az.EncodingHelper.Credit,az.EncodingHelper.ConfigToken);
				// An existing output file is loaded, so new sheets are added to its current
				// contents instead of replacing the file.
				if (System.IO.File.Exists(OutputFile)){
					callback.ReportProgress(0,new ProgressArgs(ProgressKind.Loading,0,OutputFile,""));
					try{
						// A 32-bit process (pointer size 4) loads through a fresh temp file, while
						// a 64-bit process loads directly.
						if (IntPtr.Size == 4)
							this.workbook.LoadUsingTempFile(OutputFile, System.IO.Path.GetTempFileName());
						else
							this.workbook.Load(OutputFile);
					}catch(SpreadsheetException){
						// A failed load discards the workbook; the caller then reports
						// OpenOrCreateFailed and stops.
						this.workbook = null;
						return false;
					}
				}
				return true;
			}catch(Exception){
				return false;
			}
		}
		/// <summary>
		/// Treats the text after the last dot as a counter and bumps it until no sheet has that
		/// name. Example: "Data" has no counter, TryParse leaves 0, and the first try is "Data.1".
		/// If that name exists, the next pass gives "Data.2". A non-numeric suffix such as "Data.x"
		/// is replaced, giving "Data.1".
		/// </summary>
		private string MakeUniqueSheetName(string sheetName){
			bool found=true;
			while(found){
				found=false;
				var strFile=Path.GetFileNameWithoutExtension(sheetName);
				var strNum=Path.GetExtension(sheetName);
				if (strNum.StartsWith(".")) strNum = strNum.Substring(1);
				int iNum;
				int.TryParse(strNum, out iNum);
				iNum++;
				strNum=iNum.ToString();
				sheetName=strFile+"."+strNum;
				for (int i = 0; i < this.workbook.SheetCount(); i++){
					var sheet=this.workbook.GetSheet(i);
					if (sheet.Name()==sheetName){
						found=true;
						break;
					}
				}
			}
			return sheetName;
		}
		/// <summary>
		/// Returns 1 when currentSheet is ready to write, 0 when the policy skips the table, and -1
		/// when the policy is still "ask" after waiting. The name is CurrentTable, or else the
		/// source file name, with part appended directly. Example: "sales" with part 2 gives
		/// "sales2".
		/// </summary>
		private int PrepareSheet(int part, BackgroundWorker worker){
			var strTemp=Path.GetFileNameWithoutExtension(this.SourceFile);
            if (this.CurrentTable!=null && CurrentTable.Length>0)
				strTemp=CurrentTable;

			if (part>0)
				strTemp+=part.ToString();
			currentSheet=null;
			tempSheetAdded=false;
			rowIndex=0;
			if (this.workbook.SheetCount()>0){
				for(int i=0;i<this.workbook.SheetCount();i++){
					var sheet=this.workbook.GetSheet(i);
					if (sheet.Name()==strTemp){
						// The policy is read from settings afresh on each conflict, so a change
						// made between files takes effect.
						TableConflictPolicy = AppCore.AppSettings.OverwriteTable;
                        if (TableConflictPolicy==ConflictAction.askType){
							worker.ReportProgress(0,new ProgressArgs(ProgressKind.AskTableConflict,0,SourceFile,strTemp));
							// Blocks the worker thread until the UI signals ConflictResolved. The
							// switch then acts on whatever TableConflictPolicy holds at that
							// point.
							this.ConflictResolved.WaitOne();
						}
                        switch (TableConflictPolicy){
							default:
							case ConflictAction.overwriteType:
								// Deleting the only sheet would leave an empty workbook, so a
								// placeholder is added first and removed after the replacement
								// sheet exists.
								if(this.workbook.SheetCount()==1){
									this.workbook.AddSheet("$$$temp$$$");
									this.tempSheetAdded=true;
								}
								this.workbook.DeleteSheet(i);
								break;
							case ConflictAction.useType:
								this.currentSheet=sheet;
								// Appending keeps the existing rows and continues from the sheet's
								// first free row.
								this.rowIndex=this.currentSheet.FirstFreeRow();
								break;
							case ConflictAction.skipType:
								return 0;
							case ConflictAction.uniqueType:
								strTemp=MakeUniqueSheetName(strTemp);
								break;							
							case ConflictAction.askType:
								// Reached when the policy is still "ask" after the wait;
								// ConvertWhole treats -1 as a cancellation.
								return -1;
						}
						// Only the first sheet with a matching name is handled.
						break;
					}
				}
			}
			// The overwrite and unique paths leave currentSheet null, so a new sheet is added
			// under strTemp here.
			if (this.currentSheet==null)
				this.currentSheet=this.workbook.AddSheet(strTemp);
			if (this.tempSheetAdded){
				for(int i=0;i<this.workbook.SheetCount();i++){
					var sheet=this.workbook.GetSheet(i);
					if (sheet.Name()=="$$$temp$$$"){
						this.workbook.DeleteSheet(i);
						break;
					}
				}
			}
			return 1;
		}
		private bool SaveWorkbook(BackgroundWorker worker){
			var saved=true;
			try{
				// Any SpreadsheetException is reported as SaveFailed, using the workbook's own
				// error message.
				this.workbook.Save(this.OutputFile,true);
            } catch(SpreadsheetException){
				worker.ReportProgress(0,new ProgressArgs(ProgressKind.SaveFailed,0,workbook.ErrorMessage(),""));
				saved=false;
			}
			// Both references are dropped whether or not the save worked. Writing again needs a
			// new OpenWorkbook.
			this.currentSheet=null;
			this.workbook=null;
			return saved;
		}
		public override string MapOutputPath(string  fileName)
		{
			// Example: "in.csv" with Xlsx becomes "in.xlsx". A TypeOfFile value that matches
			// neither case returns the name unchanged.
			switch (AppCore.AppSettings.TypeOfFile)
            {
				case XLSTypes.Xls: return Path.ChangeExtension(fileName, "xls");
				case XLSTypes.Xlsx: return Path.ChangeExtension(fileName, "xlsx");
			}
			return fileName;
		}
		/// <summary>
		/// Splits on Separator, then rejoins pieces that belong to one quoted field. Example with
		/// ",": the line a,"b,c",d gives the pieces a, "b, c", d. The piece "b starts a quote, so
		/// it waits. Joined with c", it reads "b,c", which has an even quote count. The outer
		/// quotes are stripped and doubled quotes are collapsed, giving b,c. Empty pieces become
		/// empty fields, so column positions are kept.
		/// </summary>
		private List<string> SplitFields(string line){
			var  lstRows=new List<string>();
			var arrTmp=line.Split(new string[] {Separator}, StringSplitOptions.None);
            if (arrTmp.Length < 1)
				return lstRows;
			var strTemp="";
			foreach(var strTmp in arrTmp){
				if (strTemp.Length > 0){
					strTemp+=Separator;
					strTemp+=strTmp;
				}else
					strTemp=strTmp;
				// A lone quote character (length 1) or an odd number of quotes means the quoted
				// field is still open, so the next piece is appended.
				if (strTemp.Length>0 && strTemp.StartsWith("\"")){
					if(strTemp.Length > 1 && strTemp.EndsWith("\"") && strTemp.Count(ch => ch=='"')%2==0)
						strTemp=strTemp.Substring(1,strTemp.Length-2).Replace("\"\"","\"");
					else
						continue;
				}
				lstRows.Add(strTemp);
				strTemp="";
			}
			// A quoted field still open at the end of the line is kept raw, with its opening
			// quote.
			if (strTemp.Length>0)
				lstRows.Add(strTemp);
			return lstRows;
		}
        public override bool ConvertWhole(BackgroundWorker callback) {
            var file = new FileInfo(this.SourceFile);
            var fileSize = file.Length;
            // Progress is reported as a percentage out of 100.
            this.Progress = 100;
            callback.ReportProgress(0, new ProgressArgs(ProgressKind.ProgressReset, this.Progress, "", ""));
            if (!this.OpenWorkbook(callback)) {
                callback.ReportProgress(0, new ProgressArgs(ProgressKind.OpenOrCreateFailed, 0, OutputFile, ""));
                return false;
            }
            // A configured single-sheet name replaces the table name for every sheet and part in
            // this run.
            if (AppCore.AppSettings.SingleSheet != null)
                CurrentTable = AppCore.AppSettings.SingleSheet;
            // One short-date format is created once and shared by every date cell.
            var fmt = this.workbook.AddFormat();
            fmt.SetNumberFormat(NumberFormat.ShortDate);
            long readSize = 0;
            string line;
            int numCell=0;
            int part=0;
            int lastPercent = -1;
            // Leading lines up to StartRow are discarded unread and do not count toward progress.
            for (var i=0;i<AppCore.AppSettings.StartRow;i++)
                this.reader.ReadLine();
            try {
                while ((line = this.reader.ReadLine()) != null)
                {
                    // The sheet is prepared lazily on the first line, and again whenever the row
                    // cap is hit. An overflow bumps part, so sheets run base, base1, base2 and so
                    // on.
                    if (this.rowIndex >= this.maxRows || this.currentSheet==null){
                        if(this.currentSheet!=null){
                            part++;
                            this.rowIndex = 0;
                        }
                        var prepared=this.PrepareSheet(part,callback);
                        if (prepared==-1){
                            this.Cancelled = true;
                            // What was written before the cancellation is still saved, but the
                            // result is false.
                            this.SaveWorkbook(callback);
                            return false;
                        }
                        if (prepared==0){
                            callback.ReportProgress(0, new ProgressArgs(ProgressKind.SkippedTable, 0, CurrentTable, ""));
                            return this.SaveWorkbook(callback);
                        }
                    }
                    // Stops reading once numCell exceeds MaxRecords.
                    if (numCell > MaxRecords)
                        break;
                    numCell++;
                    if (Cancelled)
                        break;
                    // Progress compares characters read with the file's byte length, so it is
                    // approximate. Example: 500 characters read from a 2000-byte file reports 25.
                    // A zero-length file yields no lines, so this division never runs for it.
                    readSize += line.Length;
                    var percent = (int)(100*readSize/fileSize);
                    if (lastPercent != percent){
                        callback.ReportProgress(percent, new ProgressArgs(ProgressKind.ProgressStep, percent, "", ""));
                        lastPercent = percent;
                    }

                    var colCell = this.SplitFields(line);
                    int col = 0;
                    foreach (string field in colCell){
                        var l = field.Length;
                        // Typed conversion applies only when AllCharacter is off and the field has
                        // at most 20 characters. Other fields go straight to text below.
                        if (!AppCore.AppSettings.AllCharacter && l <= 20) {
                            // With FirstLine set, row 0 of the first sheet is taken as a header
                            // and written as text.
                            if (!AppCore.AppSettings.FirstLine || this.rowIndex != 0 || part != 0){
                                // A date candidate has 10 characters for the separated formats
                                // (DateFormat below YearMonthDay) or 8 for the compact one. After
                                // removing ".", "-" and "/", exactly 8 digits must remain.
                                if (((l == 10 && AppCore.AppSettings.DateFormat < DateType.YearMonthDay) || ((l == 8 && AppCore.AppSettings.DateFormat == DateType.YearMonthDay))) && (field.Replace(".", "").Replace("-", "").Replace("/", "")).Length == 8 && field.Replace(".", "").Replace("-", "").Replace("/", "").All(char.IsDigit)) {
                                    var dateValue = ParseDate(field);
                                    // A date that does not convert to a positive serial falls
                                    // through to the number and text checks.
                                    if (dateValue > 0) {
                                        this.currentSheet.WriteNumber(this.rowIndex, col, dateValue, fmt);
                                        col++;
                                        continue;
                                    }
                                }

                                var asNumber = false;
                                var asText = false;
                                // Each entry reads "column=code" with a 1-based column number. "N"
                                // forces a number, while "C" or "S" forces text, and the first
                                // entry matching the column wins. Example: "3=N" applies to col
                                // index 2.
                                if (AppCore.AppSettings.ColumnTypes!=null && AppCore.AppSettings.ColumnTypes.Count()>0) {
                                    foreach (var shField in AppCore.AppSettings.ColumnTypes){
                                        var lcols = shField.Split(new char[]{'='}).ToList();
                                        if (lcols.Count()==2){
                                            double dblCol = 0;
                                            if (this.TryParseNumber(lcols[0],out dblCol)!=false){
                                                if (dblCol == col+1){
                                                    if (lcols[1] == "N")
                                                        asNumber=true;
                                                    if (lcols[1] == "C")
                                                        asText=true;
                                                    if (lcols[1] == "S")
                                                        asText=true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (asNumber){
                                    double dbl = 0;
                                    // A forced-number field that does not parse leaves its cell
                                    // empty, but the column still advances.
                                    if (this.TryParseNumber(field, out dbl))
                                        this.currentSheet.WriteNumber(this.rowIndex, col, dbl);
                                    col++;
                                    continue;

                                }
                                if (asText){
                                    this.currentSheet.WriteText(this.rowIndex, col, this.CleanText(field));
                                    col++;
                                    continue;

                                }

                                // Without a column rule, a field becomes a number if it parses and
                                // text otherwise.
                                double dblConv = 0;
                                if (this.TryParseNumber(field, out dblConv))
                                    this.currentSheet.WriteNumber(this.rowIndex, col, dblConv);
                                else
                                    this.currentSheet.WriteText(this.rowIndex, col, this.CleanText(field));
                                col++;
                                continue;
                            }
                        }
                        this.currentSheet.WriteText(this.rowIndex, col, this.CleanText(field));
                        col++;
                    }
                    // Blank lines still take a row, so the sheet mirrors the source line for line.
                    this.rowIndex++;
                    this.RecordCount++;
                }
                // Input with no remaining lines still gets a sheet, so the saved workbook is never
                // left without a new sheet.
                if (this.currentSheet==null)
                    this.PrepareSheet(part,callback);
                // Widths are applied only to the last sheet, and only up to its column count.
                // Non-positive or unparsable widths are skipped.
                if (AppCore.AppSettings.ColumnWidths!=null && this.currentSheet!=null){
                    for (int i=0;i<Math.Min(AppCore.AppSettings.ColumnWidths.Count(),this.currentSheet.ColumnCount());i++){
                        var dblV=0.0;
                        double.TryParse(AppCore.AppSettings.ColumnWidths[i],out dblV);
                        if (dblV > 0)
                            this.currentSheet.SetColumnWidth(i,dblV);
                    }
                }
            } catch (SpreadsheetException) {
                // A spreadsheet error ends the loop as a cancellation, reports the line count with
                // the error, and still saves.
                this.Cancelled = true;
                callback.ReportProgress(0, new ProgressArgs(ProgressKind.Message, 0, numCell.ToString() + " __ " + this.workbook.ErrorMessage(), ""));
            }
            if (!this.SaveWorkbook(callback))
                return false;
            // The output path is announced only for a run that was not cancelled. True is returned
            // even after a caught spreadsheet error, as long as the save works.
            if (!this.Cancelled)
                callback.ReportProgress(0, new ProgressArgs(ProgressKind.OutputFile, 0, OutputFile, ""));
			return true;
		}
        /// <summary>
        /// Cuts day, month and year at fixed positions set by DateFormat. Example: a day-first
        /// "dd.mm.yyyy" reads day at 0–1, month at 3–4 and year at 6–9. The default case reads a
        /// compact "yyyymmdd". Parts that fail to parse become 0. The serial comes from the
        /// workbook's DateToNumber, with the time set to zero.
        /// </summary>
        private double ParseDate(string strDate){
            string dayText;
            string monthText;
            string yearText;
            switch (AppCore.AppSettings.DateFormat){
                case DateType.YearMonthDayDash:
                case DateType.YearMonthDayDot:
                case DateType.YearMonthDaySlash:
                    dayText=strDate.Substring(8,2);
                    monthText=strDate.Substring(5,2);
                    yearText=strDate.Substring(0,4);
                    break;
                case DateType.DayMonthYearDash:
                case DateType.DayMonthYearDot:
                case DateType.DayMonthYearSlash:
                    dayText=strDate.Substring(0,2);
                    monthText=strDate.Substring(3,2);
                    yearText=strDate.Substring(6,4);
                    break;
                case DateType.MonthDayYearDash:
                case DateType.MonthDayYearDot:
                case DateType.MonthDayYearSlash:
                    monthText=strDate.Substring(0,2);
                    dayText=strDate.Substring(3,2);
                    yearText=strDate.Substring(6,4);
                    break;
                default:
                    dayText=strDate.Substring(6,2);
                    monthText=strDate.Substring(4,2);
                    yearText=strDate.Substring(0,4);
                    break;
            }
			int day;
			int.TryParse(dayText, out day);
			int month;
			int.TryParse(monthText, out month);
			int year;
			int.TryParse(yearText, out year);
            return this.workbook.DateToNumber(year, month, day, 0, 0, 0, 0);
        }
        private string CleanText(string field){
            // Trimming runs before the CRLF rule; both are handled by the settings object.
            field = AppCore.AppSettings.TrimSpaces(field);
            field = AppCore.AppSettings.ApplyCrlfRule(field);
            return field;
        }
	}
}
namespace Launcher {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using System.IO;
    using Spreadsheet;
    using App;

    static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
            // Settings and the key are loaded first, so the command-line arguments parsed next
            // override loaded values.
            AppCore.AppSettings.LoadSettings();
            AppCore.AppSettings.LoadKey();
            AppCore.AppSettings.ParseArguments(args);
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            var mainForm = new CsvToXls.CsvToXlsForm();
            // In silent mode a form ready to convert runs a message loop without being shown.
            // Otherwise silent and batch modes are both cleared and the form is shown.
            if (AppCore.AppSettings.Silent) {
				if (mainForm.IsReadyToConvert()==true){
				    Application.Run();
				    return 0;
				}
				else{
                    AppCore.AppSettings.Silent=false;
					AppCore.AppSettings.Batch=false;
                }
            }
			Application.Run(mainForm);
			return 0;
		}
	}
}
namespace Converters {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    /// <summary>
    /// Adds nothing of its own; all behaviour comes from commonAPI.
    /// </summary>
    public class csv2xlsAPI : commonAPI{
        public csv2xlsAPI(){
        }
    }
}
namespace Converters.Properties {
    using System;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Converters.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// Each accessor casts the named resource to its type, so a resource stored under the wrong
        /// type throws InvalidCastException.
        /// </summary>
        internal static System.Drawing.Bitmap csv2xls {
            get {
                object obj = ResourceManager.GetObject("csv2xls", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Icon Csv2xlsIcon() {
            object obj = ResourceManager.GetObject("csv2xlsico", resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        internal static System.Drawing.Bitmap spinner {
            get {
                object obj = ResourceManager.GetObject("spinner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
namespace Converters.Properties {
    using System;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// The shared instance is wrapped by Synchronized, so access to its settings is
        /// thread-safe.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
namespace Options {
	/// <summary>
	/// These values drive the switch in PrepareSheet; askType makes it wait for the user, and
	/// returns -1 if still unresolved.
	/// </summary>
	public enum ConflictAction {
        overwriteType=0,
        useType=1,
        skipType=2,
        uniqueType=3,
        askType=4,
	};
	/// <summary>
	/// Any other value makes OpenWorkbook choose XLSX, while MapOutputPath leaves the path
	/// unchanged.
	/// </summary>
	public static class XLSTypes {
        public const int Xls = 0;
        public const int Xlsx = 1;
	}
	/// <summary>
	/// Values 0–8 are ten-character formats with separators, and 9 is the eight-digit compact form.
	/// ConvertWhole depends on this order when it tests DateFormat against YearMonthDay.
	/// </summary>
	public static class DateType {
        public const int DayMonthYearDot = 0;
        public const int MonthDayYearDot = 1;
        public const int YearMonthDayDot = 2;
        public const int DayMonthYearDash = 3;
        public const int MonthDayYearDash = 4;
        public const int YearMonthDayDash = 5;
        public const int DayMonthYearSlash = 6;
        public const int MonthDayYearSlash = 7;
        public const int YearMonthDaySlash = 8;
        public const int YearMonthDay = 9;
	}
}
