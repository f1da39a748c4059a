namespace App {
    public static class AppCore {
        public static Converter.Config.ConversionSettings AppSettings;
        public static Conversion.FileConverter AppInfo;

        /// <summary>
        /// Runs before the first read of AppSettings or AppInfo, so both are already created when
        /// read.
        /// </summary>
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
            // The flag is set before the constructors run, so their nested call returns at once
            // instead of recursing.
            initialized = true;
            App.AppCore.AppSettings = new CsvToXls.CsvToXlsSettings();
            App.AppCore.AppInfo = new CsvToXls.CsvToXlsWorker();
        }
    }
}
namespace BoolTextExtensions {
    public static class BoolText {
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
