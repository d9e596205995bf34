/*
 * Translates sheet protection settings between the worksheet model and the FeatHdr record. The
 * protection constructor turns each SheetProtection switch into an EnhancedProtection bit.
 * ReadContent parses the record into the same bit set, and Apply later copies those bits back onto
 * the worksheet's protection object. WriteContent emits a future-record header, the feature type
 * and a constant 1 byte, then either a 0xffffffff marker followed by the 32-bit flags, or a 0 that
 * means no data. A record made with the parameterless constructor carries the objects, scenarios
 * and both cell-selection bits.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System;
    using AlroRia.Spreadsheet.Extensibility;

    /// <summary>
    /// Sheet only
    /// </summary>
    internal class FeatHdrRecord : WorksheetLevelRecord
    {
        /// <summary>
        /// Preset with this record's type and the fFrtRef flag; ReadContent overwrites it from the
        /// stream.
        /// </summary>
        private FrtHeader _frtHeader = FrtHeader.Create((ushort)BiffRecordType.FeatHdr, FrtFlags.fFrtRef);

        /// <summary>
        /// Nullable because a read record may carry no protection data. When it is null, Apply does
        /// nothing and WriteContent writes 0.
        /// </summary>
        private EnhancedProtection? _protectionData = EnhancedProtection.iprotObjects | EnhancedProtection.iprotScenarios | EnhancedProtection.iprotSelLockedCells | EnhancedProtection.iprotSelUnlockedCells;
        private SharedFeatureType isf = SharedFeatureType.ISFPROTECTION;

        public FeatHdrRecord()
        {
        }

        /// <summary>
        /// Generate record from data
        /// </summary>
        public FeatHdrRecord(Spreadsheet.SheetProtection protection)
        {
            // Starts with no bits and adds one for each true switch, so a protection with only
            // Sort set gives just iprotSort.
            EnhancedProtection value = 0;
            if (protection.Objects)
                value |= EnhancedProtection.iprotObjects;
            if (protection.Scenarios)
                value |= EnhancedProtection.iprotScenarios;

            if (protection.FormatCells)
                value |= EnhancedProtection.iprotFormatCells;
            if (protection.FormatColumns)
                value |= EnhancedProtection.iprotFormatColumns;
            if (protection.FormatRows)
                value |= EnhancedProtection.iprotFormatRows;

            if (protection.InsertColumns)
                value |= EnhancedProtection.iprotInsertColumns;
            if (protection.InsertRows)
                value |= EnhancedProtection.iprotInsertRows;
            if (protection.InsertHyperlinks)
                value |= EnhancedProtection.iprotInsertHyperlinks;

            if (protection.DeleteColumns)
                value |= EnhancedProtection.iprotDeleteColumns;
            if (protection.DeleteRows)
                value |= EnhancedProtection.iprotDeleteRows;

            if (protection.SelectLockedCells)
                value |= EnhancedProtection.iprotSelLockedCells;

            if (protection.Sort)
                value |= EnhancedProtection.iprotSort;
            if (protection.AutoFilter)
                value |= EnhancedProtection.iprotAutoFilter;

            if (protection.PivotTables)
                value |= EnhancedProtection.iprotPivotTables;

            if (protection.SelectUnlockedCells)
                value |= EnhancedProtection.iprotSelUnlockedCells;

            _protectionData = value;
        }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.FeatHdr;
            }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _frtHeader.Read(context.Reader);

            this.isf = (SharedFeatureType)context.ReadUInt16();
            byte featHistory = context.ReadByte();
            // The byte after the feature type is expected to be 1, which is the value WriteContent
            // emits.
            System.Diagnostics.Contracts.Contract.Assert(featHistory == 1);

            // Cleared first so that the default flags from the field initializer cannot survive a
            // record that carries no data.
            this._protectionData = null;

            // 0 means nothing follows, and uint.MaxValue means feature data follows and is read
            // below according to isf. Any other value throws.
            uint oem = context.ReadUInt32();
            switch (oem)
            {
                case 0:
                    return;
                case uint.MaxValue:
                    // Only protection data is parsed. ISFFEC2 reads nothing more, and every other
                    // type throws.
                    switch (isf)
                    {
                        case SharedFeatureType.ISFPROTECTION:
                            this._protectionData = (EnhancedProtection)context.ReadUInt32();
                            break;
                        case SharedFeatureType.ISFFEC2:
                            break;
                        case SharedFeatureType.ISFFACTOID:
                            throw new NotImplementedException();
                        default:
                            throw new NotSupportedException();
                    }
                    return;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Runs after reading. EnsureProtection supplies the worksheet's protection object, and
        /// every switch is overwritten, so a bit missing from the record turns the matching switch
        /// off.
        /// </summary>
        internal override void Apply(BiffReaderWorksheetContext context)
        {
            if (this._protectionData != null)
            {
                EnhancedProtection value = this._protectionData.Value;

                Spreadsheet.SheetProtection protection = context.Worksheet.EnsureProtection();

                protection.Objects = (value & EnhancedProtection.iprotObjects) != 0;
                protection.Scenarios = (value & EnhancedProtection.iprotScenarios) != 0;
                protection.FormatCells = ((value & EnhancedProtection.iprotFormatCells) != 0);
                protection.FormatColumns = ((value & EnhancedProtection.iprotFormatColumns) != 0);
                protection.FormatRows = (value & EnhancedProtection.iprotFormatRows) != 0;
                protection.InsertColumns = (value & EnhancedProtection.iprotInsertColumns) != 0;
                protection.InsertRows = (value & EnhancedProtection.iprotInsertRows) != 0;
                protection.InsertHyperlinks = (value & EnhancedProtection.iprotInsertHyperlinks) != 0;
                protection.DeleteColumns = (value & EnhancedProtection.iprotDeleteColumns) != 0;
                protection.DeleteRows = (value & EnhancedProtection.iprotDeleteRows) != 0;
                protection.SelectLockedCells = (value & EnhancedProtection.iprotSelLockedCells) != 0;
                protection.Sort = (value & EnhancedProtection.iprotSort) != 0;
                protection.AutoFilter = (value & EnhancedProtection.iprotAutoFilter) != 0;
                protection.PivotTables = (value & EnhancedProtection.iprotPivotTables) != 0;
                protection.SelectUnlockedCells = (value & EnhancedProtection.iprotSelUnlockedCells) != 0;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            _frtHeader.Write(context);
            context.Write((ushort)isf);
            context.Write((byte)1);

            if (this._protectionData != null)
            {
                // Marker matching the uint.MaxValue case in ReadContent, followed by the flags.
                context.Write(0xffffffff);
                context.Write((int)this._protectionData);
            }
            else
            {
				// Zero tells ReadContent that no protection data follows.
				context.Write((uint)0);
            }
        }
    }
}
