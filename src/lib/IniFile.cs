/*
 * Reads and writes string values in one section of one INI file through the kernel32 profile
 * functions. The path and section are fixed at construction and passed to every call, except
 * DeleteSection, which takes its own section name.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace IniFiles {
    class IniFile {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileSection(string lpAppName, StringBuilder lpszReturnBuffer, int nSize, string lpFileName);
        
        private string path;
        private string section;

        public IniFile(string filePath ,string sectionName) {
            Bootstrap.Initializer.EnsureInitialized();

            path = filePath;
            section = sectionName;
        }

        public string ReadValue(string key) {
            StringBuilder sb = new StringBuilder(255);
            // The buffer holds 255 characters including the terminator, so a longer value comes
            // back cut short. A missing key yields the empty default.
            GetPrivateProfileString(section, key, "", sb, 255, path); 

            return sb.ToString();
        }

        public void WriteValue(string key, string value) {
            WritePrivateProfileString(section, key, value, path);
        }

        public bool HasValue(string key) {
            // A key that is present with an empty value is reported the same as a missing key.
            if (ReadValue(key).Length > 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool HasEntries() {
            // This only checks whether any text came back. The 16-character buffer is enough for
            // that but would cut off the section's actual entries.
            StringBuilder sb = new StringBuilder(16);
            GetPrivateProfileSection(section, sb, 16, path);

            string str = sb.ToString();

            if (str.Length > 0) {
                return true;
            } else {
                return false;
            }
        }

        public void DeleteSection(string sectionName) {
            // A null key removes the whole named section with all its keys.
            WritePrivateProfileString(sectionName, null, null, path);
        }
    }
}
