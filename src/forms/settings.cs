/*
 * Holds the options of a file-conversion tool and moves them between three forms: an XML settings
 * file in the per-user application data folder, command-line arguments, and ListView items that
 * show each option as command-line text. ParseArguments reads arguments (and "@file" response
 * files) into the public fields. The ...Item builders write the same syntax back, so parsing and
 * building must change together. LoadSettings and SaveSettings persist most fields under fixed
 * element names, and LoadKey, SaveKey and CheckLicense handle a separate key file. Encoding
 * helpers map code pages, encoding names and list positions, all in Encoding.GetEncodings order.
 * ApplyCrlfRule, TrimSpaces and FormatLogical apply the text options to single values.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using BoolTextExtensions;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Regex = System.Text.RegularExpressions.Regex;

namespace Converter.Config {
    /// <summary>
    /// Callers read and write the public fields directly. The constructor must run before
    /// LoadSettings, LoadKey, SaveKey or DeleteKey, because it sets the four file paths they use.
    /// </summary>
    public class ConversionSettings {
        // main options
        // used in code
        public int SourceCharset = 1251; // source charset
        /// <summary>
        /// Code page number. LoadSettings replaces it with whatever parses, and -outcharset=
        /// replaces it only with a positive value.
        /// </summary>
        public int TargetCharset = 65001; // target charset
        /// <summary>
        /// A null value is written by SaveSettings as an empty element, and OutputItem turns it
        /// into "-output=".
        /// </summary>
        public string OutputFile = null; // output file
        /// <summary>
        /// Saved as one ";"-joined element. When the saved text is blank, LoadSettings leaves the
        /// current list unchanged instead of clearing it.
        /// </summary>
        public List<string> OutputFiles = new List<string>(); // output files
        public bool SeparateFiles = true; // separate files
        /// <summary>
        /// Persisted by enum member name and read back with Enum.Parse, so a saved name must still
        /// exist in Options.ConflictAction. Set from the command line through the names listed in
        /// OverwriteModeName.
        /// </summary>
        public Options.ConflictAction OverwriteFile = Options.ConflictAction.overwriteType; // overwrite file
        public Options.ConflictAction OverwriteTable = Options.ConflictAction.overwriteType; // overwrite tables in file
        public bool FileHeader = true; // file header [text/dif/sql]
        public bool FileBody = true; // file body [text/dif/sql]
        public bool TypesInFile = false; // types in file [text/dif/sql]
        /// <summary>
        /// Kept as the literal text given (the default is the word CRLF). -records= copies it
        /// verbatim and RecordsItem writes it back verbatim.
        /// </summary>
        public string DelimiterRecords = "CRLF"; // record delimiter [text]
        public string DelimiterFields = ","; // field delimiter [text]
        /// <summary>
        /// Shared code whose meaning depends on the output format. TypeName reads it as a dBase
        /// variant, ExcelExtension as an Excel kind, AccessExtension as an Access kind, StyleName
        /// as a style and SqlTypeName as an SQL dialect; -type= and -sqltype= both write it.
        /// </summary>
        public int TypeOfFile = 0; // file type [text/dif/sql]
        public bool TextInQuotes = true; // text in quotes [text]
        public bool AllInQuotes = true; // all text in quotes [text]
        public string EscapeChar = "\\"; // delimit backslash \ with\\this [text/sql]
        public string EscapeQuote = "\\"; // delimit quote \" with \"this\" [text/sql]
        /// <summary>
        /// 0 keeps line breaks, 1 removes every CR and LF, and 2 replaces them with CustomCrlf.
        /// ApplyCrlfRule applies these modes.
        /// </summary>
        public int RemoveCrlfMode = 1; // remove CRLF characters [text/sql]
        /// <summary>
        /// 0 trims trailing spaces, 1 keeps spaces, and 2 trims both ends. TrimSpaces applies these
        /// modes, and -spaces= sets them.
        /// </summary>
        public int RemoveSpacesMode = 0; // remove spaces characters [text/sql]
        public string CustomCrlf = ""; // custom line replace [text/sql]
        /// <summary>
        /// Holds an Options.DateType constant. DateFormatName maps it back to the text -date=
        /// accepts, and any unknown value reads as dd.mm.yyyy.
        /// </summary>
        public int DateFormat = 0; // date format [text/sql]
        public bool DateAsNull = false; // set date as NULL [text/sql]
        /// <summary>
        /// 0 as is, 1 "1"/"0", 2 "True"/"False", 3 "Yes"/"No", and 4 custom texts. FormatLogical
        /// and LogicalName interpret it.
        /// </summary>
        public int LogicalMode = 0; // logical value
        /// <summary>
        /// Only the custom form of -logical= sets this, together with LogicalFalseText.
        /// SaveSettings writes neither of them.
        /// </summary>
        public string LogicalTrueText = null;
        public string LogicalFalseText = null;
        /// <summary>
        /// -blocksize= accepts only a value present in BlockSizes, so anything else leaves this
        /// unchanged.
        /// </summary>
        public int BlockSize = 256; // block size [mdb/accdb]
        public string DriverName = null; // ODBC driver
        public bool RecallDeleted = false; // recall deleted records [dbf]
        public bool SkipDeleted = false; // skip DEL field [dbf]
        public bool RecordNumbers = false; // Record# [dbf]
        public bool DeletionMark = false; // deletion mark [text]
        public bool CData = true; // CDATA [xml]
        public bool Brackets = true; // brackets [sql]
        public bool Backticks = true; // backticks [sql]
        public bool FieldNames = false; // field names in quotes style [sql]
        public int AddGo = 0; // add GO after Create Statement
        public bool DropTable = false; // add DROP TABLE statement [sql]
        /// <summary>
        /// 0 double, 1 single, 2 app, following QuotesTypeName and -quotes=.
        /// </summary>
        public int QuotesType = 0; // quotes type [sql]
        public bool DeleteTable = false; // delete table
        public bool FirstLine = true; // first line
        public bool UpperNames = true; // upper case names [json]
        public bool AllCharacter = false; // all character [dif]
        public bool MemoCharacter = false; // memo character [dif]
        public bool SkipZeroes = false; // skip zeroes [dif]
        /// <summary>
        /// 0 means auto. Otherwise -precision=N stores N+1 with N capped at 8, and PrecisionItem
        /// subtracts 1 again.
        /// </summary>
        public int Precision = 5; // precision [dif/sql]
        public int Spacing = 4; // space [dif/sql]
        /// <summary>
        /// Filled only by -colwidth= as ";"-separated parts and not persisted. Null means no widths
        /// were given.
        /// </summary>
        public string[] ColumnWidths = null;
        public string[] ColumnTypes = null;
        /// <summary>
        /// Stored as the argument times 1000 (-maxfilesize=5 gives 5000), and MaxFileSizeItem
        /// divides by 1000 again.
        /// </summary>
        public int MaxFileSize = 0; // maximum file size [sql]
        /// <summary>
        /// -startrow= clamps negative input to 0. LoadSettings takes the saved value as is.
        /// </summary>
        public int StartRow = 0; // 0-based number of row to export, 0 is first
        public string SingleSheet = null; // single sheet
        public string IniFile = null; // ini filename
        public List<string> IniFiles = new List<string>(); // ini filenames
        /// <summary>
        /// Saved through Point.ToString and parsed back in LoadSettings by stripping braces,
        /// letters and "=".
        /// </summary>
        public Point FormPosition;
        public Size FormSize;
        public bool FormMaximized = false; // maximized
        public bool FormSaved = false; // form saved
        public bool DefaultOnDblClick = true; // default on dbl click

        /// <summary>
        /// This field and every field below it carries XmlIgnore, so an XmlSerializer would skip
        /// them. SaveSettings does not write them either, so they hold values only for the current
        /// run.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Password = null;
        /// <summary>
        /// Set by LoadKey, or by -key= when ValidateKey returns non-null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Key = null;
        /// <summary>
        /// ParseArguments appends paths whose extension is in SupportedExtensions and which are not
        /// already listed.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> InputFiles = new List<string>();
        /// <summary>
        /// Each -table= argument appends one name, so the option can repeat.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> TableNames = new List<string>();
        [System.Xml.Serialization.XmlIgnore]
        public List<string> ExtraColumnTypes = new List<string>();
        [System.Xml.Serialization.XmlIgnore]
        public List<string> ByteColumns = new List<string>();
        /// <summary>
        /// When Batch or Silent is true, SaveSettings writes nothing, so a command-line run leaves
        /// the saved settings as they were.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Batch = false;
        [System.Xml.Serialization.XmlIgnore]
        public bool Silent = false;
        [System.Xml.Serialization.XmlIgnore]
        public string LogFile = null;
        /// <summary>
        /// The ten allowed block sizes, set in the constructor. GetBlockSizeIndex can overwrite the
        /// last entry.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int[] BlockSizes = null;
        /// <summary>
        /// Entries must be lowercase and without a dot to match ParseArguments. While the list is
        /// empty, no input file is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> SupportedExtensions = new List<string>();
        [System.Xml.Serialization.XmlIgnore]
        public string OutputExtension = "";
        [System.Xml.Serialization.XmlIgnore]
        public string InputFilter = "";
        [System.Xml.Serialization.XmlIgnore]
        public string OutputFilter = "";
        /// <summary>
        /// Set once by the constructor, together with KeyPath, FilesPath and ColumnsPath.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SettingsPath;
        [System.Xml.Serialization.XmlIgnore]
        public string KeyPath;
        [System.Xml.Serialization.XmlIgnore]
        public string FilesPath;
        [System.Xml.Serialization.XmlIgnore]
        public string ColumnsPath;

        /// <summary>
        /// Builds each file path from the application data folder. GetAppDataPath creates the
        /// folder only when called with an empty name, so it may not exist yet after construction.
        /// </summary>
        public ConversionSettings() {
            Bootstrap.Initializer.EnsureInitialized();
            
            // Ascending powers of two from 16 to 8192, exactly ten entries. GetBlockSizeIndex
            // depends on that count.
            BlockSizes = new int[]{ 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192 };
            
            // Each name is combined with the per-user folder, e.g. "settings.xml" becomes
            // "<ApplicationData>\<exe name>\settings.xml".
            this.SettingsPath = this.GetAppDataPath("settings.xml");
            this.KeyPath = this.GetAppDataPath("key.xml");
            this.FilesPath = this.GetAppDataPath("files.xml");
            this.ColumnsPath = this.GetAppDataPath("columns.ini");
        }

        /// <summary>
        /// Returns true only for a start tag with this exact, case-sensitive name. On a match it
        /// advances the reader one node, so the caller's next Value read gives the element's text;
        /// end tags with the same name return false.
        /// </summary>
        private bool IsElement(XmlReader xmlReader, string nodeName) {
            if( xmlReader.Name.Equals( nodeName ) ) {
                if( xmlReader.NodeType==XmlNodeType.Element ) {
                    // After this Read the reader sits on the text node, or on the next node if the
                    // element is empty, in which case Value is "".
                    xmlReader.Read();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Streams the settings file and assigns each recognised element to its field. Unknown
        /// elements are ignored, and missing ones leave their fields at the current values; returns
        /// 0 when the file is missing or reading completes.
        /// </summary>
        public int LoadSettings() {
            // Without a saved file every field keeps its constructor default.
            if( !File.Exists(this.SettingsPath) )
                return 0;
            XmlReader xmlReader = XmlReader.Create( this.SettingsPath );
            // Each pass reads one node and tests it against every name in turn. Once IsElement has
            // moved onto a text node, the remaining tests see an empty name and fail.
            while( xmlReader.Read() ) {
                if( this.IsElement(xmlReader, "sourceCharset") ) {
                    // int.TryParse writes 0 into the field when the text is not a number. A
                    // damaged entry therefore resets the option to 0 rather than keeping its
                    // default.
                    int.TryParse( xmlReader.Value.Trim(), out this.SourceCharset );
                }

                if( this.IsElement(xmlReader, "targetCharset") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.TargetCharset );
                }

                if( this.IsElement(xmlReader, "outputFile") ) {
                    // Strings are trimmed, so leading or trailing spaces saved in a value such as
                    // a delimiter are lost on reload.
                    this.OutputFile = xmlReader.Value.Trim();
                }
                
                // The blank check means an empty saved list keeps the existing OutputFiles instead
                // of producing a one-element list holding "".
                if( this.IsElement(xmlReader, "outputFiles") && xmlReader.Value.Trim()!="" ) {
                    this.OutputFiles = xmlReader.Value.Trim().Split(';').ToList<string>();
                }
                
                if( this.IsElement(xmlReader, "iniFile") ) {
                    this.IniFile = xmlReader.Value.Trim();
                }
                
                if( this.IsElement(xmlReader, "iniFiles") && xmlReader.Value.Trim()!="" ) {
                    this.IniFiles = xmlReader.Value.Trim().Split(';').ToList<string>();
                }
                
                if( this.IsElement(xmlReader, "separateFiles") ) {
                    // bool.TryParse accepts "True"/"False" in any case, which matches what
                    // bool.ToString writes. Any other text sets the field to false.
                    bool.TryParse( xmlReader.Value.Trim(), out this.SeparateFiles );
                }

                if( this.IsElement(xmlReader, "overwriteFile") ) {
                    // Enum.Parse is case-sensitive here and throws on a name that is not a member.
                    // Nothing catches that here, so the exception leaves LoadSettings, unlike the
                    // TryParse lines.
                    this.OverwriteFile = (Options.ConflictAction) Enum.Parse( typeof(Options.ConflictAction), xmlReader.Value.Trim() );
                }

                if( this.IsElement(xmlReader, "overwriteTable") ) {
                    this.OverwriteTable = (Options.ConflictAction) Enum.Parse( typeof(Options.ConflictAction), xmlReader.Value.Trim() );
                }

                if( this.IsElement(xmlReader, "fileHeader") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.FileHeader );
                }
                
                if( this.IsElement(xmlReader, "fileBody") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.FileBody );
                }
                
                if( this.IsElement(xmlReader, "typesInFile") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.TypesInFile );
                }

                if( this.IsElement(xmlReader, "delimiterRecords") ) {
                    this.DelimiterRecords = xmlReader.Value.Trim();
                }
                
                if( this.IsElement(xmlReader, "delimiterFields") ) {
                    this.DelimiterFields = xmlReader.Value.Trim();
                }

                if( this.IsElement(xmlReader, "typeOfFile") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.TypeOfFile );
                }
                
                if( this.IsElement(xmlReader, "textInQuotes") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.TextInQuotes );
                }
                
                if( this.IsElement(xmlReader, "allInQuotes") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.AllInQuotes );
                }
                
                if( this.IsElement(xmlReader, "escapeChar") ) {
                    this.EscapeChar = xmlReader.Value.Trim();
                }
                
                if( this.IsElement(xmlReader, "escapeQuote") ) {
                    this.EscapeQuote = xmlReader.Value.Trim();
                }

                // Several element names differ from the field names (removeCRLF, skipDel,
                // numberOfRecord, logical). They must stay identical to the names SaveSettings
                // writes.
                if( this.IsElement(xmlReader, "removeCRLF") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.RemoveCrlfMode );
                }

                if( this.IsElement(xmlReader, "removeSpaces") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.RemoveSpacesMode );
                }

                if( this.IsElement(xmlReader, "customCRLF") ) {
                    this.CustomCrlf = xmlReader.Value.Trim();
                }

                if( this.IsElement(xmlReader, "dateFormat") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.DateFormat );
                }
                
                if( this.IsElement(xmlReader, "dateAsNull") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.DateAsNull );
                }
                
                if( this.IsElement(xmlReader, "logical") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.LogicalMode );
                }

                if( this.IsElement(xmlReader, "blockSize") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.BlockSize );
                }
                
                if( this.IsElement(xmlReader, "driverName") ) {
                    this.DriverName = xmlReader.Value.Trim();
                }

                if( this.IsElement(xmlReader, "singleSheet") ) {
                    this.SingleSheet = xmlReader.Value.Trim();
                }
                
                if( this.IsElement(xmlReader, "recallDeleted") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.RecallDeleted );
                }
                
                if( this.IsElement(xmlReader, "skipDel") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.SkipDeleted );
                }
                
                if( this.IsElement(xmlReader, "numberOfRecord") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.RecordNumbers );
                }
                
                if( this.IsElement(xmlReader, "deletionMark") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.DeletionMark );
                }
                
                if( this.IsElement(xmlReader, "cData") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.CData );
                }
                
                if( this.IsElement(xmlReader, "brackets") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.Brackets );
                }
                
                if( this.IsElement(xmlReader, "backticks") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.Backticks );
                }
                
                if( this.IsElement(xmlReader, "fieldNames") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.FieldNames );
                }
                
                if( this.IsElement(xmlReader, "addGo") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.AddGo );
                }
                
                if( this.IsElement(xmlReader, "dropTable") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.DropTable );
                }

                if( this.IsElement(xmlReader, "quotesType") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.QuotesType );
                }

                if( this.IsElement(xmlReader, "deleteTable") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.DeleteTable );
                }

                if( this.IsElement(xmlReader, "firstLine") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.FirstLine );
                }
                
                if( this.IsElement(xmlReader, "upperNames") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.UpperNames );
                }
                
                if( this.IsElement(xmlReader, "allCharacter") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.AllCharacter );
                }
                
                if( this.IsElement(xmlReader, "memoCharacter") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.MemoCharacter );
                }
                
                if( this.IsElement(xmlReader, "skipZeroes") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.SkipZeroes );
                }
                
                if( this.IsElement(xmlReader, "precision") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.Precision );
                }
                
                if( this.IsElement(xmlReader, "spacing") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.Spacing );
                }

                if( this.IsElement(xmlReader, "maxFileSize") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.MaxFileSize );
                }
                
                if( this.IsElement(xmlReader, "startRow") ) {
                    int.TryParse( xmlReader.Value.Trim(), out this.StartRow );
                }

                if( this.IsElement(xmlReader, "defaultOnDblClick") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.DefaultOnDblClick );
                }

                if( this.IsElement(xmlReader, "formSaved") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.FormSaved );
                }

                if( this.IsElement(xmlReader, "formMaximized") ) {
                    bool.TryParse( xmlReader.Value.Trim(), out this.FormMaximized );
                }
                
                if( this.IsElement(xmlReader, "formPosition") ) {
                    // A malformed value is swallowed by the catch and FormPosition keeps its
                    // previous value.
                    try {
                        // Example: "{X=120,Y=-40}" loses the braces, letters and "=", giving
                        // "120,-40", which splits into 120 and -40. The minus sign survives
                        // because it is not in the stripped set.
                        string[] arr = Regex.Replace( xmlReader.Value.Trim(), @"[\{\}a-zA-Z=]", "" ).Split(',');
                        this.FormPosition = new Point( int.Parse(arr[0]), int.Parse(arr[1]) );
                    }
                    catch( Exception ) {}
                }
                
                if( this.IsElement(xmlReader, "formSize") ) {
                    try {
                        // Example: "{Width=800, Height=600}" becomes "800, 600". int.Parse accepts
                        // the leading space in " 600".
                        string[] arr = Regex.Replace( xmlReader.Value.Trim(), @"[\{\}a-zA-Z=]", "" ).Split(',');
                        this.FormSize = new Size( int.Parse(arr[0]), int.Parse(arr[1]) );
                    }
                    catch( Exception ) {}
                }
            }
            // Returns 0 both here and when the file is missing, so the result does not tell
            // whether anything was read.
            xmlReader.Close();
            return 0;
        }

        /// <summary>
        /// Writes every persisted field as a flat list of elements under a "settings" root,
        /// replacing the whole file. Always returns 0.
        /// </summary>
        public int SaveSettings() {
            // Runs started with -batch or -silent never overwrite the saved settings.
            if( !this.Batch && !this.Silent ) {
                // Does not create the folder. The constructor does not create it either, so the
                // folder must already exist when SaveSettings runs.
                XmlWriter xmlWriter = XmlWriter.Create( this.SettingsPath );
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("settings");
                xmlWriter.WriteElementString( "sourceCharset", this.SourceCharset.ToString() );
                xmlWriter.WriteElementString( "targetCharset", this.TargetCharset.ToString() );
                // A null string such as an unset OutputFile is written as an empty element.
                xmlWriter.WriteElementString( "outputFile", this.OutputFile );
                // Joined with ";" to match the Split in LoadSettings. A file name that contains
                // ";" would be split into two entries on reload.
                xmlWriter.WriteElementString( "outputFiles", String.Join(";", this.OutputFiles.ToArray()) );
                xmlWriter.WriteElementString( "separateFiles", this.SeparateFiles.ToString() );
                xmlWriter.WriteElementString( "iniFile", this.IniFile );
                xmlWriter.WriteElementString( "iniFiles", String.Join(";", this.IniFiles.ToArray()) );
                // Written as the enum member name, which LoadSettings parses back with Enum.Parse.
                xmlWriter.WriteElementString( "overwriteFile", this.OverwriteFile.ToString() );
                xmlWriter.WriteElementString( "overwriteTable", this.OverwriteTable.ToString() );
                xmlWriter.WriteElementString( "fileHeader", this.FileHeader.ToString() );
                xmlWriter.WriteElementString( "fileBody", this.FileBody.ToString() );
                xmlWriter.WriteElementString( "typesInFile", this.TypesInFile.ToString() );
                xmlWriter.WriteElementString( "delimiterRecords", this.DelimiterRecords );
                xmlWriter.WriteElementString( "delimiterFields", this.DelimiterFields );
                xmlWriter.WriteElementString( "typeOfFile", this.TypeOfFile.ToString() );
                xmlWriter.WriteElementString( "textInQuotes", this.TextInQuotes.ToString() );
                xmlWriter.WriteElementString( "allInQuotes", this.AllInQuotes.ToString() );
                xmlWriter.WriteElementString( "escapeChar", this.EscapeChar );
                xmlWriter.WriteElementString( "escapeQuote", this.EscapeQuote );
                xmlWriter.WriteElementString( "removeCRLF", this.RemoveCrlfMode.ToString() );
                xmlWriter.WriteElementString( "removeSpaces", this.RemoveSpacesMode.ToString() );
                xmlWriter.WriteElementString( "customCRLF", this.CustomCrlf );
                xmlWriter.WriteElementString( "dateFormat", this.DateFormat.ToString() );
                xmlWriter.WriteElementString( "dateAsNull", this.DateAsNull.ToString() );
                xmlWriter.WriteElementString( "logical", this.LogicalMode.ToString() );
                xmlWriter.WriteElementString( "blockSize", this.BlockSize.ToString() );
                xmlWriter.WriteElementString( "driverName", this.DriverName );
                xmlWriter.WriteElementString( "singleSheet", this.SingleSheet );
                xmlWriter.WriteElementString( "recallDeleted", this.RecallDeleted.ToString() );
                xmlWriter.WriteElementString( "skipDel", this.SkipDeleted.ToString() );
                xmlWriter.WriteElementString( "numberOfRecord", this.RecordNumbers.ToString() );
                xmlWriter.WriteElementString( "deletionMark", this.DeletionMark.ToString() );
                xmlWriter.WriteElementString( "cData", this.CData.ToString() );
                xmlWriter.WriteElementString( "brackets", this.Brackets.ToString() );
                xmlWriter.WriteElementString( "backticks", this.Backticks.ToString() );
                xmlWriter.WriteElementString( "fieldNames", this.FieldNames.ToString() );
                xmlWriter.WriteElementString( "addGo", this.AddGo.ToString() );
                xmlWriter.WriteElementString( "dropTable", this.DropTable.ToString() );
                xmlWriter.WriteElementString( "quotesType", this.QuotesType.ToString() );
                xmlWriter.WriteElementString( "deleteTable", this.DeleteTable.ToString() );
                xmlWriter.WriteElementString( "firstLine", this.FirstLine.ToString() );
                xmlWriter.WriteElementString( "allCharacter", this.AllCharacter.ToString() );
                xmlWriter.WriteElementString( "memoCharacter", this.MemoCharacter.ToString() );
                xmlWriter.WriteElementString( "skipZeroes", this.SkipZeroes.ToString() );
                xmlWriter.WriteElementString( "upperNames", this.UpperNames.ToString() );
                xmlWriter.WriteElementString( "precision", this.Precision.ToString() );
                xmlWriter.WriteElementString( "spacing", this.Spacing.ToString() );
                xmlWriter.WriteElementString( "maxFileSize", this.MaxFileSize.ToString() );
                xmlWriter.WriteElementString( "startRow", this.StartRow.ToString() );
                xmlWriter.WriteElementString( "defaultOnDblClick", this.DefaultOnDblClick.ToString() );
                xmlWriter.WriteElementString( "formSaved", this.FormSaved.ToString() );
                xmlWriter.WriteElementString( "formMaximized", this.FormMaximized.ToString() );
                // Point.ToString and Size.ToString produce the "{X=..,Y=..}" and "{Width=..,
                // Height=..}" forms that LoadSettings strips back to numbers.
                xmlWriter.WriteElementString( "formPosition", this.FormPosition.ToString() );
                xmlWriter.WriteElementString( "formSize", this.FormSize.ToString() );
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
                return 0;
            }
            // Skipped saves also return 0, so callers cannot tell the two cases apart.
            return 0;
        }

        // loads registration key
        public int LoadKey() {
            // Reads the stored key into Key. Returns 0 when the file is missing or reading fails,
            // and 1 otherwise, even when the file held no key element.
            if( !File.Exists(this.KeyPath) )
                return 0;
            try {
                XmlReader xmlReader = XmlReader.Create( this.KeyPath );
                while( xmlReader.Read() ) {
                    // If the file has several key elements, the last one wins.
                    if( this.IsElement(xmlReader, "key") ) {
                        this.Key = xmlReader.Value.Trim();
                    }
                }
                xmlReader.Close();
            }
            catch( Exception ) {
                // Key keeps whatever was assigned before the error, which may be the value from an
                // earlier call.
                return 0;
            }
            return 1;
        }
        
        // save registration key
        public int SaveKey(string key) {
            // Keys under 10 characters are refused with 0 before anything touches the disk.
            if( key.Length<10 )
                return 0;
            // Calling with an empty name creates the application data folder, so the writer below
            // has a directory to write into.
            this.GetAppDataPath("");
            try {
                XmlWriter xmlWriter = XmlWriter.Create( this.KeyPath );
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("settings");
                // Written as given, without trimming. LoadKey trims on the way back.
                xmlWriter.WriteElementString( "key", key );
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
            }
            catch( Exception ) {
                // Any write error returns 0. The key file may then be missing or incomplete.
                return 0;
            }
            return 1;
        }

        public void DeleteKey() {
            // File.Delete raises no error when the file is already gone.
            File.Delete( this.KeyPath );
        }

        public int ParseArguments(string[] args) {
            int argsLen = args.Count();
            for( int i = 0; i<argsLen; i++ ) {
                string arg = args[i];
                
                // Lines starting with ";" act as comments. LogFileItem uses this to produce an
                // inert ";-log=" line.
                if( arg.StartsWith(";") )
                    continue;

                // "/opt" is treated as "-opt" unless a file with that exact path exists, in which
                // case it stays an input file.
                if( arg.StartsWith("/") && !File.Exists(arg) )
                    arg = "-"+arg.Substring(1);
                
                if( arg.StartsWith("-") ) {
                    // Prefixes are matched on the lowercased copy, but values are cut from the
                    // original arg, so file names, passwords and texts keep their case.
                    string larg = arg.ToLower();

                    // Each Substring offset equals the prefix length, e.g. "-output=" is 8
                    // characters. A new option needs the same pairing.
                    if( larg.StartsWith("-output=") )
                        this.OutputFile = arg.Substring(8);

                    if( larg.StartsWith("-inifile=") )
                        this.IniFile = arg.Substring(9);

                    if( larg.StartsWith("-separate=") ) {
                        // On/off options are true only when the argument ends in "=1". Any other
                        // value, including "=yes" or an empty one, sets false.
                        this.SeparateFiles = larg.EndsWith("=1");
                    }

                    if( larg.Equals("-batch") )
                        this.Batch = true;
                    
                    if( larg.Equals("-silent") )
                        this.Silent = true;
                    
                    if( larg.StartsWith("-log=") )
                        this.LogFile = arg.Substring(5);
                    
                    // The key is stored only when ValidateKey returns non-null. A rejected key
                    // leaves Key unchanged.
                    if( larg.StartsWith("-key=") && this.ValidateKey( arg.Substring(5)) != null )
                        this.Key = arg.Substring(5);

                    if( larg.StartsWith("-files=") ) {
                        // The values are the names OverwriteModeName produces. An unrecognised
                        // value leaves OverwriteFile unchanged.
                        if( larg.EndsWith("=ask") )
                            this.OverwriteFile = Options.ConflictAction.askType;
                        else if( larg.EndsWith("=unique") )
                            this.OverwriteFile = Options.ConflictAction.uniqueType;
                        else if( larg.EndsWith("=skip") )
                            this.OverwriteFile = Options.ConflictAction.skipType;
                        else if( larg.EndsWith("=use") )
                            this.OverwriteFile = Options.ConflictAction.useType;
                        else if( larg.EndsWith("=overwrite") )
                            this.OverwriteFile = Options.ConflictAction.overwriteType;
                    }

                    // Same value set as -files=, applied to OverwriteTable instead.
                    if( larg.StartsWith("-tables=") ) {
                        if( larg.EndsWith("=ask") )
                            this.OverwriteTable = Options.ConflictAction.askType;
                        else if( larg.EndsWith("=unique") )
                            this.OverwriteTable = Options.ConflictAction.uniqueType;
                        else if( larg.EndsWith("=skip") )
                            this.OverwriteTable = Options.ConflictAction.skipType;
                        else if( larg.EndsWith("=use") )
                            this.OverwriteTable = Options.ConflictAction.useType;
                        else if( larg.EndsWith("=overwrite") )
                            this.OverwriteTable = Options.ConflictAction.overwriteType;
                    }

                    if( larg.StartsWith("-header=") )
                        this.FileHeader = larg.EndsWith("=1");
                    
                    // The argument is named -info but it controls FileBody. BodyItem writes the
                    // same name.
                    if( larg.StartsWith("-info=") )
                        this.FileBody = larg.EndsWith("=1");

                    if( larg.StartsWith("-drop=") )
                        this.DropTable = larg.EndsWith("=1");

                    if( larg.StartsWith("-deletetable=") )
                        this.DeleteTable = larg.EndsWith("=1");

                    if( larg.StartsWith("-types=") )
                        this.TypesInFile = larg.EndsWith("=1");

                    if( larg.StartsWith("-allchar=") )
                        this.AllCharacter = larg.EndsWith("=1");
                    
                    if( larg.StartsWith("-memochar=") )
                        this.MemoCharacter = larg.EndsWith("=1");

                    if( larg.StartsWith("-skipzero=") )
                        this.SkipZeroes = larg.EndsWith("=1");

                    // -fieldnames= sets FirstLine, while -names= further down sets FieldNames.
                    // FirstLineItem and FieldNamesNameItem follow the same mapping.
                    if( larg.StartsWith("-fieldnames=") )
                        this.FirstLine = larg.EndsWith("=1");

                    // Prefix tests, so any value starting with 1 or 0 selects that mode.
                    if( larg.StartsWith("-removecrlf=1") )
                        this.RemoveCrlfMode = 1;

                    if( larg.StartsWith("-removecrlf=0") )
                        this.RemoveCrlfMode = 0;

                    // Switches to replace mode and stores the replacement text with its case.
                    // "-crlf=" with nothing after it makes the replacement empty, which joins
                    // lines together.
                    if( larg.StartsWith("-crlf=") ) {
                        this.RemoveCrlfMode = 2;
                        this.CustomCrlf = arg.Substring(6);
                    }

                    if( larg.StartsWith("-skipdel=") )
                        this.SkipDeleted = larg.EndsWith("=1");

                    if( larg.StartsWith("-recall=") )
                        this.RecallDeleted = larg.EndsWith("=1");
                    
                    if( larg.StartsWith("-deletionmark=") )
                        this.DeletionMark = larg.EndsWith("=1");

                    if( larg.StartsWith("-cdata=") )
                        this.CData = larg.EndsWith("=1");
                    
                    if( larg.StartsWith("-recno=") )
                        this.RecordNumbers = larg.EndsWith("=1");

                    if( larg.StartsWith("-brackets=") )
                        this.Brackets = larg.EndsWith("=1");
                    
                    if( larg.StartsWith("-backticks=") )
                        this.Backticks = larg.EndsWith("=1");

                    if( larg.StartsWith("-names=") )
                        this.FieldNames = larg.EndsWith("=1");

                    if( larg.StartsWith("-uppercase=") )
                        this.UpperNames = larg.EndsWith("=1");

                    // "=both" gives 2 and "=keep" gives 1. Anything else, including the empty
                    // "-spaces=" that SpacesItem writes for mode 0, gives 0.
                    if( larg.StartsWith("-spaces=") ) {
                        if( larg.EndsWith("=both") )
                            this.RemoveSpacesMode = 2;
                        else if( larg.EndsWith("=keep") )
                            this.RemoveSpacesMode = 1;
                        else
                            this.RemoveSpacesMode = 0;
                    }
                    
                    if( larg.StartsWith("-quotes=") ) {
                        // TextInQuotes becomes true only for "=1". A named style such as "=single"
                        // sets QuotesType and also turns TextInQuotes off.
                        this.TextInQuotes = larg.EndsWith("=1");
                        if( larg.EndsWith("=single") )
                            this.QuotesType = 1;
                        else if( larg.EndsWith("=app") )
                            this.QuotesType = 2;
                        else if( larg.EndsWith("=double") )
                            this.QuotesType = 0;
                        else
                            this.QuotesType = 0;
                    }

                    if( larg.StartsWith("-allinquotes=") )
                        this.AllInQuotes = larg.EndsWith("=1");
                    
                    // Each accepted pattern matches one DateFormatName result. An unrecognised
                    // pattern leaves DateFormat unchanged.
                    if( larg.StartsWith("-date=") ) {
                        if( larg.EndsWith("=dd.mm.yyyy") )
                            this.DateFormat = Options.DateType.DayMonthYearDot;
                        else if( larg.EndsWith("=mm.dd.yyyy") )
                            this.DateFormat = Options.DateType.MonthDayYearDot;
                        else if( larg.EndsWith("=yyyy.mm.dd") )
                            this.DateFormat = Options.DateType.YearMonthDayDot;
                        else if( larg.EndsWith("=dd-mm-yyyy") )
                            this.DateFormat = Options.DateType.DayMonthYearDash;
                        else if( larg.EndsWith("=mm-dd-yyyy") )
                            this.DateFormat = Options.DateType.MonthDayYearDash;
                        else if( larg.EndsWith("=yyyy-mm-dd") )
                            this.DateFormat = Options.DateType.YearMonthDayDash;
                        else if( larg.EndsWith("=dd/mm/yyyy") )
                            this.DateFormat = Options.DateType.DayMonthYearSlash;
                        else if( larg.EndsWith("=mm/dd/yyyy") )
                            this.DateFormat = Options.DateType.MonthDayYearSlash;
                        else if( larg.EndsWith("=yyyy/mm/dd") )
                            this.DateFormat = Options.DateType.YearMonthDaySlash;
                        else if( larg.EndsWith("=yyyymmdd") )
                            this.DateFormat = Options.DateType.YearMonthDay;
                    }
                    
                    if( larg.StartsWith("-nulldate=") )
                        this.DateAsNull = larg.EndsWith("=1");
                    
                    // The else-if chain covers the dBase variants, and asis and auto both give 0.
                    // An unknown value leaves TypeOfFile unchanged.
                    if( larg.StartsWith("-type=") ) {
                        if( larg.EndsWith("=asis") )
                            this.TypeOfFile = 0;
                        else if( larg.EndsWith("=auto") )
                            this.TypeOfFile = 0;
                        else if( larg.EndsWith("=dbase3") )
                            this.TypeOfFile = 1;
                        else if( larg.EndsWith("=foxpro") )
                            this.TypeOfFile = 2;
                        else if( larg.EndsWith("=dbase4") )
                            this.TypeOfFile = 3;
                        else if( larg.EndsWith("=vfp") )
                            this.TypeOfFile = 4;
                        else if( larg.EndsWith("=smt") )
                            this.TypeOfFile = 5;
                        else if( larg.EndsWith("=dbase7") )
                            this.TypeOfFile = 6;
                        // These tests are separate ifs after the chain, so values for other
                        // formats reuse the same small numbers: "=mdb" and "=compact" give 0,
                        // while "=accdb" and "=compact+" give 1. "=compact+" does not end with
                        // "=compact", so the two do not collide.
                        if( larg.EndsWith("=xls") ) this.TypeOfFile = Options.XLSTypes.Xls;
                        if( larg.EndsWith("=xlsx") ) this.TypeOfFile = Options.XLSTypes.Xlsx;
                        if( larg.EndsWith("=mdb") ) this.TypeOfFile = 0;
                        if( larg.EndsWith("=accdb") ) this.TypeOfFile = 1;
                        if( larg.EndsWith("=compact") ) this.TypeOfFile = 0;
                        if( larg.EndsWith("=compact+") ) this.TypeOfFile = 1;
                        if( larg.EndsWith("=pretty") ) this.TypeOfFile = 2;
                    }
                    
                    // Writes the same TypeOfFile field that -type= writes, with values matching
                    // SqlTypeName.
                    if( larg.StartsWith("-sqltype=") ) {
                        if( larg.EndsWith("=asis") )
                            this.TypeOfFile = 0;
                        else if( larg.EndsWith("=sql2000") )
                            this.TypeOfFile = 1;
                        else if( larg.EndsWith("=mysql") )
                            this.TypeOfFile = 2;
                        else if( larg.EndsWith("=postgresql") )
                            this.TypeOfFile = 3;
                        else if( larg.EndsWith("=sqlite") )
                            this.TypeOfFile = 4;
                        else if( larg.EndsWith("=mssql") )
                            this.TypeOfFile = 5;
                    }

                    // The number must equal one of the BlockSizes entries. For example, 512 is
                    // taken, while 300 or a non-number leaves BlockSize unchanged.
                    if( larg.StartsWith("-blocksize=") ) {
                        int size = 0;
                        int.TryParse( arg.Substring(11), out size );
                        for( int j = 0; j<this.BlockSizes.Length; j++ ) {
                            if( this.BlockSizes[j]==size ) {
                                this.BlockSize = size;
                                break;
                            }
                        }
                    }
                    
                    if( larg.StartsWith("-driver=") )
                        this.DriverName = arg.Substring(8);
                    
                    // Password is kept only in memory. It is never written by SaveSettings.
                    if( larg.StartsWith("-password=") )
                        this.Password = arg.Substring(10);

                    if( larg.StartsWith("-sheet=") )
                        this.SingleSheet = arg.Substring(7);

                    // A non-numeric value sets AddGo to 0 through TryParse.
                    if( larg.StartsWith("-addgo=") )
                        int.TryParse( arg.Substring(7), out this.AddGo );
                    
                    // "=auto" stores 0. Otherwise the stored value is 1 + min(8, N):
                    // "-precision=3" stores 4, and "-precision=20" stores 9.
                    if( larg.StartsWith("-precision=") ) {
                        if( larg.EndsWith("=auto") ) {
                            this.Precision = 0;
                        }
                        else {
                            int precision = 0;
                            int.TryParse( arg.Substring(11), out precision );
                            this.Precision = 1 + Math.Min( 8, precision );
                        }
                    }
                    
                    if( larg.StartsWith("-maxfilesize=") ) {
                        // A non-numeric value gives 0. A number such as 5 becomes 5000, matching
                        // the division in MaxFileSizeItem.
                        int.TryParse( arg.Substring(13), out this.MaxFileSize );
                        this.MaxFileSize *= 1000;
                    }
                    
                    if( larg.StartsWith("-startrow=") ) {
                        // Negative rows are clamped to 0, the first row. A non-numeric value also
                        // gives 0.
                        int.TryParse( arg.Substring(10), out this.StartRow );
                        if( this.StartRow<0 ) this.StartRow = 0;
                    }
                    
                    // Writes the raw number into Precision, without the +1 offset that -precision=
                    // applies.
                    if( larg.StartsWith("-maxwidth=") )
                        int.TryParse( arg.Substring(10), out this.Precision );
                    
                    if( larg.StartsWith("-spacing=") )
                        int.TryParse( arg.Substring(9), out this.Spacing );

                    // Split on ";" to match the Join in ColumnWidthsItem. "-colwidth=" with
                    // nothing after it gives a one-element array holding "".
                    if( larg.StartsWith("-colwidth=") )
                        this.ColumnWidths = arg.Substring(10).Split(';');
                    
                    if( larg.StartsWith("-coltypes=") )
                        this.ColumnTypes = arg.Substring(10).Split(';');
                    
                    // The fixed forms are compared in lowercase, so "=True,False" also selects
                    // mode 2. Any other value becomes custom mode 4, using the case-preserved
                    // text.
                    if( larg.StartsWith("-logical=") ) {
                        if( larg.EndsWith("=asis") )
                            this.LogicalMode = 0;
                        else if( larg.EndsWith("=1,0") )
                            this.LogicalMode = 1;
                        else if( larg.EndsWith("=true,false") )
                            this.LogicalMode = 2;
                        else if( larg.EndsWith("=yes,no") )
                            this.LogicalMode = 3;
                        else {
                            this.LogicalMode = 4;
                            // Example: "-logical=Y,N" gives true "Y" and false "N". "-logical=T"
                            // gives true "T" and false "". Only the first comma splits, so "A,B,C"
                            // gives "A" and "B,C".
                            string sep = arg.Substring(9);
                            int pos = sep.IndexOf(",");
                            if( pos>=0 ) {
                                this.LogicalTrueText = sep.Substring(0,pos);
                                this.LogicalFalseText = sep.Substring(pos+1);
                            }
                            else {
                                this.LogicalTrueText = sep;
                                this.LogicalFalseText = "";
                            }
                        }
                    }
                    
                    if( larg.StartsWith("-records=") )
                        this.DelimiterRecords = arg.Substring(9);
                    
                    if( larg.StartsWith("-fields=") )
                        this.DelimiterFields = arg.Substring(8);

                    if( larg.StartsWith("-beforequotes=") )
                        this.EscapeQuote = arg.Substring(14);
                    
                    if( larg.StartsWith("-beforeslash=") )
                        this.EscapeChar = arg.Substring(13);
                    
                    // Repeatable: every -table= adds one more name, and nothing clears the list.
                    if( larg.StartsWith("-table=") )
                        this.TableNames.Add( arg.Substring(7) );
                    
                    if( larg.StartsWith("-incharset=") ) {
                        // An encoding name is tried first, e.g. "utf-8", with an exact
                        // case-sensitive match. If that fails, the text is parsed as a number. A
                        // result of 0 or -1 leaves SourceCharset unchanged.
                        int num = this.GetCodePageByName( arg.Substring(11) );
                        if( num==-1 )
                            int.TryParse( arg.Substring(11), out num );
                        if( num>0 )
                            this.SourceCharset = num; 
                    }
                    
                    if( larg.StartsWith("-outcharset=") ) {
                        // Same name-then-number lookup as -incharset=, applied to TargetCharset.
                        int num = this.GetCodePageByName( arg.Substring(12) );
                        if( num==-1 )
                            int.TryParse( arg.Substring(12), out num );
                        if( num>0 )
                            this.TargetCharset = num; 
                    }
                    
                    // -ct= and -byte= are repeatable and append to their lists.
                    if( larg.StartsWith("-ct=") )
                        this.ExtraColumnTypes.Add( arg.Substring(4) );
                    
                    if( larg.StartsWith("-byte=") )
                        this.ByteColumns.Add( arg.Substring(6) );
                // Option arguments never reach the file handling below, even when they match no
                // known option.
                continue;
                }
                
                // "@name" reads one argument per line from a text file. A missing or empty file is
                // silently ignored.
                if( arg.StartsWith("@") ) {
                    string txtFile = arg.Substring(1);
                    List<string> srcList = new List<string>();
                    if( File.Exists(txtFile) ) {
                        foreach( string line in File.ReadAllLines(txtFile) ) {
                            srcList.Add( line );
                        }
                    }
                    if( srcList.Count()>0 )
                        this.ParseArguments( srcList.ToArray() );
                }
                else
                if( this.InputFiles.IndexOf(arg)<0 ) {
                    // Lowercased with the dot removed: "Data.DBF" yields "dbf". A name without an
                    // extension yields "" and is never accepted.
                    string ext = Path.GetExtension(arg).ToLower();
                    if( ext.Length>0 && ext[0]=='.' )
                        ext = ext.Substring(1,ext.Length-1);
                    if( this.SupportedExtensions.IndexOf(ext)>=0 )
                        this.InputFiles.Add(arg);
                }
            }
            // Counts only this call's arguments, including skipped ones, but not lines read from
            // "@" files.
            return argsLen;
        }

        /// <summary>
        /// Hook used by ParseArguments for -key=: a non-null result lets the key be stored.
        /// Subclasses can override it, for instance to call CheckLicense with their own product
        /// code and positions.
        /// </summary>
        public virtual string ValidateKey(string key) {
            return "validateKey error";
        }

        /// <summary>
        /// Checks a key's layout and two checksums, and returns its licence kind, or null when any
        /// test fails. n1 to n4 shift the sampled character positions, so every caller must pass
        /// the same values the keys were made with.
        /// </summary>
        public string CheckLicense(string key, string productCode, int n1, int n2, int n3, int n4) {
            string eValue = key;
            if( eValue==null ) return null;
            // Keys shorter than 26 characters, counting separators, are refused before any
            // indexing.
            if( eValue.Length<26 ) return null;

            if( !eValue.StartsWith(productCode) )
                return null;
            // remove separator chars
            eValue = eValue.Replace("-","");
            // Separators are removed only from the working copy eValue. key keeps them for the
            // type check at the end, so the indexes below count positions in the stripped text.
            eValue = eValue.Replace("+","");
            eValue = eValue.Replace("=","");
            // validate
            int v1 = eValue.ToCharArray()[0] + eValue.ToCharArray()[n1+7] + eValue.ToCharArray()[n2+7+4];
            int v2 = eValue.ToCharArray()[4] + eValue.ToCharArray()[n3+7+8] + eValue.ToCharArray()[n4+7+12];
            // v3 is 600 plus the code at stripped position 7 plus the codes of every product-code
            // character. It must equal v4, the sum of the codes from stripped position 8 to the
            // end.
            int v3 = 600 + eValue.ToCharArray()[7];
            int v4 = 0;
            for( int i = 0; i<productCode.Length; i++ )
                v3 += productCode.ToCharArray()[i];
            for( int i = 8; i<eValue.Length; i++ )
                v4 += eValue.ToCharArray()[i];
            if( v1!=v2 || v3!=v4 )
                return null;

            // The kind is read from position 7 of the unstripped key, where a separator character
            // can appear. "=" means site, "+" means business, and anything else means personal.
            if( key.Substring(7,1)=="=" ) return "Site license";
            if( key.Substring(7,1)=="+" ) return "Business license";
            return "Personal license";
        }

        /// <summary>
        /// Returns the position of a block size in BlockSizes. An unknown size replaces the last
        /// entry and returns 9; for example, 300 turns BlockSizes[9] from 8192 into 300. The loop
        /// assumes exactly ten entries.
        /// </summary>
        public int GetBlockSizeIndex(int i) {
            int n = 0;
            for( ; n<10; n++ ) {
                    if( this.BlockSizes[n]==i )
                        break;
            }
            if( n==10 ) {
                this.BlockSizes[9] = i;
                return 9;
            }
            return n;
        }

        /// <summary>
        /// Turns a boolean into output text according to LogicalMode. Modes 0 and 2 give the same
        /// "True"/"False", because that is what bool.ToString returns.
        /// </summary>
        public string FormatLogical(bool value) {
            switch( LogicalMode )
            {
            case 0:
                return value.ToString();
            case 1:
                return value ? "1" : "0";
            case 2:
                return value ? "True" : "False";
            case 3:
                return value ? "Yes" : "No";
            case 4:
                // A null custom text falls back to "True"/"False". That is the case when mode 4
                // came from LoadSettings, because the custom texts are not saved.
                string resVal = value ? LogicalTrueText : LogicalFalseText;
                return resVal!=null ? resVal : value.ToString();
            }
            return value.ToString();
        }

        // fill charset combobox
        public void FillEncodingList(ComboBox cb) {
            // Each item reads "name (codepage)", in Encoding.GetEncodings order. The index-based
            // helpers below rely on the combo box keeping that same order.
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                cb.Items.Add( ei.Name + " (" + ei.CodePage.ToString() + ")" );
            }
        }

        /// <summary>
        /// Returns null for a code page that is not installed, so callers must check before use.
        /// </summary>
        public EncodingInfo FindEncodingInfo(int charset) {
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                if( ei.CodePage==charset )
                    return ei;
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with EncodingInfo.Name. Returns -1 when nothing
        /// matches, which ParseArguments uses to fall back to a numeric code page.
        /// </summary>
        public int GetCodePageByName(string name) {
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                if( ei.Name==name )
                    return ei.CodePage;
            }
            return -1;
        }

        /// <summary>
        /// Returns the position in Encoding.GetEncodings order, which is also the FillEncodingList
        /// item index, or -1 when no name matches.
        /// </summary>
        public int GetEncodingIndexByName(string name) {
            int i = 0;
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                if( ei.Name==name )
                    return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Like FindEncodingInfo but returns the Encoding itself, or null when the code page is not
        /// listed.
        /// </summary>
        public Encoding GetEncodingByCodePage(int charset) {
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                if( ei.CodePage==charset )
                    return ei.GetEncoding();
            }
            return null;
        }

        /// <summary>
        /// Maps a code page to its combo-box position, or -1. Used to preselect the current
        /// charset.
        /// </summary>
        public int GetEncodingIndexByCodePage(int cp) {
            int i = 0;
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                if( ei.CodePage==cp )
                    return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Reverse of GetEncodingIndexByCodePage. Any index outside the list, such as -1 for no
        /// selection, returns 0, which ParseArguments and callers treat as "no code page".
        /// </summary>
        public int GetCodePageByIndex(int cbIndex) {
            int i = 0;
            foreach( EncodingInfo ei in Encoding.GetEncodings() ) {
                if( cbIndex==i )
                    return ei.CodePage;
                i++;
            }
            return 0;
        }

        /// <summary>
        /// Builds a path under the per-user ApplicationData folder, named after the running
        /// executable. With an empty fileName it creates that folder if needed and returns the
        /// folder itself; otherwise it only combines the path.
        /// </summary>
        public string GetAppDataPath(string fileName) {
            // The extension is stripped twice, so "Tool.vshost.exe" and "Tool.exe" both give
            // "Tool" and share one settings folder.
            string appName = Path.GetFileNameWithoutExtension( Path.GetFileNameWithoutExtension( Process.GetCurrentProcess().MainModule.FileName ) );
            string appDataPath = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                appName
            );
            if( !Directory.Exists(appDataPath) && fileName=="" ) {
                Directory.CreateDirectory(appDataPath);
            }
            if( fileName!="" )
                return Path.Combine( appDataPath, fileName );
            return appDataPath;
        }

        /// <summary>
        /// Applies RemoveCrlfMode to one value. Null is returned unchanged, and mode 0 or any other
        /// value leaves the text as is.
        /// </summary>
        public string ApplyCrlfRule(string srcText) {
            if( srcText==null ) return srcText;
            if( this.RemoveCrlfMode==1 ) {
                // Mode 1 removes every CR and LF separately, so "a\r\nb\rc" becomes "abc".
                srcText = srcText.Replace("\r","").Replace("\n","");
            }
            else if( this.RemoveCrlfMode==2 ) {
                // "\r\n" must be replaced before the single characters, or each pair would produce
                // two replacements. With CustomCrlf " ", "a\r\nb\nc" becomes "a b c".
                srcText = srcText.Replace("\r\n",this.CustomCrlf);
                srcText = srcText.Replace("\r",this.CustomCrlf);
                srcText = srcText.Replace("\n",this.CustomCrlf);
            }
            return srcText;
        }

        /// <summary>
        /// Applies RemoveSpacesMode to one value. Only the space character is trimmed; tabs and
        /// other whitespace stay.
        /// </summary>
        public string TrimSpaces(string srcText) {
            if( srcText==null ) return srcText;
            if( RemoveSpacesMode==2 ) {
                string t1 = srcText.TrimEnd(' ');
                // Mode 2 example: "  ab  " becomes "ab". Mode 0 turns it into "  ab", and mode 1
                // leaves it untouched.
                srcText = t1.TrimStart(' ');
            }
            else if( RemoveSpacesMode==0 ) {
                srcText = srcText.TrimEnd(' ');
            }
            return srcText;
        }

        public void SendUsagePing(string eventName) {
            if( eventName.Length>0 ) return;
            string appName = App.AppCore.AppInfo.GetProductCode();
            string appVer  = App.AppCore.AppInfo.GetVersion();
            string osArch  = "";
            // The pointer size of the running process picks the label: 8 bytes gives "64bit" and 4
            // gives "32bit".
            if( IntPtr.Size==8 ) osArch = "64bit";
            else if( IntPtr.Size==4 ) osArch = "32bit";
            // Navigate returns before the page loads, and the DocumentCompleted handler does
            // nothing, so no result is examined.
            WebBrowser wb = new WebBrowser();
            wb.AllowNavigation = true;
            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnPingCompleted);
            wb.Navigate( App.AppCore.AppInfo.SiteUrl+"ping/"+appName+"/"+eventName+"/"+osArch+"/"+appVer+"/" );
        }

        void OnPingCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
        }

        /// <summary>
        /// Gives the value text that -files= and -tables= accept, so FilesItem and TablesItem
        /// output parses back to the same ConflictAction. Unknown values map to "overwrite".
        /// </summary>
        public string OverwriteModeName(Options.ConflictAction value) {
            Options.ConflictAction type = value;
            switch( type )
            {
            default:
                return "overwrite";
            case Options.ConflictAction.overwriteType:
                return "overwrite";
            case Options.ConflictAction.useType:
                return "use";
            case Options.ConflictAction.skipType:
                return "skip";
            case Options.ConflictAction.uniqueType:
                return "unique";
            case Options.ConflictAction.askType:
                return "ask";
            }
        }

        /// <summary>
        /// A blank item returned by builders for options that do not apply.
        /// </summary>
        public ListViewItem EmptyItem() {
            return new ListViewItem("");
        }

        /// <summary>
        /// The base version returns a new empty list on each call. Subclasses can override it.
        /// </summary>
        public virtual List<string> CreateEmptyNameList() {
            return new List<string>();
        }

        /// <summary>
        /// Writes the code page as a number. On reparse, the name lookup fails and the numeric
        /// fallback in -incharset= restores it.
        /// </summary>
        public virtual ListViewItem CharsetInItem() {
            ListViewItem lvi = new ListViewItem("-incharset="+this.SourceCharset.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem OutputItem() {
            // A null OutputFile gives "-output=", which parses back as an empty string rather than
            // null.
            ListViewItem lvi = new ListViewItem("-output="+this.OutputFile);
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem SeparateItem() {
            // ParseArguments treats only a value ending in "1" as true, so ToBitString must keep
            // producing that form for the round trip to hold.
            ListViewItem lvi = new ListViewItem("-separate="+BoolText.ToBitString(this.SeparateFiles));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem CharsetOutItem() {
            ListViewItem lvi = new ListViewItem("-outcharset="+this.TargetCharset.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem FilesItem() {
            // Uses OverwriteModeName, whose names are exactly those -files= recognises.
            ListViewItem lvi = new ListViewItem("-files="+this.OverwriteModeName(this.OverwriteFile));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem TablesItem() {
            ListViewItem lvi = new ListViewItem("-tables="+this.OverwriteModeName(this.OverwriteTable));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem HeaderItem() {
            ListViewItem lvi = new ListViewItem("-header="+BoolText.ToBitString(this.FileHeader));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem BodyItem() {
            // BodyItem uses -info=, the same argument name ParseArguments maps to FileBody.
            ListViewItem lvi = new ListViewItem("-info="+BoolText.ToBitString(this.FileBody));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem TypesItem() {
            ListViewItem lvi = new ListViewItem("-types="+BoolText.ToBitString(this.TypesInFile));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem RecordsItem() {
            // The delimiter is written verbatim. A value holding spaces becomes part of one
            // argument only if the consumer of this text keeps it together.
            ListViewItem lvi = new ListViewItem("-records="+this.DelimiterRecords);
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem FieldsItem() {
            ListViewItem lvi = new ListViewItem("-fields="+this.DelimiterFields);
            lvi.Checked = true;
            return lvi;
        }

        /// <summary>
        /// Reads TypeOfFile as a dBase variant, giving the names -type= accepts. 0 and any unknown
        /// value give "auto".
        /// </summary>
        public string TypeName() {
            switch( this.TypeOfFile )
            {
            default:
                return "auto";
            case 1:
                return "dbase3";
            case 2:
                return "foxpro";
            case 3:
                return "dbase4";
            case 4:
                return "vfp";
            case 5:
                return "smt";
            case 6:
                return "dbase7";
            }
        }

        /// <summary>
        /// Only the Options.XLSTypes.Xlsx value gives "xlsx". Every other TypeOfFile, including
        /// values set for other formats, gives "xls".
        /// </summary>
        public string ExcelExtension() {
            int type = this.TypeOfFile;
            if( type==Options.XLSTypes.Xlsx ) return "xlsx";
            return "xls";
        }

        /// <summary>
        /// 1 gives "accdb" and anything else "mdb", mirroring -type=accdb and -type=mdb.
        /// </summary>
        public string AccessExtension() {
            int type = this.TypeOfFile;
            if( type==1 ) return "accdb";
            return "mdb";
        }

        /// <summary>
        /// Reads TypeOfFile as a style: 1 "compact+", 2 "pretty", and anything else "compact".
        /// </summary>
        public string StyleName() {
            switch( this.TypeOfFile )
            {
            default:
                return "compact";
            case 1:
                return "compact+";
            case 2:
                return "pretty";
            }
        }

        public string CurrentStyleName() {
            return StyleName();
        }

        /// <summary>
        /// Reads TypeOfFile as an SQL dialect, giving the names -sqltype= accepts. 0 and unknown
        /// values give "asis".
        /// </summary>
        public string SqlTypeName() {
            switch( this.TypeOfFile )
            {
            default:
                return "asis";
            case 1:
                return "sql2000";
            case 2:
                return "mysql";
            case 3:
                return "postgresql";
            case 4:
                return "sqlite";
            case 5:
                return "mssql";
            }
        }

        /// <summary>
        /// The base version returns an empty item. Subclasses can override it.
        /// </summary>
        public virtual ListViewItem EmptyDelimiterItem() {
            return this.EmptyItem();
        }

        public virtual ListViewItem QuotesItem() {
            // Writes only the on/off state. QuotesType is not included, and reparsing "=1" resets
            // QuotesType to 0.
            ListViewItem lvi = new ListViewItem("-quotes="+BoolText.ToBitString(this.TextInQuotes));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem AllInQuotesItem() {
            ListViewItem lvi = new ListViewItem("-allinquotes="+BoolText.ToBitString(this.AllInQuotes));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem BeforeSlashItem() {
            // Written verbatim, so an empty EscapeChar gives "-beforeslash=", which parses back to
            // "".
            ListViewItem lvi = new ListViewItem("-beforeslash="+this.EscapeChar);
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem BeforeQuotesItem() {
            ListViewItem lvi = new ListViewItem("-beforequotes="+this.EscapeQuote);
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem SkipDeletedItem() {
            ListViewItem lvi = new ListViewItem("-skipdel="+BoolText.ToBitString(this.SkipDeleted));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem RemoveCrlfItem() {
            // Mode 2 is shown by CrlfItem instead, so exactly one of the two items carries the
            // line-break setting.
            if( this.RemoveCrlfMode==2 ) return this.EmptyItem();
            ListViewItem lvi = new ListViewItem("-removecrlf="+this.RemoveCrlfMode.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem SpacesItem() {
            // Mode 0 leaves the value empty. ParseArguments' else branch reads "-spaces=" back as
            // 0.
            string str = "";
            if( this.RemoveSpacesMode==2 ) str = "both";
            if( this.RemoveSpacesMode==1 ) str = "keep";
            ListViewItem lvi = new ListViewItem("-spaces="+str);
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem CrlfItem() {
            // Only mode 2 produces an item. The replacement text is written verbatim, and "-crlf="
            // restores both the mode and the text.
            if( this.RemoveCrlfMode!=2 ) return this.EmptyItem();
            ListViewItem lvi = new ListViewItem("-crlf="+this.CustomCrlf);
            lvi.Checked = true;
            return lvi;
        }

        /// <summary>
        /// Maps DateFormat to the pattern text -date= accepts. Unknown values fall into the default
        /// "dd.mm.yyyy".
        /// </summary>
        public string DateFormatName() {
            switch( this.DateFormat )
            {
            default:
                return "dd.mm.yyyy";
            case Options.DateType.MonthDayYearDot:
                return "mm.dd.yyyy";
            case Options.DateType.YearMonthDayDot:
                return "yyyy.mm.dd";
            case Options.DateType.DayMonthYearDash:
                return "dd-mm-yyyy";
            case Options.DateType.MonthDayYearDash:
                return "mm-dd-yyyy";
            case Options.DateType.YearMonthDayDash:
                return "yyyy-mm-dd";
            case Options.DateType.DayMonthYearSlash:
                return "dd/mm/yyyy";
            case Options.DateType.MonthDayYearSlash:
                return "mm/dd/yyyy";
            case Options.DateType.YearMonthDaySlash:
                return "yyyy/mm/dd";
            case Options.DateType.YearMonthDay:
                return "yyyymmdd";
            }
        }

        public virtual ListViewItem DateFormatItem() {
            ListViewItem lvi = new ListViewItem("-date="+this.DateFormatName());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem NullDateItem() {
            ListViewItem lvi = new ListViewItem("-nulldate="+BoolText.ToBitString(this.DateAsNull));
            lvi.Checked = true;
            return lvi;
        }

        /// <summary>
        /// Gives the text -logical= accepts. In mode 4 with null texts, concatenation yields ",",
        /// which parses back as mode 4 with two empty texts.
        /// </summary>
        public string LogicalName() {
            switch( this.LogicalMode )
            {
            default:
                return "asis";
            case 1:
                return "1,0";
            case 2:
                return "True,False";
            case 3:
                return "Yes,No";
            case 4:
                return this.LogicalTrueText + "," + this.LogicalFalseText;
            }
        }

        public virtual ListViewItem LogicalItem() {
            ListViewItem lvi = new ListViewItem("-logical="+this.LogicalName());
            lvi.Checked = true;
            return lvi;
        }
        
        public virtual ListViewItem BlockSizeItem() {
            // BlockSize is normally one of BlockSizes, so -blocksize= accepts the value when it is
            // parsed again.
            ListViewItem lvi = new ListViewItem("-blocksize="+this.BlockSize.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem DriverItem() {
            ListViewItem lvi = new ListViewItem("-driver="+this.DriverName);
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem PasswordItem() {
            // Password is null unless -password= was given, in which case this yields
            // "-password=".
            ListViewItem lvi = new ListViewItem("-password="+this.Password);
            lvi.Checked = true;
            return lvi;
        }

        /// <summary>
        /// The base version returns an empty item even when SingleSheet is set. Subclasses can
        /// override it.
        /// </summary>
        public virtual ListViewItem SheetItem() {
            return this.EmptyItem();
        }

        public virtual ListViewItem RecallItem() {
            ListViewItem lvi = new ListViewItem("-recall="+BoolText.ToBitString(this.RecallDeleted));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem RecordNumbersItem() {
            ListViewItem lvi = new ListViewItem("-recno="+BoolText.ToBitString(this.RecordNumbers));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem DeletionMarkItem() {
            ListViewItem lvi = new ListViewItem("-deletionmark="+BoolText.ToBitString(this.DeletionMark));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem CDataItem() {
            ListViewItem lvi = new ListViewItem("-cdata="+BoolText.ToBitString(this.CData));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem BracketsItem() {
            ListViewItem lvi = new ListViewItem("-brackets="+BoolText.ToBitString(this.Brackets));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem BackticksItem() {
            ListViewItem lvi = new ListViewItem("-backticks="+BoolText.ToBitString(this.Backticks));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem FieldNamesNameItem() {
            // -names= corresponds to FieldNames, unlike -fieldnames=, which FirstLineItem uses for
            // FirstLine.
            ListViewItem lvi = new ListViewItem("-names="+BoolText.ToBitString(this.FieldNames));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem AddGoItem() {
            // AddGo is written as a plain number, matching the int.TryParse in -addgo=.
            ListViewItem lvi = new ListViewItem("-addgo="+this.AddGo.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem DropTableItem() {
            ListViewItem lvi = new ListViewItem("-drop="+BoolText.ToBitString(this.DropTable));
            lvi.Checked = true;
            return lvi;
        }

        /// <summary>
        /// The base version returns an empty item. Subclasses can override it to emit -type= or
        /// -sqltype= using the name helpers above.
        /// </summary>
        public virtual ListViewItem TypeItem() {
            return this.EmptyItem();
        }

        /// <summary>
        /// Default and unknown values read as "double", matching the -quotes= fallback to 0.
        /// </summary>
        public string QuotesTypeName() {
            switch( this.QuotesType )
            {
            default:
                return "double";
            case 1:
                return "single";
            case 2:
                return "app";
            }
        }

        public virtual ListViewItem EmptyQuotesTypeItem() {
            return this.EmptyItem();
        }

        public virtual ListViewItem FirstLineItem() {
            // FirstLine is written under -fieldnames=, the argument ParseArguments maps back to
            // it.
            ListViewItem lvi = new ListViewItem("-fieldnames="+BoolText.ToBitString(this.FirstLine));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem AllCharacterItem() {
            ListViewItem lvi = new ListViewItem("-allchar="+BoolText.ToBitString(this.AllCharacter));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem UpperNamesItem() {
            ListViewItem lvi = new ListViewItem("-uppercase="+BoolText.ToBitString(this.UpperNames));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem MemoCharacterItem() {
            ListViewItem lvi = new ListViewItem("-memochar="+BoolText.ToBitString(this.MemoCharacter));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem PrecisionItem() {
            // Reverses the +1 offset from -precision=: the default 5 writes "-precision=4", which
            // parses back to 5, and 0 writes "auto".
            ListViewItem lvi = new ListViewItem("-precision="+(this.Precision>0 ? (this.Precision-1).ToString() : "auto"));
            lvi.Checked = true;
            return lvi;
        }
        
        public virtual ListViewItem SpacingItem() {
            ListViewItem lvi = new ListViewItem("-spacing="+this.Spacing.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem SkipZeroesItem() {
            ListViewItem lvi = new ListViewItem("-skipzero="+BoolText.ToBitString(this.SkipZeroes));
            lvi.Checked = true;
            return lvi;
        }
        
        public virtual ListViewItem ColumnWidthsItem() {
            // Nothing is emitted when no widths exist. Otherwise the parts are re-joined with ";"
            // for -colwidth= to split again.
            if( this.ColumnWidths==null || this.ColumnWidths.Length==0 ) return this.EmptyItem();
            ListViewItem lvi = new ListViewItem("-colwidth="+String.Join(";",this.ColumnWidths.ToArray()));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem ColumnTypesItem() {
            // Same rule as ColumnWidthsItem, for -coltypes=.
            if( this.ColumnTypes==null || this.ColumnTypes.Length==0 ) return this.EmptyItem();
            ListViewItem lvi = new ListViewItem("-coltypes="+String.Join(";",this.ColumnTypes.ToArray()));
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem MaxFileSizeItem() {
            // Integer division, so 2500 writes "-maxfilesize=2", which parses back as 2000.
            ListViewItem lvi = new ListViewItem("-maxfilesize="+(this.MaxFileSize/1000).ToString());
            lvi.Checked = true;
            return lvi;
        }
        
        public virtual ListViewItem StartRowItem() {
            // StartRow is written as stored. Parsing clamps negatives, so a negative value set
            // directly does not survive the round trip.
            ListViewItem lvi = new ListViewItem("-startrow="+this.StartRow.ToString());
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem BatchItem() {
            // Emits -batch whatever the Batch field holds. SilentItem below does the same for
            // -silent.
            ListViewItem lvi = new ListViewItem("-batch");
            lvi.Checked = true;
            return lvi;
        }

        public virtual ListViewItem SilentItem() {
            ListViewItem lvi = new ListViewItem("-silent");
            lvi.Checked = true;
            return lvi;
        }
        
        public virtual ListViewItem LogFileItem() {
            // With no log file the item starts with ";", and ParseArguments skips it as a comment
            // line. Otherwise the path is appended verbatim.
            ListViewItem lvi = new ListViewItem( this.LogFile==null ? ";-log=" : "-log="+this.LogFile );
            lvi.Checked = true;
            return lvi;
        }
    }
}
