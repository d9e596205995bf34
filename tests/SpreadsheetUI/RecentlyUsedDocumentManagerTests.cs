using System;
using System.IO;
using System.Linq;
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
		public void RecentDocumentsListAPathOnceAndAtMostTwenty()
		{
			// Under Mono the application data folder is XDG_CONFIG_HOME: the manager's file is kept in a folder of the test's own.
			string kept = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			try
			{
				Assert.StartsWith(folder, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
				foreach (string name in new[] { "a.xls", "b.xls", "a.xls" })
					RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(name);
				Assert.Equal(new[] { "a.xls", "b.xls" }, RecentlyUsedDocumentManager.Retrieved.Documents.Select(d => d.FullName).OrderBy(n => n));

				for (int i = 0; i < 20; i++)
					RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(i + ".xls");
				Assert.Equal(Enumerable.Range(0, 20).Select(i => i + ".xls").OrderBy(n => n), RecentlyUsedDocumentManager.Retrieved.Documents.Select(d => d.FullName).OrderBy(n => n));
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", kept);
				Directory.Delete(folder, true);
			}
		}
	}
}
