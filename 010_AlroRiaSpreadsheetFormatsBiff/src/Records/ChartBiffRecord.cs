/*
 * Declares the chart record classes, each derived from UnhandledRecord through the empty
 * ChartBiffRecord base. Most of them only report their record type and take their content handling
 * from the base. The bar and line records unpack a flag word into booleans and pack it again on
 * write. The units record reads and discards its content, and the axes-used record keeps a count
 * of axis groups.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Adds nothing to UnhandledRecord; the protected constructor limits creation to derived
	/// classes.
	/// </summary>
	internal abstract class ChartBiffRecord : UnhandledRecord
	{
		protected ChartBiffRecord()
		{
		}
	}

	/// <summary>
	/// The class name and the record type differ here; this class answers to Chart3DBarShape, so
	/// look it up by record type.
	/// </summary>
	internal class Chart3DDataFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Chart3DBarShape;
			}
		}

		public Chart3DDataFormatRecord()
		{
		}
	}

	internal class ChartAreaRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Area;
			}
		}
		
		public ChartAreaRecord()
		{
		}
	}

	internal class ChartAreaFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.AreaFormat;
			}
		}
		
		public ChartAreaFormatRecord()
		{
		}
	}

	internal class ChartAttachedLabelRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.AttachedLabel;
			}
		}
		
		public ChartAttachedLabelRecord()
		{
		}
	}

	internal class AxisParentRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.AxisParent;
			}
		}
		
		public AxisParentRecord()
		{
		}
	}

	internal class ChartAxisRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Axis;
			}
		}
		
		public ChartAxisRecord()
		{
		}
	}

	internal class ChartAxisLineRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.AxisLine;
			}
		}
		
		public ChartAxisLineRecord()
		{
		}
	}

	/// <summary>
	/// Keeps overlap, gap and four flags as fields, so the values read are the values written back.
	/// </summary>
	internal class ChartBarRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Bar;
			}
		}
		
		/// <summary>
		/// Packs the four flags into bits 0 to 3; for example, stacked with shadow gives 0x2 | 0x8
		/// = 0x0A.
		/// </summary>
		private ushort Num
		{
			get
			{
				ushort num = 0;

				if (fTranspose) num |= 0x1;
				if (fStacked) num |= 0x2;
				if (f100) num |= 0x4;
				if (fHasShadow) num |= 0x8;

				return num;
			}
		}

		/// <summary>
		/// Content is three 16-bit words: overlap (signed), gap, then the flag word, in the same
		/// order on read and write.
		/// </summary>
		private short pcOverlap;
		private ushort pcGap;
		private bool fTranspose;
		private bool fStacked;
		private bool f100;
		private bool fHasShadow;

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(pcOverlap);
			context.Write(pcGap);
			context.Write(Num);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			pcOverlap = context.ReadInt16();
			pcGap = context.ReadUInt16();

			ushort num = context.ReadUInt16();
			fTranspose = (num & 0x1) == 0x1;
			fStacked = (num & 0x2) == 0x2;
			f100 = (num & 0x4) == 0x4;
			fHasShadow = (num & 0x8) == 0x8;

			// This holds only when no bits above the four known ones are set, because Num rebuilds
			// the word from the flags alone.
			System.Diagnostics.Contracts.Contract.Assert(Num == num);
		}
	}

	internal class ChartBeginRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Begin;
			}
		}
		
		public ChartBeginRecord()
		{
		}
	}


	internal class ChartChartRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Chart;
			}
		}
		
		public ChartChartRecord()
		{
		}
	}

	internal class ChartChart3DRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Chart3d;
			}
		}
		
		public ChartChart3DRecord()
		{
		}
	}

	internal class ChartDataFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.DataFormat;
			}
		}
		
		public ChartDataFormatRecord()
		{
		}
	}

	internal class ChartDefaultTextRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.DefaultText;
			}
		}
		
		public ChartDefaultTextRecord()
		{
		}
	}

	internal class ChartDropBarRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.DropBar;
			}
		}
		
		public ChartDropBarRecord()
		{
		}
	}
	internal class ChartEndRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.End;
			}
		}
		
		public ChartEndRecord()
		{
		}
	}

	internal class GelFrameRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.GelFrame;
			}
		}
		
		public GelFrameRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the FontX record type, not to a type named after fonts.
	/// </summary>
	internal class ChartFontRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.FontX;
			}
		}
		
		public ChartFontRecord()
		{
		}
	}

	internal class ChartFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.ChartFormat;
			}
		}
		
		public ChartFormatRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the AlRuns record type.
	/// </summary>
	internal class ChartFormatRunsRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.AlRuns;
			}
		}
		
		public ChartFormatRunsRecord()
		{
		}
	}

	internal class ChartFrameRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Frame;
			}
		}
		
		public ChartFrameRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the Pos record type.
	/// </summary>
	internal class ChartFramePosRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Pos;
			}
		}
		
		public ChartFramePosRecord()
		{
		}
	}
	internal class ChartLegendRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Legend;
			}
		}
		
		public ChartLegendRecord()
		{
		}
	}
	/// <summary>
	/// Same scheme as ChartBarRecord but without the transpose flag, so each flag sits one bit
	/// lower: stacked is bit 0, f100 bit 1 and shadow bit 2, so stacked with shadow gives 0x1 | 0x4
	/// = 0x5.
	/// </summary>
	internal class ChartLineRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Line;
			}
		}

		private bool fStacked;
		private bool f100;
		private bool fHasShadow;

		/// <summary>
		/// The whole content is this single 16-bit flag word.
		/// </summary>
		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(Num);
		}

		protected ushort Num
		{
			get
			{
				ushort num = 0;
				if (fStacked) num |= 0x1;
				if (f100) num |= 0x2;
				if (fHasShadow) num |= 0x4;
				return num;
			}
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			ushort num =  context.ReadUInt16();
			fStacked = (num & 0x1) == 0x1;
			f100 = (num & 0x2) == 0x2;
			fHasShadow = (num & 0x4) == 0x4;
			// As in ChartBarRecord, this fails when the word read has bits above bit 2 set, since
			// those bits are not kept.
			System.Diagnostics.Contracts.Contract.Assert(Num == num);
		}
	}

	internal class ChartMarkerFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.MarkerFormat;
			}
		}
		
		public ChartMarkerFormatRecord()
		{
		}
	}

	internal class ChartObjectLinkRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.ObjectLink;
			}
		}
		
		public ChartObjectLinkRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the PicF record type.
	/// </summary>
	internal class ChartPicFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.PicF;
			}
		}
		
		public ChartPicFormatRecord()
		{
		}
	}

	internal class ChartPieRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Pie;
			}
		}
		
		public ChartPieRecord()
		{
		}
	}

	internal class ChartPieFormatRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.PieFormat;
			}
		}
		
		public ChartPieFormatRecord()
		{
		}
	}

	internal class ChartPlotGrowthRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.PlotGrowth;
			}
		}
		
		public ChartPlotGrowthRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the ShapePropsStream record type.
	/// </summary>
	internal class ChartPropertiesRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.ShapePropsStream;
			}
		}
		
		public ChartPropertiesRecord()
		{
		}
	}

	internal class ChartRadarAreaRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.RadarArea;
			}
		}
		
		public ChartRadarAreaRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the Radar record type; RadarArea belongs to ChartRadarAreaRecord.
	/// </summary>
	internal class ChartRadarLineRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Radar;
			}
		}
		
		public ChartRadarLineRecord()
		{
		}
	}

	internal class ChartScatterRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Scatter;
			}
		}
		
		public ChartScatterRecord()
		{
		}
	}

	/// <summary>
	/// Answers to the SerAuxErrBar record type.
	/// </summary>
	internal class ChartSeriesErrorBarRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.SerAuxErrBar;
			}
		}
		
		public ChartSeriesErrorBarRecord()
		{
		}
	}

	internal class ChartTextRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Text;
			}
		}
		
		public ChartTextRecord()
		{
		}
	}

	internal class ChartTickRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Tick;
			}
		}
		
		public ChartTickRecord()
		{
		}
	}

	internal class ChartUnitsRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.Units;
			}
		}

		/// <summary>
		/// Reads the 2-byte content and keeps none of it; this class has no WriteContent override,
		/// so writing falls back to UnhandledRecord.
		/// </summary>
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			context.ReadBytes(2); //  Unused.
		}
	}
	
	internal class ChartUsedAxesSetsRecord : ChartBiffRecord
	{
		public enum AxisGroupsPresent : ushort
		{
			Primary = 1,
			PrimaryAndSecondary = 2
		}

		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.AxesUsed;
			}
		}

		/// <summary>
		/// Cast from the stored word without a check, so a value other than 1 or 2 is kept as it is
		/// and written back unchanged.
		/// </summary>
		private AxisGroupsPresent cAxes;

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write((ushort)cAxes);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			cAxes = (AxisGroupsPresent)context.ReadUInt16();
		}
	}

	internal class ChartValueRangeRecord : ChartBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.ValueRange;
			}
		}
		
		public ChartValueRangeRecord()
		{
		}
	}
}
