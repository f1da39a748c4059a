namespace bc {
    public static class AppCore {
        public static Converter.Config.ConversionSettings AppSettings;
        public static Conversion.FileConverter AppInfo;

        static AppCore() {
            Bootstrap.Initializer.EnsureInitialized();
        }
    }
}
namespace Bootstrap {
    public static class Initializer {
        private static bool initialized = false;

        // creates the program's settings and converter once; their constructors call it again
        public static void EnsureInitialized() {
            if (initialized) {
                return;
            }
            initialized = true;
            bc.AppCore.AppSettings = new CsvToXls.CsvToXlsSettings();
            bc.AppCore.AppInfo = new CsvToXls.CsvToXlsWorker();
        }
    }
}
namespace au {
    public enum ProgressKind {
        Message = 0,
        SourceOpened = 1,
        Opening = 1,
        Notice = 2,
        SourceClosed = 3,
        TableStarted = 4,
        TableFinished = 5,
        OpenFailed = 5,
        TableSkipped = 6,
        SaveFailed = 6,
        ProgressReset = 7,
        Started = 7,
        ProgressStep = 8,
        Step = 8,
        RecordCount = 9,
        OutputFile = 10,
        Finished = 10,
        Error = 11,
        SheetProgressReset = 12,
        SheetProgressStep = 13,
        FieldInfo = 14,
        Skipped = 14,
        Info = 15,
        SheetError = 16,
        AskTableConflict = 17,
        AskOverwrite = 17,
        AskFileConflict = 18,
    }
}
namespace BoolTextExtensions {
    public static class BoolTextExtensions2 {
        public static string ToBitString(bool value) {
            return value ? "1" : "0";
        }
    }
}
namespace az {
    // the product's holder of the spreadsheet library's licence name and key: none is shipped
    public static class EncodingHelper {
        public static string Credit = "";
        public static string ConfigToken = "";
    }
}
