/*
 * Describes one DBF column by name, type code, length and decimal count, and turns a source name
 * into a column name that fits the target format's name-length limit.
 */
using System;
using System.Linq;

namespace Dbf {
    public class DbfField {
        public string Name;
        public char TypeCode;
        public int Length;
        public int Decimals;
        public string Signature;
        public string Title;
        public bool IsEnabled;

        public DbfField(string name, char typeCode, int length, int decimals) {
            Bootstrap.Initializer.EnsureInitialized();

            Name = name;
            TypeCode = typeCode;
            Length = length;
            Decimals = decimals;
            // Signature joins the four values as type(length.decimals), so 'N', 10, 2 gives
            // "N(10.2)".
            Signature = string.Concat(TypeCode, "(", Length.ToString(), ".", Decimals.ToString(), ")");
        }

        public string FormatFieldName(string name, int i) {
            var fieldName = "";
            var text = name;

            if (text != null && App.AppCore.AppSettings.UpperNames) {
                text = text.ToUpper();
            }

            // A name is kept only when its first character is a letter, so null, empty or
            // digit-led names fall through to the generated name.
            if (text != null && Char.IsLetter(text.FirstOrDefault())) {
                fieldName = text.Replace(" ", "_");
            }

            if (fieldName == "") {
                // The generated name pads the column index to four digits, so i = 7 gives
                // FLD_0007.
                fieldName = string.Format("FLD_{0:0000}", i);
            }

            int length = fieldName.Length;
            int maxLength = 10;

            // Names are cut to 10 characters, or to 31 when TypeOfFile is 6.
            if (App.AppCore.AppSettings.TypeOfFile == 6) {
                maxLength = 31;
            }

            fieldName = fieldName.Substring(0, Math.Min(length, maxLength));

            return fieldName;
        }
    }
}
