/*
 * Base type for the two record kinds that can appear as children of a group container: a nested
 * group or a single shape.
 */
using System.Diagnostics.Contracts;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal abstract class OfficeArtSpgrContainerFileBlock : OfficeArtRecord
    {
        /// <summary>
        /// Checks the upcoming header's type. Only the group and shape container types are read,
        /// through the generic record reader; any other type, or a null result, returns null.
        /// </summary>
        public static OfficeArtSpgrContainerFileBlock ReadOptional( OfficeArtReadContext context )
        {
            RecType? rectype = OfficeArtRecordHeader.Peek( context );
            switch ( rectype )
            {
                case RecType.OfficeArtSpgrContainer:
                case RecType.OfficeArtSpContainer:
                    return ( OfficeArtSpgrContainerFileBlock )OfficeArtRecord.ReadRecord( context );
                default:
                    return null;
            }
        }

        public abstract uint SpId { get; }
        public abstract AlroRia.Spreadsheet.Drawing.Anchor GetClientAnchorSheet( BiffReaderWorksheetContext context );
    }
}
