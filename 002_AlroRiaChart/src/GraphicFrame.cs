/*
 * Models a DrawingML graphic frame and reads and writes it as a "graphicFrame" element. Lazy
 * getters create the transform, non-visual properties and graphic on first access. ReadXml takes
 * the attributes first, then the non-visual properties, the transform and finally the graphic in a
 * switched namespace. WriteXml emits them in the same order, but it switches to the chart
 * namespace constant for the graphic.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
    public class GraphicFrame : AlroRia.Drawing.IAnchored, IOfficeXmlSerializable
    {
        private AlroRia.Drawing.Transform2D _xfrm;
        private string macro = "";
        private bool fPublished;
        private Graphic graphic;
        private GraphicalObjectData graphicData;
        private int id;
        private string name;
        private GraphicalObjectFrameNonVisual nvGraphicFramePr;

        public GraphicFrame()
        {
        }

        public Graphic Graphic
        {
            get
            {
                // The getter builds an empty Graphic on first read, so callers never see null from
                // it.
                if (graphic == null)
                {
                    graphic = new Graphic();
                }
                return graphic;
            }
            set { graphic = value; }
        }

        public string Macro
        {
            get { return this.macro; }
            set { this.macro = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        internal GraphicalObjectData GraphicData
        {
            get { return this.graphicData; }
            set { this.graphicData = value; }
        }

        internal GraphicalObjectFrameNonVisual NonVisualGraphicFrameProperties
        {
            get
            {
                // WriteXml goes through this getter, so a frame that was never read or configured
                // still gets a default non-visual properties element.
                if (nvGraphicFramePr == null)
                {
                    nvGraphicFramePr = new GraphicalObjectFrameNonVisual();
                }
                return nvGraphicFramePr;
            }
            set { nvGraphicFramePr = value; }
        }
        #region IAnchored 成员

        public AlroRia.Drawing.Transform2D Xfrm
        {
            get
            {
                // The lazy default here means WriteXml always has a transform to emit.
                if (_xfrm == null)
                {
                    _xfrm = new AlroRia.Drawing.Transform2D();
                }
                return _xfrm;
            }
            set
            {
                this._xfrm = value;
            }
        }
        #endregion
        /// <summary>
        /// Identifies whether the contents of this Graphic Frame are considered published by putting them out.
        /// </summary>
        public bool Published
        {
            get
            {
                return this.fPublished;
            }
            set
            {
                this.fPublished = value;
            }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext childContext = context.Read("graphicFrame"))
            {
                this.Macro = childContext.GetOptionalString("macro");
                // This uses the same false default that WriteXml passes, so reading and writing
                // agree on the default value.
                this.fPublished = childContext.GetOptionalBoolean("fPublished", false);
                // The fields are set straight from the reader, bypassing the lazy getters, so a
                // missing element leaves whatever the reader returns.
                this.nvGraphicFramePr = childContext.ReadElement<GraphicalObjectFrameNonVisual>();
                this.Xfrm = childContext.ReadElement<AlroRia.Drawing.Transform2D>();
                ReadContext ns = childContext.SwitchNamespace("http://schemas.openxmlformats.org/drawingml/2006/main", true);
                // A ShapeHelper is registered only when the namespace context has no shape reader
                // yet, so a reader supplied further up is kept.
                if (ns.GetData<AlroRia.Drawing.IShapeReader>() == null){
                    ns.AddData<AlroRia.Drawing.IShapeReader>(new ShapeHelper());
                }
                this.graphic = ns.ReadElement<Graphic>();
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext childContext = context.Write("graphicFrame"))
            {
                childContext.SetOptionalString("macro", this.Macro);
                childContext.SetOptionalBoolean("fPublished", this.fPublished, false);
                // The property getters are used here, so default objects are created and written
                // if none were set.
                childContext.WriteElement(this.NonVisualGraphicFrameProperties);
                childContext.WriteElement(this.Xfrm);
                WriteContext cns = childContext.Switch(AlroRia.Chart.Serialization.ChartConstants.ChartNamespace);
                // This reads the field rather than the Graphic property, so writing does not
                // create an empty Graphic as a side effect.
                cns.WriteOptionalElement(this.graphic);
            }
        }

    }
}
