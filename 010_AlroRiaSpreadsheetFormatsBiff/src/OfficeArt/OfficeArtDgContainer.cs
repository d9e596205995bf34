/*
 * Container for one drawing. It reads a required FDG record, then optional children in a fixed
 * order: regroup items, a group shape container, a single shape container, any number of
 * deleted-shape blocks, and a solver container. WriteNoHeader writes them back in the same order,
 * and ByteLength adds up the same children, so the size in the header matches the bytes written.
 * When no FDG was read, one is built on demand from the group shapes. AddGroupShape creates the
 * group container the first time a shape is added.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;

    // 2.2.13 OfficeArtDgContainer
    internal class OfficeArtDgContainer : OfficeArtRecord
    {
        private OfficeArtFDG _drawingData;
        private OfficeArtSpgrContainer groupShape;
        private OfficeArtFRITContainer regroupItems;
        private OfficeArtSpContainer shape;
        private OfficeArtSolverContainer solvers2;

        /// <summary>
        /// Built lazily from the group shapes: three shapes whose last has SpId 1027 give csp 3 and
        /// spidCur 1027. This needs groupShape to hold at least one shape. The value is cached, so
        /// it reflects the shapes present at first access or the record that was read.
        /// </summary>
        private OfficeArtFDG DrawingData
        {
            get
            {
                // _drawingData is generated on demand
                if (_drawingData == null)
                {
                    _drawingData =
                        new OfficeArtFDG((uint) groupShape.Shapes.Count,
                            groupShape.Shapes[groupShape.Shapes.Count - 1].SpId);
                }
                return _drawingData;
            }
        }

        /// <summary>
        /// Yields nothing when the drawing has no group shape container.
        /// </summary>
        public IEnumerable<OfficeArtSpgrContainerFileBlock> GroupShapes
        {
            get
            {
                if (groupShape != null)
                {
                    foreach (var shape in groupShape.Shapes)
                    {
                        yield return shape;
                    }
                }
                
            }
        } 

        public override RecType RecordType
        {
            get { return RecType.OfficeArtDgContainer; }
        }

        /// <summary>
        /// The FDG is required and always comes first; the children after it are read in the order
        /// WriteNoHeader writes them.
        /// </summary>
        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            _drawingData = new OfficeArtFDG();
            _drawingData.Read(context);

            regroupItems = context.ReadOptionalRecord<OfficeArtFRITContainer>(RecType.OfficeArtFRITContainer);
            groupShape = context.ReadOptionalRecord<OfficeArtSpgrContainer>(RecType.OfficeArtSpgrContainer);
            shape = context.ReadOptionalRecord<OfficeArtSpContainer>(RecType.OfficeArtSpContainer);
            // Cleared so that reading the same object again does not add to earlier deleted-shape
            // blocks.
            this.deletedShapes.Clear();
            // Keeps reading blocks until ReadOptional returns null, so zero or more deleted shapes
            // may appear between the shape and the solvers.
            for (var ds = OfficeArtSpgrContainerFileBlock.ReadOptional(context); ds != null; ds = OfficeArtSpgrContainerFileBlock.ReadOptional(context))
            {
                this.deletedShapes.Add(ds);
            }
            solvers2 = context.ReadOptionalRecord<OfficeArtSolverContainer>(RecType.OfficeArtSolverContainer);
        }

        private readonly List<OfficeArtSpgrContainerFileBlock> deletedShapes = new List<OfficeArtSpgrContainerFileBlock>();

        protected override byte Version
        {
            get { return 15; }
        }

        /// <summary>
        /// Sums the full lengths, headers included, of exactly the children WriteNoHeader writes; a
        /// child added to one must be added to the other.
        /// </summary>
        protected override int ByteLength
        {
            get
            {
                int ret = 0;
                // Reading DrawingData here may create the FDG, so ByteLength has the same
                // precondition as that property.
                ret += DrawingData.FullByteLength;
                if (regroupItems != null) ret += regroupItems.FullByteLength;
                if (groupShape != null) ret += groupShape.FullByteLength;
                if (shape != null) ret += shape.FullByteLength;
                ret += this.deletedShapes.Sum(item => item.FullByteLength);
                if (solvers2 != null) ret += solvers2.FullByteLength;

                return ret;
            }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            long start = context.Writer.BaseStream.Position;
            // The order of this array is the on-disk order.
            context.WriteOptionalChildren(
                new OfficeArtRecord[] {DrawingData, regroupItems, groupShape, shape});
            foreach (var ds in this.deletedShapes) ds.Write(context);
            context.WriteOptionalChild(solvers2);
            // Confirms that the bytes written match ByteLength, which the header length was based
            // on.
            Contract.Assert(context.Writer.BaseStream.Position - start == this.ByteLength);
        }

        public OfficeArtDgContainer()
        {
            
        }

        /// <summary>
        /// Creates the group shape container on first use, then appends the shape to it.
        /// </summary>
        public void AddGroupShape(OfficeArtSpContainer officeArtSpContainer)
        {
            if (groupShape == null) groupShape = new OfficeArtSpgrContainer();

            groupShape.AddShape(officeArtSpContainer);
        }
    }
}
