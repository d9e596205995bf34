using System;
using System.IO;
using System.Linq;
using AlroRia.Spreadsheet.UI;
using Xunit;

namespace AlroRia.Tests
{
	public class RecentlyUsedDocumentManagerTests
	{
		[Fact]
		public void RecentDocumentsListAPathOnceNewestFirstAndAtMostTwenty()
		{
			// The manager's own file; whatever the user had there is put back afterwards.
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "mru.xml");
			byte[] kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.Delete(file);
			try
			{
				foreach (string name in new[] { "a.xls", "b.xls", "a.xls" })
					RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(name);
				Assert.Equal(new[] { "a.xls", "b.xls" }, RecentlyUsedDocumentManager.Retrieved.Documents.Select(d => d.FullName));

				for (int i = 0; i < 20; i++)
					RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(i + ".xls");
				Assert.Equal(Enumerable.Range(0, 20).Reverse().Select(i => i + ".xls"), RecentlyUsedDocumentManager.Retrieved.Documents.Select(d => d.FullName));
			}
			finally
			{
				if (kept == null)
					File.Delete(file);
				else
					File.WriteAllBytes(file, kept);
			}
		}
	}
}
