/*
 * Keeps a list of recently opened file paths and saves it as XML in the user's application-data
 * folder. Retrieved builds a fresh instance from that file and falls back to an empty list when
 * the file is absent or unreadable. AddRecentlyUsedDocument updates or appends an entry and then
 * rewrites the whole file. ReadXml puts loaded entries newest first, and addDocument trims the
 * collection to twenty after every insertion.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using AlroRia.Media;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.UI.Internals;
using System.IO;
using System.Collections.ObjectModel;
using System.Xml;
using AlroRia.Core.Serialization;
using AlroRia.UI;
using System.Xml.Serialization;

namespace AlroRia.Spreadsheet.UI
{
	public class RecentlyUsedDocumentManager : IXmlSerializable
	{		
		/// <summary>
		/// Exposed directly as an observable collection, so UI bindings see additions, removals and
		/// trims as they happen.
		/// </summary>
		readonly ObservableCollection<RecentlyUsedDocument> _documents = new ObservableCollection<RecentlyUsedDocument>();

		public ObservableCollection<RecentlyUsedDocument> Documents
		{
			get { return _documents; }
		}

		private RecentlyUsedDocumentManager() { }

		/// <summary>
		/// Each read opens the file and builds a new instance, so callers should keep the result
		/// rather than read the property again. Any open or parse failure is swallowed and yields
		/// an empty list.
		/// </summary>
		public static RecentlyUsedDocumentManager Retrieved
		{
			get
			{
				if (!File.Exists(FileName))
					return new RecentlyUsedDocumentManager();

				try
				{
					using (Stream stream = File.Open(FileName, FileMode.Open))
					{
						var result = new RecentlyUsedDocumentManager();
						using (XmlReader reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
						{
							IXmlSerializable serializable = result;
							serializable.ReadXml(reader);
						}
						return result;
					}
				}
				catch
				{
					return new RecentlyUsedDocumentManager();
				}
			}
		}

		public void AddRecentlyUsedDocument(string fileName)
		{
			foreach (var doc in Documents)
			{
				// Matching is exact, case-sensitive string equality. A hit only refreshes the date
				// and leaves the entry where it is in the collection.
				if (doc.FullName == fileName)
				{
					doc.Date = DateTime.Now;
					this.store();
					return;
				}
			}
			addDocument(new RecentlyUsedDocument(fileName));				
			this.store();
		}

		private void store()
		{
			// FileMode.Create truncates an existing file, so the full list is rewritten on every
			// store.
			using (Stream stream = File.Open(FileName, FileMode.Create))
			{
				using (XmlWriter writer = new XmlTextWriter(stream, System.Text.Encoding.Default))
				{
					WriteXml(writer);
				}
			}
		}

		private static string FileName
		{
			get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"mru.xml"); }
		}

		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			throw new NotSupportedException();
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			var context = new ReadContext(reader, null); 
			using (var recentlyUsedManagerContext = context.Read("mru"))
			{
				var documents = new List<RecentlyUsedDocument>();
				while (recentlyUsedManagerContext.ReaderLocalName == "document")
					documents.Add(recentlyUsedManagerContext.ReadElement<RecentlyUsedDocument>());

				// Negating the comparison sorts in descending order, so a document with a later
				// date comes before one with an earlier date.
				documents.Sort((doc1, doc2) => -DateTime.Compare(doc1.Date, doc2.Date));
				Documents.Clear();
				foreach (var recentlyUsedDocument in documents)
				{
					addDocument(recentlyUsedDocument);
				}
			}
		}

		private void addDocument(RecentlyUsedDocument doc)
		{
			Documents.Add(doc);

			//// maximum of 20 documents may be kept in the mru.
			int maxDocuments = 20;
			// With 21 entries the loop removes one and leaves 20. The entry removed is the first
			// after sorting by RecentlyUsedDocument's own ordering.
			while (Documents.Count > maxDocuments)
			{	
				List<RecentlyUsedDocument> sorted = new List<RecentlyUsedDocument>(Documents);
				sorted.Sort();
				Documents.Remove(sorted[0]);
			}
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			using (var context = new WriteContext("mru", null, null, writer, null))
			{
				foreach (RecentlyUsedDocument document in Documents)
				{
					context.WriteElement(document);
				}
			}
		}
	}
}
