using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Formats.Biff;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using AlroRia.Spreadsheet.Functions;
using Xunit;

namespace AlroRia.Tests
{
	/// <summary>
	/// BIFF8 records written and read in memory. A whole .xls cannot be: the compound file
	/// around the workbook stream needs ole32, and under Mono the record factory cannot be
	/// compiled (some record classes hold WPF colours), so records are read by their own class.
	/// </summary>
	public class BiffTests
	{
		static BiffTests()
		{
			// A failed check of the BIFF code throws instead of ending the run.
			Contract.ContractFailed += (sender, e) => e.SetUnwind();
		}

		private static Workbook NewWorkbook()
		{
			return new SpreadsheetDocument(SpreadsheetContext.Default).Workbook;
		}

		private static byte[] Write(Workbook workbook, System.Action<BiffWriterWorkbookContext, List<BiffRecord>> makeRecords, List<BiffRecord> records)
		{
			var stream = new MemoryStream();
			var writer = new BinaryWriter(stream);
			var context = new BiffWriterWorkbookContext(workbook, writer);
			makeRecords(context, records);
			foreach (BiffRecord record in records)
				record.Write(context);
			writer.Flush();
			return stream.ToArray();
		}

		/// <summary>
		/// Reads the records again, each by the class it was written from, chained as the reader
		/// chains them.
		/// </summary>
		private static List<BiffRecord> Read(byte[] bytes, IEnumerable<BiffRecord> written)
		{
			var reader = new BinaryReader(new MemoryStream(bytes));
			var context = new BiffReaderContext(reader);
			var read = new List<BiffRecord>();
			foreach (BiffRecord record in written)
			{
				reader.ReadUInt16();
				var copy = (BiffRecord)Activator.CreateInstance(record.GetType(), true);
				copy.Read(context);
				if (read.Count > 0)
					read[read.Count - 1].Next = copy;
				read.Add(copy);
			}
			foreach (BiffRecord record in read)
				record.ReadWithContinue();
			return read;
		}

		/// <summary>
		/// Applies the records of one worksheet as BiffFormat does: workbook records, then
		/// worksheet records, then the passes queued by them.
		/// </summary>
		private static void Apply(IEnumerable<BiffRecord> records, Worksheet worksheet)
		{
			var workbookContext = new BiffReaderWorkbookContext(worksheet.Workbook);
			var worksheetContext = new BiffReaderWorksheetContext(workbookContext, worksheet);
			foreach (BiffRecord record in records)
			{
				if (record is IWorkbookPass2Record)
					((IWorkbookPass2Record)record).Apply(workbookContext);
				if (record is IWorksheetLevelRecord)
					((IWorksheetLevelRecord)record).Apply(worksheetContext);
				worksheetContext.PreviousRecord = record;
			}
			foreach (ActionType type in Enum.GetValues(typeof(ActionType)))
				foreach (System.Action<object> action in workbookContext.GetActions(type))
					action(null);
			foreach (Cell cell in workbookContext.ToRecalculate)
				cell.ChainRecalc();
		}

		[Fact]
		public void CellsAndFormulasRoundTrip()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			var other = (Worksheet)workbook.Sheets[1];
			sheet[0, 0].Value = 2.5;
			sheet[1, 0].Value = 123456789.123;
			sheet[2, 0].Value = "grüße";
			sheet[3, 0].Value = "日本語";
			sheet[4, 0].Value = true;
			other[0, 0].Value = 40;
			var rate = new DefinedName("Rate") { Expression = new AlroRia.Spreadsheet.Parsing.GenericParser().Parse("Sheet1!$A$1", sheet) };
			workbook.DefinedNames.Add(rate);
			string[] formulas = { "=SUM(A1:A2)*2+IF(A5,1,0)", "=Sheet2!A1+$A$1", "=-A1%", "=(A1+1)^2", "=A3&\"!\"", "=MAX(A1,A2,7)", "=ABS(-3)", "=1/0", "=SUM(Sheet2!A1:B3)", "=Rate*2" };
			for (int i = 0; i < formulas.Length; i++)
				sheet[i, 1].Formula = formulas[i];

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) =>
			{
				var strings = new[] { "grüße", "日本語", "!" };
				foreach (string s in strings)
					context.StringTable.Add((XLUnicodeRichExtendedString)s, context.StringTable.Count);
				records.Add(new SupBookRecord { IsSelfReferencing = true });
				records.Add(new ExternSheetRecord(context, null));
				records.Add(new LblRecord(context, rate));
				records.Add(new SstRecord(strings.Length, strings.Select(s => (XLUnicodeRichExtendedString)s)));
				foreach (Cell cell in sheet.GetCells().Where(c => !c.IsEmpty).ToList())
				{
					records.Add(CellRecord.Create(cell, context));
					if (cell.Expression != null && cell.Value is string)
						records.Add(new StringRecord((string)cell.Value));
				}
			}, written);

			Workbook read = NewWorkbook();
			var readSheet = (Worksheet)read.Sheets[0];
			Apply(Read(bytes, written), readSheet);

			Assert.Contains(written, r => r is RkRecord);
			Assert.Contains(written, r => r is NumberRecord);
			Assert.Equal(2.5, readSheet[0, 0].Value);
			Assert.Equal(123456789.123, readSheet[1, 0].Value);
			Assert.Equal("grüße", readSheet[2, 0].Value);
			Assert.Equal("日本語", readSheet[3, 0].Value);
			Assert.Equal(true, readSheet[4, 0].Value);
			Assert.Equal("Rate", read.DefinedNames.Single().Name);
			((Worksheet)read.Sheets[1])[0, 0].Value = 40;
			for (int i = 0; i < formulas.Length; i++)
			{
				Assert.Equal(formulas[i], readSheet[i, 1].Formula);
				Assert.Equal(sheet[i, 1].Value, readSheet[i, 1].Value);
			}
			((Worksheet)read.Sheets[1])[0, 0].Value = 50;
			Assert.Equal(52.5, readSheet[1, 1].Value);
		}

		[Fact]
		public void ErrorValueRoundTrip()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			sheet[0, 0].Value = Errors.NaError;

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) => records.Add(CellRecord.Create(sheet[0, 0], context)), written);
			var readSheet = (Worksheet)NewWorkbook().Sheets[0];
			Apply(Read(bytes, written), readSheet);

			Assert.Same(Errors.NaError, readSheet[0, 0].Value);
		}

		/// <summary>
		/// The SupBook records of the add-ins come before the workbook's own, as the workbook
		/// globals are written: a reference to another sheet still names that sheet.
		/// </summary>
		[Fact]
		public void AddInFunctionBesideOtherSheetReferenceRoundTrip()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			((Worksheet)workbook.Sheets[1])[0, 0].Value = 40;
			sheet[0, 0].Formula = "=Sheet2!A1+EFFECT(0.1,4)";
			var effect = (AddInFunction)workbook.Document.Context.GetFunction("EFFECT", false);

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) =>
			{
				records.Add(new SupBookRecord(effect.AddIn));
				records.Add(new ExternNameRecord(effect, 0));
				records.Add(new SupBookRecord { IsSelfReferencing = true });
				records.Add(new ExternSheetRecord(context, null));
				records.Add(CellRecord.Create(sheet[0, 0], context));
			}, written);
			Workbook read = NewWorkbook();
			((Worksheet)read.Sheets[1])[0, 0].Value = 40;
			var readSheet = (Worksheet)read.Sheets[0];
			Apply(Read(bytes, written), readSheet);

			Assert.Equal("=Sheet2!A1+EFFECT(0.1,4)", readSheet[0, 0].Formula);
			Assert.Equal(sheet[0, 0].Value, readSheet[0, 0].Value);
		}

		[Fact]
		public void SheetProtectionRoundTrip()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			sheet.EnsureProtection().Sheet = true;

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) =>
			{
				context.SheetToBoundSheet[sheet] = BoundSheetRecord.FromWorksheet(sheet);
				records.Add(Flatten(new WorksheetSequencer(context, sheet).GetWorksheetRecords()).OfType<ProtectRecord>().First());
			}, written);
			var readSheet = (Worksheet)NewWorkbook().Sheets[0];
			Apply(Read(bytes, written), readSheet);

			Assert.True(readSheet.Protection.Sheet);
		}

		private static IEnumerable<BiffRecord> Flatten(IEnumerable<object> items)
		{
			return items.SelectMany(item => item is BiffRecord ? new[] { (BiffRecord)item } : Flatten((IEnumerable<object>)item));
		}

		/// <summary>
		/// A shared string cut at the end of a record goes on in a continue record after a flags
		/// byte of its own, which may switch to two-byte characters.
		/// </summary>
		[Fact]
		public void SharedStringsSpanContinueRecords()
		{
			// 8 count bytes, 3 string header bytes and 8213 characters fill the largest record;
			// the last character and a string "Ω" follow in a continue record.
			var stream = new MemoryStream();
			var writer = new BinaryWriter(stream);
			writer.Write((ushort)0x00FC);
			writer.Write((ushort)8224);
			writer.Write(2);
			writer.Write(2);
			writer.Write((ushort)8214);
			writer.Write((byte)0);
			writer.Write(new string('a', 8213).ToCharArray().Select(c => (byte)c).ToArray());
			writer.Write((ushort)0x003C);
			writer.Write((ushort)8);
			writer.Write((byte)1);
			writer.Write((ushort)'b');
			writer.Write((ushort)1);
			writer.Write((byte)1);
			writer.Write((ushort)'Ω');
			writer.Flush();

			var records = Read(stream.ToArray(), new BiffRecord[] { new SstRecord(), new ContinueRecord() });
			Workbook workbook = NewWorkbook();
			((IWorkbookPass2Record)records[0]).Apply(new BiffReaderWorkbookContext(workbook));
			Assert.Equal(new object[] { new string('a', 8213) + "b", "Ω" }, workbook.SharedStrings.GetUniqueItems());
		}

		[Fact]
		public void BrokenFormulasAreRefused()
		{
			Assert.Throws<NotImplementedException>(() => FormulaTokenFactory.GetToken((FormulaTokenId)0x30));

			// An AreaN token is an offset from the cell of the formula: a defined name has none.
			Workbook workbook = NewWorkbook();
			var formula = new NameParsedFormula();
			byte[] tokens = { 0x2D, 1, 0, 2, 0, 0, 0xC0, 1, 0xC0 };
			formula.ReadFormula(new FormulaReadContext(new BinaryReader(new MemoryStream(tokens)), FormulaReadContextType.Default), (ushort)tokens.Length);
			Assert.Throws<InvalidFormulaException>(() => formula.GetExpression(new BiffReaderWorkbookContext(workbook)));

			// A function that neither BIFF8 numbers nor an add-in names cannot be saved.
			var sheet = (Worksheet)workbook.Sheets[0];
			sheet[0, 0].Formula = "=NOSUCH(1)";
			var context = new BiffWriterWorkbookContext(workbook, new BinaryWriter(new MemoryStream()));
			Assert.Throws<NotSupportedException>(() => CellRecord.Create(sheet[0, 0], context));
		}

		/// <summary>
		/// An RK number with the integer flag holds a signed 30-bit integer, as Excel writes -5.
		/// </summary>
		[Fact]
		public void NegativeRkIntegerIsRead()
		{
			var stream = new MemoryStream();
			var writer = new BinaryWriter(stream);
			writer.Write((ushort)0x027E);
			writer.Write((ushort)10);
			writer.Write((ushort)0);
			writer.Write((ushort)0);
			writer.Write((ushort)0x0F);
			writer.Write(unchecked((uint)(-5 << 2) | 2u));
			writer.Flush();

			var readSheet = (Worksheet)NewWorkbook().Sheets[0];
			Apply(Read(stream.ToArray(), new BiffRecord[] { new RkRecord() }), readSheet);
			Assert.Equal(-5.0, readSheet[0, 0].Value);
		}

		[Fact]
		public void DataValidationRoundTrip()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			var validation = new DataValidation
			{
				Range = sheet[0, 0].ToRange(),
				Type = DataValidationType.Whole,
				Operator = DataValidationOperator.GreaterThan,
				ErrorStyle = DataValidationErrorStyle.Warning,
				ImeMode = DataValidationImeMode.Off,
				ShowInputMessage = true,
				ShowErrorMessage = true,
				Prompt = "Größe in €",
				PromptTitle = "Maß",
				Error = "Ω > 0",
				ErrorTitle = "Fehler",
			};
			validation.Formula1Text = "0";

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) => records.Add(new DvRecord(validation, context)), written);
			var readSheet = (Worksheet)NewWorkbook().Sheets[0];
			Apply(Read(bytes, written), readSheet);

			DataValidation read = readSheet.DataValidations.Single();
			Assert.Equal("Größe in €", read.Prompt);
			Assert.Equal("Maß", read.PromptTitle);
			Assert.Equal("Ω > 0", read.Error);
			Assert.Equal("Fehler", read.ErrorTitle);
			Assert.Equal(DataValidationErrorStyle.Warning, read.ErrorStyle);
			Assert.Equal(DataValidationImeMode.Off, read.ImeMode);
		}

		/// <summary>
		/// A CFEx record that extends a CF12 rule has no body after its id, and is not paired with
		/// the CF rules of its CondFmt.
		/// </summary>
		[Fact]
		public void CFExOfCF12RuleIsSkipped()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			var formatting = new ConditionalFormatting { Range = sheet[0, 0].ToRange() };
			var rule = new ExpressionFormattingRule
			{
				DifferentialStyleRecord = new DifferentialStyleRecord(),
				FormulaObject1 = new CellExpressionFormula(new AlroRia.Spreadsheet.Parsing.GenericParser().Parse("A1>0", sheet), sheet[0, 0]),
			};
			formatting.Rules.Add(rule);

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) =>
			{
				records.Add(new CondFmtRecord(formatting, 1));
				records.Add(new CFRecord(rule, context, sheet[0, 0]));
			}, written);
			var stream = new MemoryStream();
			var writer = new BinaryWriter(stream);
			writer.Write(bytes);
			writer.Write((ushort)0x087B);
			writer.Write((ushort)18);
			writer.Write((ushort)0x087B);
			writer.Write((ushort)1);
			writer.Write(new byte[8]);
			writer.Write(1u);
			writer.Write((ushort)1);
			writer.Flush();
			written.Add(new CFExRecord());

			var readSheet = (Worksheet)NewWorkbook().Sheets[0];
			Apply(Read(stream.ToArray(), written), readSheet);

			Assert.IsType<ExpressionFormattingRule>(readSheet.ConditionalFormatting.Single().Rules.Single());
		}

		/// <summary>
		/// An icon set's formula threshold is written as its formula and reads back as its text; a
		/// number threshold still reads back as its number.
		/// </summary>
		[Fact]
		public void CF12FormulaThresholdRoundTrip()
		{
			Workbook workbook = NewWorkbook();
			var sheet = (Worksheet)workbook.Sheets[0];
			var formatting = new ConditionalFormatting { Range = sheet[0, 0].ToRange() };
			var rule = new IconSetFormattingRule { IconSet = new IconSet() };
			rule.IconSet.Objects.Add(new ConditionalFormatValueObject(ConditionalFormatValueObjectType.Number, "5"));
			rule.IconSet.Objects.Add(new ConditionalFormatValueObject(ConditionalFormatValueObjectType.Formula, "A1*2"));
			formatting.Rules.Add(rule);

			var written = new List<BiffRecord>();
			byte[] bytes = Write(workbook, (context, records) =>
			{
				records.Add(new CondFmt12Record(formatting, 1));
				records.Add(new CF12Record(rule, context, sheet[0, 0]));
			}, written);
			var readSheet = (Worksheet)NewWorkbook().Sheets[0];
			Apply(Read(bytes, written), readSheet);

			var read = ((IconSetFormattingRule)readSheet.ConditionalFormatting.Single().Rules.Single()).IconSet.Objects;
			Assert.Equal("5", read[0].Value);
			// The formula is read for no sheet of its own, so its reference names the sheet.
			Assert.Equal("Sheet1!A1*2", read[1].Value);
		}

		/// <summary>
		/// A values filter is followed by one continuation record per value, as its count says.
		/// </summary>
		[Fact]
		public void ValuesFilterRoundTrip()
		{
			var sheet = (Worksheet)NewWorkbook().Sheets[0];
			sheet.AutoFilter = new AutoFilter(CellsRange.Create(sheet, new RangeAddress(new CellAddress(0, 2), new CellAddress(3, 3))));
			var filter = new ValuesFilter();
			filter.Filters.Add("a");
			filter.Filters.Add("Größe");
			sheet.AutoFilter.Columns[1].Filter = filter;

			var written = new List<BiffRecord>();
			byte[] bytes = Write(sheet.Workbook, (context, records) => records.AddRange(AutoFilterInfoRecord.GetAutoFilterRecords(sheet.AutoFilter)), written);
			var values = Read(bytes, written).OfType<ContinueFrt12Record>().Select(c => c.GetItem(r =>
			{
				var doper = new AFDOper();
				doper.Read(r);
				var value = new XLUnicodeStringNoCch();
				value.Read(r, ((AFDOper.AFDOperStr)doper.vtValue).cch);
				return (string)value;
			}));
			Assert.Equal(new[] { "a", "Größe" }, values);
		}

		[Fact]
		public void Md4DigestOfBlips()
		{
			Assert.Equal("31D6CFE0D16AE931B73C59D7E0C089C0", MD4Digest.Compute(new byte[0]).ToString());
			Assert.Equal("A448017AAF21D8525FC10AE87AA6729D", MD4Digest.Compute(System.Text.Encoding.ASCII.GetBytes("abc")).ToString());
		}
	}
}
