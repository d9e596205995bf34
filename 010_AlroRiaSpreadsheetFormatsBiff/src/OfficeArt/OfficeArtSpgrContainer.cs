/*
 * Represents a group of shapes as an ordered list of child blocks, each either a shape container
 * or a nested group. On read it collects children until none remain. On write it emits them in
 * list order, and its length is the sum of their full lengths. New shapes are appended through
 * AddShape, and list order is also write order.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal class OfficeArtSpgrContainer : OfficeArtSpgrContainerFileBlock
    {
        #region Fields

        readonly List<OfficeArtSpgrContainerFileBlock> rgfb = new List<OfficeArtSpgrContainerFileBlock>();

        #endregion

        #region Properties

        public override RecType RecordType { get { return RecType.OfficeArtSpgrContainer; } }
        #endregion
        
        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            // A group must carry container version 0x0F and instance 0.
            Contract.Assert(rhrecVer == 0x0F);
            Contract.Assert(rhrecInstance == 0x0000);

            // ReadOptional returning null ends the loop, so an empty group yields an empty list.
            var fb = ReadOptional(context);
            // The list is cleared before children are added, so reading again does not append to
            // earlier results.
            rgfb.Clear();
            while (fb != null)
            {
                
                rgfb.Add(fb);
                fb = ReadOptional(context);
            }
        }

        protected override byte Version
        {
            get { return 0x0F; }
        }

        protected override int ByteLength
        {
            get{ return rgfb.Sum(item => item.FullByteLength); }
        }

        public List<OfficeArtSpgrContainerFileBlock> Shapes
        {
            get { return rgfb; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 0x0F);
            Contract.Assert(rhrecInstance == 0x0000);

            foreach (var item in rgfb)
                item.Write(context);
        }


        /// <summary>
        /// A group has no client anchor of its own; anchors belong to its child shapes.
        /// </summary>
        public override Anchor GetClientAnchorSheet(BiffReaderWorksheetContext context)
        {
            return null;
        }


        /// <summary>
        /// A group has no single shape id, so callers must take ids from the child shapes.
        /// </summary>
        public override uint SpId
        {
            get { throw new System.NotSupportedException(); }
        }

        public void AddShape(OfficeArtSpContainer item)
        {
            rgfb.Add(item);
        }
    }
}
