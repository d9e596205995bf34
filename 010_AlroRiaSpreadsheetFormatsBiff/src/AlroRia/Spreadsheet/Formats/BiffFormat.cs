namespace AlroRia.Spreadsheet.Formats
{
	using AlroRia.Core;
	using AlroRia.Spreadsheet.Collections;
	using AlroRia.Spreadsheet.Formats.Biff;
	using AlroRia.Spreadsheet.Formats.Biff.Records;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.Contracts;
	using System.IO;
	using System.Runtime.InteropServices;

	public sealed class BiffFormat
		: SpreadsheetFormat
	{
#if DEBUG
		private static Dictionary<BiffRecordType, bool> dictionary = new Dictionary<BiffRecordType, bool>();
#endif
		public static void ShowUnhandledTypes()
		{
		}

		public override SpreadsheetDocument Open(Stream stream)
		{
			string temp = Path.GetTempFileName();

			// Dump the stream to the disk.
			byte[] buffer;
			using (var file = File.Open(temp, FileMode.Open))
			{
				buffer = new byte[stream.Length];
				stream.Read(buffer, 0, buffer.Length);
				file.Write(buffer, 0, buffer.Length);
			}

			// Create the document
			var document = this.Open(temp);

			// Delete my file
			File.Delete(temp);

			// Return the document
			return document;
		}
		public override void Save(SpreadsheetDocument document, Stream stream)
		{
			string temp = Path.GetTempFileName();

			this.Save(document, temp);

			using (var file = File.Open(temp, FileMode.Open))
			{
				Byte[] buffer = new byte[file.Length];
				file.Read(buffer, 0, buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}

			File.Delete(temp);
		}

		public override String ClipboardName
		{
			get { return "BIFF8"; }
		}
		public override IEnumerable<String> Extensions
		{
			get { yield return "xls"; }
		}

		public override void Save(SpreadsheetDocument document, String fileName)
		{
			using (var storage = Storage.Create(fileName))
			{
				var sequencer = new WorkbookSequencer();

				using (Stream s = storage.CreateStream("Workbook", FileAccess.ReadWrite))
				{
					var ms = new MemoryStream();
					using (var writer = new BinaryWriter(ms))
					{
						var context = new BiffWriterWorkbookContext(document.Workbook, writer);

						var seq = new WorkbookSequencer();
						var current = seq.GetWorkbookRecords(context);
						foreach (var record in current)
						{
							Contract.Assert(!(record is IgnoredBiffRecord));

							record.Write(context);
						}

						writer.Flush();

						ms.Position = 0;

						var buffer = new byte[ms.Length];
						ms.Read(buffer, 0, buffer.Length);
						s.Write(buffer, 0, buffer.Length);
					}
				}
			}
		}
		public override SpreadsheetDocument Open(String fileName)
		{
			using (var storage = Storage.Open(fileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				long length = s.Length;
				byte[] bytes = new byte[length];

				s.Read(bytes, 0, (int)length);

				var ms = new MemoryStream(bytes);

				var reader = new BiffRecordReader(new BiffReaderContext(new BinaryReader(ms)));

				var document = new SpreadsheetDocument(SpreadsheetContext.Default);
				document.Workbook.Sheets.Clear();

				using (document.Workbook.CreateUndoManagerDisabler()) // We don't want to record stuff while loading
				using (document.Workbook.CreateLoadingCalculationDisabler())
				{
					Contract.Assert(document.Workbook.IsValid);

					readDocument(document.Workbook, reader);
				}

				document.FileName = fileName;
				document.SetFormat(this);

				return document;
			}
		}
		static void readDocument(Workbook workbook, BiffRecordReader reader)
		{
			var context = new BiffReaderWorkbookContext(workbook);

			// Read pass1 records.
			foreach (var r in reader.GetRecords())
			{
				if (r is IWorkbookPass1Record)
					((IWorkbookPass1Record)r).Apply(context);
			}

			// Read workbook.
			var record = reader.ReadRecord();
			Sheet current = null;
			int worksheets = 0;
			while (record != null)
			{
				if (record is BofRecord)
				{
					BofRecord b = (BofRecord)record;
					switch (b.GroupType)
					{
						case BofRecord.BofRecordType.Workbook:
							break;
						case BofRecord.BofRecordType.VBModule:
							{
								BoundSheetRecord sheet = context.BoundSheets[workbook.Sheets.Count];
								context.WorksheetIndex++;
								var vbmodule = workbook.AddVbModule();
								current = vbmodule;
								sheet.ApplyToSheet(vbmodule, context);
								readOtherSheet(vbmodule, reader, context);
								break;
							}
						case BofRecord.BofRecordType.Worksheet:
							{
								BoundSheetRecord sheet = context.BoundSheets[workbook.Sheets.Count];
								var worksheet = workbook.AddWorksheet();
								current = worksheet;
								sheet.ApplyToSheet(worksheet, context);
								context.WorksheetIndex++;
								readWorksheet(worksheet, reader, context);
								break;
							}
						case BofRecord.BofRecordType.Excel4Macro:
							{
								BoundSheetRecord sheet = context.BoundSheets[workbook.Sheets.Count];
								context.WorksheetIndex++;
								var macro = workbook.AddVbModule();
								current = macro;
								sheet.ApplyToSheet(macro, context);
								readOtherSheet(macro, reader, context);
								break;
							}
						case BofRecord.BofRecordType.Chart:
							{
								BoundSheetRecord sheet = context.BoundSheets[workbook.Sheets.Count];
								var chart = workbook.AddChartsheet();
								current = chart;
								sheet.ApplyToSheet(chart, context);
								context.WorksheetIndex++;
								readOtherSheet(chart, reader, context);
								break;
							}
						case BofRecord.BofRecordType.Workspace:
							throw new NotSupportedException();
						default:
							throw new NotSupportedException();
					}
				}

				if (record is IWorkbookPass2Record)
					((IWorkbookPass2Record)record).Apply(context);

				if (record is IWorksheetLevelRecord)
					if (current is Worksheet)
						((IWorksheetLevelRecord)record).Apply(new BiffReaderWorksheetContext(context, (Worksheet)current));


				record = reader.ReadRecord();
			}
			// Everything is read.

			using (var disabler = new WorkbookCalculationDisabler(workbook))
			{
				foreach (ActionType actionType in new[]{ 
					default(ActionType),
					ActionType.DefinedName,
					ActionType.ResolveExternalName,
					ActionType.ResolveName,
					ActionType.SharedFormula,
					ActionType.Formulas,
					ActionType.View,
					ActionType.ConditionalFormatting
				})
				{
					if (actionType == ActionType.DefinedName)
						workbook.RecalcOnNewName = false;

					foreach (Action<object> action in context.GetActions(actionType))
						action(null);

					if (actionType == ActionType.DefinedName)
						workbook.RecalcOnNewName = true;
				}
			}

			foreach (Cell cell in context.ToRecalculate)
				cell.ChainRecalc();
		}

		/// <summary>
		/// Reads a chart or macro sheet.
		/// </summary>
		static void readOtherSheet<T>(T worksheet, BiffRecordReader reader, BiffReaderWorkbookContext context)
			where T : Sheet
		{
			var record = reader.ReadRecord();

			while (record != null)
			{
				if (record is EofRecord)
					return;

				record = reader.ReadRecord();
			}
		}

		static void readWorksheet(Worksheet worksheet, BiffRecordReader reader, BiffReaderWorkbookContext ctx)
		{
			using (var context = new BiffReaderWorksheetContext(ctx, worksheet)
				{
					PreviousRecord = reader.ReadRecord()
				})
			using (worksheet.CreateWorksheetPanesDisabler())
			using (worksheet.CreateWorksheetCellPropertyEventDisabler())
			using (worksheet.CreateWorksheetCellAddedEventDisabler())
			{
				while (context.PreviousRecord != null)
				{
					if (context.PreviousRecord is EofRecord)
						return;

					BiffRecord record = reader.ReadRecord();
					if (record != null)
					{
						if (record is IWorksheetLevelRecord)
						{
							((IWorksheetLevelRecord)record).Apply(context);
						}

						if (record is BofRecord)
						{
							var bofRecord = (BofRecord)record;
							if (bofRecord.GroupType == BofRecord.BofRecordType.Chart)
							{
								readOtherSheet<Chartsheet>(null, reader, ctx);
							}
						}
					}
					
					context.PreviousRecord = record;
				}
			}
		}

		public void OutputBytes(String sourceFileName, String destinationFileName)
		{
#if DEBUG
			FormulaTokenFactory.TestTokens();
#endif
			using (var storage = Storage.Open(sourceFileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				long length = s.Length;
				byte[] bytes = new byte[length];

				s.Read(bytes, 0, (int)length);

				using (var writer = new StreamWriter(destinationFileName))
				{
					var counter = 0;
					foreach (var b in bytes)
					{
						writer.Write((int)b);
						writer.Write(", ");
						if (counter % 10 == 0)
						{
							writer.WriteLine("");
							writer.Write(counter.ToString() + " :: ");
						}
						counter++;
					}
				}
			}
		}

		public void FilterXlsToXls(String sourceFileName, String destinationFileName)
		{
			using (var storageOut = Storage.Create(destinationFileName))
			using (var storage = Storage.Open(sourceFileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				long length = s.Length;
				byte[] bytes = new byte[length];

				s.Read(bytes, 0, (int)length);

				var ms = new MemoryStream(bytes);
				var reader = new BiffRecordReader(new BiffReaderContext(new BinaryReader(ms)));

				using (var output = storageOut.CreateStream("Workbook", FileAccess.ReadWrite))
				{
					var outMs = new MemoryStream();
					byte[] outArr;
					using (var writer = new BinaryWriter(outMs))
					{
						var context = new BiffWriterWorkbookContext(null, writer);
						foreach (BiffRecord record in reader.GetRecords())
						{
							if (GetRecordImportance(record) == RecordImportance.Unnecessary)
								continue;

							if (record is ObjRecord)
							{
								context.AddObjRecord((ObjRecord)record);
							}

							record.Write(context);
						}
						outMs.Flush();

						outArr = new byte[outMs.Length];
						outMs.Position = 0;
						outMs.Read(outArr, 0, outArr.Length);
					}

					output.Write(outArr, 0, outArr.Length);
				}
			}
		}

		RecordImportance GetRecordImportance(BiffRecord record)
		{
			return RecordImportance.Necessary;
		}

		enum RecordImportance
		{
			Unknown,
			Necessary,
			Unnecessary,
		}

		public void OutputRecords(String sourceFileName, String destinationFileName, Boolean withRecordId)
		{
			using (var writer = new StreamWriter(destinationFileName))
			{
				try
				{
					using (var storage = Storage.Open(sourceFileName))
					{
						Stream s = null;
						try
						{
							s = storage.OpenStream("Workbook", FileAccess.Read);
						}
						catch (COMException ex)
						{
							if (s != null)
								s.Dispose();

							throw new ApplicationException("Unable to find workbook stream", ex);
						}

						long length = s.Length;
						byte[] bytes = new byte[length];

						s.Read(bytes, 0, (int)length);

						var ms = new MemoryStream(bytes);
						var reader = new BiffRecordReader(new BiffReaderContext(new BinaryReader(ms)));

						Int32 count = 0;
						BiffRecord last = new BofRecord(BofRecord.BofRecordType.Chart);
						foreach (var record in reader.getAllRecords())
						{
							if (GetRecordImportance(record) == RecordImportance.Unnecessary)
								continue;

							try
							{
								if (record.GetType() != last.GetType())
									count = 0;

								if (withRecordId)
									writer.Write(String.Format("{0:D6}", count) + " :: ");
								writer.WriteLine(record.ToString());
								count++;
								last = record;
							}
							catch (Exception ex)
							{
								writer.WriteLine(ex);
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					writer.WriteLine(ex.ToString());
				}
			}
		}

		public void TransformXlsToXls(String sourceFileName, String destinationFileName)
		{
			using (var storageOut = Storage.Create(destinationFileName))
			using (var storage = Storage.Open(sourceFileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				long length = s.Length;
				byte[] bytes = new byte[length];

				s.Read(bytes, 0, (int)length);

				var ms = new MemoryStream(bytes);
				var reader = new BiffRecordReader(new BiffReaderContext(new BinaryReader(ms)));

				using (var output = storageOut.CreateStream("Workbook", FileAccess.ReadWrite))
				{
					var outMs = new MemoryStream();
					byte[] outArr;
					using (var writer = new BinaryWriter(outMs))
					{
						var context = new BiffWriterWorkbookContext(null, writer);
						var whole = new List<BiffRecord>(reader.GetRecords());
						foreach (BiffRecord record in whole)
						{
							if (record is XfcrcRecord)
							{
								var crc = (XfcrcRecord)record;
								crc.SetCrc(whole.OfType<XFRecord>());
							}

							record.Write(context);
						}
						outMs.Flush();

						outArr = new byte[outMs.Length];
						outMs.Position = 0;
						outMs.Read(outArr, 0, outArr.Length);
					}

					output.Write(outArr, 0, outArr.Length);
				}
			}
		}

		public void CopyXlsToXls(String sourceFileName, String destinationFileName)
		{
			using (var storageOut = Storage.Create(destinationFileName))
			using (var storage = Storage.Open(sourceFileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				long length = s.Length;
				byte[] bytes = new byte[length];

				s.Read(bytes, 0, (int)length);

				var ms = new MemoryStream(bytes);

				using (var output = storageOut.CreateStream("Workbook", FileAccess.ReadWrite))
				{
					var ms2 = new MemoryStream();
					output.Write(bytes, 0, bytes.Length);
				}
			}
		}

		public void OutputRawRecords(String fileName)
		{
			using (var storage = Storage.Open(fileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				using (var writer = new StreamWriter(fileName + ".binrecords"))
				{
					long length = s.Length;
					byte[] bytes = new byte[length];

					s.Read(bytes, 0, (int)length);

					var ms = new MemoryStream(bytes);
					var binaryReader = new BinaryReader(ms);
					var reader = new BiffRecordReader(new BiffReaderContext(binaryReader));

					long beginPos = 0;
					foreach (var record in reader.GetRecords())
					{
						writer.WriteLine(record.GetType().Name);
						long endPos = beginPos + record.Length + 4;
						for (long i = beginPos; i < endPos; i++)
							writer.Write(bytes[i].ToString() + ",");
						beginPos = endPos;
					}
				}
			}
		}
		public IEnumerable<BiffRecord> GetRecords(String fileName)
		{
			using (var storage = Storage.Open(fileName))
			{
				Stream s = null;
				try
				{
					s = storage.OpenStream("Workbook", FileAccess.Read);
				}
				catch (COMException ex)
				{
					if (s != null)
						s.Dispose();

					throw new ApplicationException("Unable to find workbook stream", ex);
				}

				long length = s.Length;
				byte[] bytes = new byte[length];

				s.Read(bytes, 0, (int)length);

				var ms = new MemoryStream(bytes);

				var reader = new BiffRecordReader(new BiffReaderContext(new BinaryReader(ms)));
				return reader.GetRecords();
			}
		}
	}
}
