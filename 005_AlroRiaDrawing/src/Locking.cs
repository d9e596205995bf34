/*
 * Holds ten boolean lock flags for a drawing object and maps them to optional XML attributes.
 * Subclasses such as ConnectorLocking call ReadAttributes and WriteAttributes inside their own
 * element context, so this class opens no element of its own. Every flag starts as false, and
 * false is also the default passed on both read and write, so an attribute missing from the XML
 * reads as false.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class Locking
    {
        /// <summary>
        /// The explicit false initializers here match the value the other eight fields get
        /// implicitly, so all ten flags start out false.
        /// </summary>
        private bool noGrp = false;
        public bool NoGrp
        {
            get { return noGrp; }
            set { noGrp = value; }
        }

        private bool noSelect = false;
        public bool NoSelect
        {
            get { return noSelect; }
            set { noSelect = value; }
        }

        private bool noRot;
        public bool NoRot
        {
            get { return noRot; }
            set { noRot = value; }
        }

        private bool noChangeAspect;
        public bool NoChangeAspect
        {
            get { return noChangeAspect; }
            set { noChangeAspect = value; }
        }

        private bool noMove;
        public bool NoMove
        {
            get { return noMove; }
            set { noMove = value; }
        }

        private bool noResize;
        public bool NoResize
        {
            get { return noResize; }
            set { noResize = value; }
        }

        private bool noEditPoints;
        public bool NoEditPoints
        {
            get { return noEditPoints; }
            set { noEditPoints = value; }
        }

        private bool noAdjustHandles;
        public bool NoAdjustHandles
        {
            get { return noAdjustHandles; }
            set { noAdjustHandles = value; }
        }

        private bool noChangeArrowheads;
        public bool NoChangeArrowheads
        {
            get { return noChangeArrowheads; }
            set { noChangeArrowheads = value; }
        }

        private bool noChangeShapeType;
        public bool NoChangeShapeType
        {
            get { return noChangeShapeType; }
            set { noChangeShapeType = value; }
        }
        
        /// <summary>
        /// Every flag is overwritten, so a reused instance keeps nothing from an earlier read, and
        /// each missing attribute resets its flag to false. noAdjustHandles is set through its
        /// field and the others through their properties, which is the same here since each
        /// property only gets and sets its field.
        /// </summary>
        protected void ReadAttributes(ReadContext context)
        {
            noAdjustHandles = context.GetOptionalBoolean("noAdjustHandles", false);
            NoChangeArrowheads = context.GetOptionalBoolean("noChangeArrowheads", false);
            NoChangeAspect = context.GetOptionalBoolean("noChangeAspect", false);
            NoChangeShapeType = context.GetOptionalBoolean("noChangeShapeType", false);
            NoEditPoints = context.GetOptionalBoolean("noEditPoints", false);
            NoGrp = context.GetOptionalBoolean("noGrp", false);
            NoMove = context.GetOptionalBoolean("noMove", false);
            NoResize = context.GetOptionalBoolean("noResize", false);
            NoRot = context.GetOptionalBoolean("noRot", false);
            NoSelect = context.GetOptionalBoolean("noSelect", false);
        }

        /// <summary>
        /// Attribute names and defaults match ReadAttributes, so writing and then reading gives
        /// back the same ten flags. noChangeAspect comes before noChangeArrowheads here but after
        /// it on read, which does not matter because XML attribute order carries no meaning.
        /// </summary>
        internal void WriteAttributes(WriteContext context)
        {
            context.SetOptionalBoolean("noAdjustHandles", NoAdjustHandles, false);
            context.SetOptionalBoolean("noChangeAspect", NoChangeAspect, false);
            context.SetOptionalBoolean("noChangeArrowheads", NoChangeArrowheads, false);
            context.SetOptionalBoolean("noChangeShapeType", NoChangeShapeType, false);
            context.SetOptionalBoolean("noEditPoints", NoEditPoints, false);
            context.SetOptionalBoolean("noGrp", NoGrp, false);
            context.SetOptionalBoolean("noMove", NoMove, false);
            context.SetOptionalBoolean("noResize", NoResize, false);
            context.SetOptionalBoolean("noRot", NoRot, false);
            context.SetOptionalBoolean("noSelect", NoSelect, false);
        }
    }
}
