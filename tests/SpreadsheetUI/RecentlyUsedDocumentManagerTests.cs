using System;
using System.IO;
using System.Linq;
using System.Threading;
using AlroRia.Spreadsheet.UI;
using Xunit;

namespace AlroRia.Tests
{
	// The test changes the process's environment, so it runs apart from the others.
	[CollectionDefinition("Environment", DisableParallelization = true)]
	[Collection("Environment")]
	public class RecentlyUsedDocumentManagerTests
	{
		[Fact]
		public void RecentDocumentsListAPathOnceNewestFirstAndAtMostTwenty()
		{
			// The manager's file lies in the application data folder, one of the test's own where
			// XDG_CONFIG_HOME places it; elsewhere whatever the user had there is put back afterwards.
			string keptFolder = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "mru.xml");
			byte[] kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
			File.Delete(file);
			try
			{
				// Each entry is dated when added: a pause keeps the dates apart on a coarse clock.
				Action<string> add = name => { Thread.Sleep(20); RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(name); };
				foreach (string name in new[] { "a.xls", "b.xls", "c.xls", "b.xls" })
					add(name);
				Assert.Equal(new[] { "b.xls", "c.xls", "a.xls" }, RecentlyUsedDocumentManager.Retrieved.Documents.Select(d => d.FullName));

				for (int i = 0; i < 20; i++)
					add(i + ".xls");
				Assert.Equal(Enumerable.Range(0, 20).Reverse().Select(i => i + ".xls"), RecentlyUsedDocumentManager.Retrieved.Documents.Select(d => d.FullName));
			}
			finally
			{
				if (kept == null)
					File.Delete(file);
				else
					File.WriteAllBytes(file, kept);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", keptFolder);
				Directory.Delete(folder, true);
			}
		}
	}
}
