// Stand-in for the Windows Script Host's shell object (IWshRuntimeLibrary), which can't be had here:
// CreateShortcut returns a WshShortcut whose Save() writes a Windows shell link (.lnk) file
// holding its target, icon, working folder and arguments.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary {
    public class WshShell {
        public object CreateShortcut(string path) {
            return new WshShortcut(path);
        }
    }

    public class WshShortcut {
        private readonly string path;
        public string TargetPath = "";
        public string IconLocation = "";
        public string WorkingDirectory = "";
        public string Arguments = "";

        public WshShortcut(string path) {
            this.path = path;
        }

        private static void WriteCountedString(BinaryWriter writer, string text) {
            writer.Write((ushort)text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
        }

        public void Save() {
            // "path,index" as the shell takes it
            string iconPath = IconLocation;
            int iconIndex = 0;
            int comma = IconLocation.LastIndexOf(',');
            if (comma >= 0 && int.TryParse(IconLocation.Substring(comma + 1), out iconIndex))
                iconPath = IconLocation.Substring(0, comma);
            byte[] basePath = Encoding.Default.GetBytes(TargetPath + "\0");
            const int volumeIdSize = 17;
            const int linkInfoHeaderSize = 0x1C;
            int linkInfoSize = linkInfoHeaderSize + volumeIdSize + basePath.Length + 1;
            using (var writer = new BinaryWriter(File.Create(path))) {
                // ShellLinkHeader
                writer.Write(0x4C);
                writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                writer.Write(0x02 | 0x10 | 0x20 | 0x40 | 0x80); // HasLinkInfo, HasWorkingDir, HasArguments, HasIconLocation, IsUnicode
                writer.Write(0x20); // FILE_ATTRIBUTE_ARCHIVE
                writer.Write(new byte[24]); // creation, access and write times
                writer.Write(0); // file size
                writer.Write(iconIndex);
                writer.Write(1); // SW_SHOWNORMAL
                writer.Write(new byte[10]); // hot key and reserved fields
                // LinkInfo with a VolumeID and the local base path
                writer.Write(linkInfoSize);
                writer.Write(linkInfoHeaderSize);
                writer.Write(1); // VolumeIDAndLocalBasePath
                writer.Write(linkInfoHeaderSize);
                writer.Write(linkInfoHeaderSize + volumeIdSize);
                writer.Write(0);
                writer.Write(linkInfoSize - 1);
                writer.Write(volumeIdSize);
                writer.Write(3); // DRIVE_FIXED
                writer.Write(0); // serial number
                writer.Write(0x10); // label offset
                writer.Write((byte)0);
                writer.Write(basePath);
                writer.Write((byte)0); // common path suffix
                // StringData
                WriteCountedString(writer, WorkingDirectory);
                WriteCountedString(writer, Arguments);
                WriteCountedString(writer, iconPath);
                writer.Write(0); // terminal block
            }
        }
    }
}
