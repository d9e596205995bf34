/*
 * Checks the protection view models and the XML round trip of the preferences. A sheet protected
 * with a password keeps only a hash, and unprotecting needs the same password, case included. A
 * workbook protected without a password has no hash. Preferences read back with ReadXml replace
 * the document list rather than adding to it, and a document with a different root element is
 * refused.
 */
using System.IO;
using System.Xml;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class ProtectionAndPreferencesTests
	{
		[Fact]
		public void SheetPasswordIsKeptAsItsHashAndCheckedOnUnprotect()
		{
			Worksheet sheet = NewSheet();
			var protect = new WorksheetProtectionViewModel(sheet) { Password = "password" };
			protect.Protection.FormatCells = true;
			protect.Protect();
			// The sheet's protection holds the hash computed from the password.
			Assert.Equal("83AF", sheet.Protection.PasswordHash);
			Assert.True(sheet.Protection.FormatCells);

			// A password that differs only in case fails the check, and so does no password at
			// all.
			Assert.False(new WorksheetProtectionViewModel(sheet) { Password = "Password" }.CanUnprotect);
			Assert.False(new WorksheetProtectionViewModel(sheet).CanUnprotect);
			var unprotect = new WorksheetProtectionViewModel(sheet) { Password = "password" };
			Assert.True(unprotect.CanUnprotect);
			unprotect.Unprotect();
			// Unprotecting removes the protection object entirely.
			Assert.Null(sheet.Protection);

			// Without a password the workbook is protected with no hash.
			Workbook workbook = sheet.Workbook;
			new WorkbookProtectionViewModel(workbook).Protect();
			Assert.True(workbook.AreSheetsProtected);
			Assert.Null(workbook.Protection.PasswordHash);
		}

		[Fact]
		public void PreferencesReadBackWhatTheyWrite()
		{
			// Every value checked is set before writing, so the result does not depend on what the
			// retrieved preferences already held.
			Preferences written = Preferences.Retrieved;
			written.TabsVisible = true;
			written.OpenPreviousDocuments = false;
			written.DocumentNames.Clear();
			written.DocumentNames.AddRange(new[] { "a.xlsx", "b.xls" });
			var text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
				written.WriteXml(writer);

			Preferences read = Preferences.Retrieved;
			// The stale name added before reading must be gone afterwards, which shows that
			// ReadXml replaces the list.
			read.DocumentNames.Add("stale.xlsx");
			read.ReadXml(XmlReader.Create(new StringReader(text.ToString())));
			Assert.True(read.TabsVisible);
			Assert.False(read.OpenPreviousDocuments);
			Assert.Equal(new[] { "a.xlsx", "b.xls" }, read.DocumentNames);

			// A file of another root element is refused.
			Assert.Throws<XmlException>(() => read.ReadXml(XmlReader.Create(new StringReader("<Other/>"))));
		}
	}
}
