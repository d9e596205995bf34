/*
 * Saves a chosen culture name to language.xml in the user's application data folder and later
 * applies it to the calling thread. StoreLanguage sets the name on a fresh instance and writes it
 * through WriteXml as a CultureName attribute on one Language element. ForceLanguage reads it back
 * through ReadXml and sets both the formatting culture and the UI culture.
 */
using System;
using System.Text;
using System.Globalization;
using System.Windows;
using System.Xml;
using System.Threading;
using System.IO;

namespace AlroRia.Spreadsheet.UI
{
    public class ForcedCulture
    {
        private string CultureName;

        public static void StoreLanguage(string cultureName) {
            // Any exception, such as an unwritable folder, is swallowed and the call simply
            // returns.
            try {
                ForcedCulture culture = new ForcedCulture();
                using(XmlWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.Default)) {
                    culture.CultureName = cultureName;
                    culture.WriteXml(writer);
                }
            } catch {}
            
        }

        public static void ForceLanguage() {
            try {
                // With no file saved yet, the thread keeps its current culture.
                if (!File.Exists(FileName)) return;
                ForcedCulture culture = new ForcedCulture();
                using (XmlReader reader = new XmlTextReader(FileName) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }) {
                    culture.ReadXml(reader);
                    // A file without the attribute leaves the culture unchanged; a name
                    // CultureInfo rejects throws and is swallowed below.
                    if (culture.CultureName != null) {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture.CultureName);
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture.CultureName);
                    }
                }
            } catch { }
        }

        private static string FileName {
            get {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "language.xml");
            }
        }

        public void ReadXml(XmlReader reader) {
            // WriteXml writes no XML declaration, so the first node read is the Language element
            // itself.
            reader.Read();
            this.CultureName = reader["CultureName"];
        }

        public void WriteXml(XmlWriter writer) {
            writer.WriteStartElement("Language", "foo");
            if (CultureName != null) {
                writer.WriteStartAttribute("CultureName");
                writer.WriteString(this.CultureName);
                writer.WriteEndAttribute();
            }
            writer.WriteEndElement();
        }
    }
}
