/*
 * Stores the user's UI preferences and the file paths of open documents in an XML file in the
 * per-user application data folder. Retrieved builds an instance by reading that file, or returns
 * defaults if the file is missing or unreadable. Save refills the document list from the given
 * documents and overwrites the file through WriteXml. ReadXml expects elements in the exact order
 * WriteXml produces them.
 */
namespace AlroRia.Spreadsheet.UI
{
    using AlroRia.Core.Notification;
    using AlroRia.Core.Serialization;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public class Preferences : ViewModelBase, IXmlSerializable
    {
        public List<string> DocumentNames = new List<string>();

        private bool tabsVisible;
        private bool openPreviousDocuments;
        private bool documentsSelectorVisible;

        /// <summary>
        /// Private, so instances come only from Retrieved or from code inside this class.
        /// </summary>
        private Preferences()
        {
        }

        /// <summary>
        /// Each access reads the file again and returns a new instance, so changes made to an
        /// earlier instance are not seen until Save is called.
        /// </summary>
        static public Preferences Retrieved
        {
            get
            {
                if (!File.Exists(FileName))
                    return new Preferences();

                try
                {
                    using (Stream stream = System.IO.File.Open(FileName, FileMode.Open))
                    using (XmlReader reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                    {
                        Preferences preferences = new Preferences();
                        preferences.ReadXml(reader);
                        return preferences;
                    }
                }
                catch
                {
                    return new Preferences();
                }
            }
        }

        public void Save(IEnumerable<SpreadsheetDocument> documents)
        {
            // The list is rebuilt rather than appended to, so it ends up holding only the
            // documents passed in.
            DocumentNames.Clear();

            foreach (var i in documents)
            {
                // Documents that were never saved have no path, so they cannot be reopened and are
                // left out.
                if (i.FileName == null)
                    continue;

                DocumentNames.Add(i.FileName);
            }

            // FileMode.Create replaces any existing file, so the previous preferences are lost if
            // writing fails partway.
            using (Stream stream = System.IO.File.Open(FileName, FileMode.Create))
            using (XmlWriter writer = new XmlTextWriter(stream, System.Text.Encoding.Default))
                WriteXml(writer);
        }

        static string FileName
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "preferences.xml");
            }
        }

        public bool TabsVisible
        {
            get
            {
                return this.tabsVisible;
            }
            set
            {
                this.tabsVisible = value;
                this.notifyPropertyChanged("TabsVisible");
            }
        }

        public bool OpenPreviousDocuments
        {
            get
            {
                return this.openPreviousDocuments;
            }
            set
            {
                this.openPreviousDocuments = value;
                this.notifyPropertyChanged("OpenPreviousDocuments");
            }
        }

        public bool DocumentsSelectorVisible
        {
            get
            {
                return this.documentsSelectorVisible;
            }
            set
            {
                this.documentsSelectorVisible = value;
                this.notifyPropertyChanged("DocumentsSelectorVisible");
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            using (ReadContext context = new ReadContext(reader))
            using (ReadContext preferences = context.Read("Preferences"))
            {
                this.TabsVisible = preferences.GetBoolean("TabsVisible");
                this.DocumentsSelectorVisible = preferences.GetBoolean("DocumentsSelectorVisible");
                this.OpenPreviousDocuments = preferences.GetBoolean("OpenPreviousDocuments");

                this.DocumentNames.Clear();
                // Reads consecutive Document elements until a different element appears. For
                // example, two saved paths give two entries, and zero Document elements leave the
                // list empty.
                while (preferences.ReaderLocalName == "Document")
                {
                    using (ReadContext document = preferences.Read("Document"))
                    {
                        this.DocumentNames.Add(document.GetString("FileName"));
                    }
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            using (WriteContext context = new WriteContext("Preferences", null, null, writer))
            {
                context.SetBoolean("TabsVisible", this.TabsVisible);
                context.SetBoolean("DocumentsSelectorVisible", this.DocumentsSelectorVisible);
                context.SetBoolean("OpenPreviousDocuments", this.OpenPreviousDocuments);

                // Writes one Document element for each path, after the three flags, which is the
                // order ReadXml reads them back.
                foreach (var i in DocumentNames)
                using (WriteContext document = context.Write("Document"))
                {
                    document.SetString("FileName", i);                    
                }
            }
        }
    }
}
