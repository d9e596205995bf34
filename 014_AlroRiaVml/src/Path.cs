namespace AlroRia.Vml
{
    using AlroRia.Core.Serialization;
    using AlroRia.Vml.Serialization;

    /// <summary>
    /// Corresponds to element "path".
    /// </summary>
    public class Path : ShapeElement
    {
        /// <summary>
        /// Element Name.
        /// </summary>
        internal const string xmlName = "path";
        /// <summary>
        /// Reads the path element's attributes inside a scope opened by context.Read, so every
        /// lookup applies to this element only.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var pr = context.Read(xmlName))
            {
                // The path definition is kept as text; its path-building syntax is neither parsed
                // nor checked here.
                Definition = pr.GetOptionalString("v");

                Limo = pr.GetOptionalString("limo");

                TextBoxRect = pr.GetOptionalString("textboxrect");

                // A missing flag attribute reads as its specified default; the write side uses the same
                // defaults, so a value equal to its default round-trips as absent.
                bool defaultFalse = false;
                bool defaultTrue = true;
                FillOk = pr.GetOptionalBoolean("fillok", defaultTrue);
                StrokeOk = pr.GetOptionalBoolean("strokeok", defaultTrue);
                ShadowOk = pr.GetOptionalBoolean("shadowok", defaultTrue);
                ArrowOk = pr.GetOptionalBoolean("arrowok", defaultFalse);
                GradientShapeOk = pr.GetOptionalBoolean("gradientshapeok", defaultFalse);
                TextPathOk = pr.GetOptionalBoolean("textpathok", defaultFalse);
                InsetPenOk = pr.GetOptionalBoolean("insetpenok", defaultTrue);

                // Unlike the flags, connecttype is nullable, so an absent attribute stays null
                // instead of taking a default enum member.
                this.ConnectType = pr.GetOptionalEnum<ConnectType>(VmlConstants.OfficeNamespace + "connecttype");

                // Connection locations and angles are kept as raw strings, so any pairing between
                // the two lists is left to whoever consumes them.
                ConnectLocs = pr.GetOptionalString(VmlConstants.OfficeNamespace + "connectlocs");

                ConnectAngles = pr.GetOptionalString(VmlConstants.OfficeNamespace + "connectangles");

                // Although the name suggests a flag, extrusionok is a string here and is passed
                // through with no boolean default.
                ExtrusionOk = pr.GetOptionalString(VmlConstants.OfficeNamespace + "extrusionok");

            }
        }

        /// <summary>
        /// Writes the same attributes ReadXml reads, in the same scoped fashion, so a loaded path
        /// saves back with its values.
        /// </summary>
        internal override void WriteXmlCore(WriteContext context)
        {
            using (var pr = context.Write(xmlName))
            {
                pr.SetOptionalString("v", Definition);

                pr.SetOptionalString("limo", Limo);

                pr.SetOptionalString("textboxrect", TextBoxRect);

                // These defaults must match the read side; a flag equal to its default is left out
                // of the output while other values are written.
                bool defaultFalse = false;
                bool defaultTrue = true;
                pr.SetOptionalBoolean("fillok", FillOk, defaultTrue);
                pr.SetOptionalBoolean("strokeok", StrokeOk, defaultTrue);
                pr.SetOptionalBoolean("shadowok", ShadowOk, defaultTrue);
                pr.SetOptionalBoolean("arrowok", ArrowOk, defaultFalse);
                pr.SetOptionalBoolean("gradientshapeok", GradientShapeOk, defaultFalse);
                pr.SetOptionalBoolean("textpathok", TextPathOk, defaultFalse);
                pr.SetOptionalBoolean("insetpenok", InsetPenOk, defaultTrue);

                // When ConnectType is null, no connecttype attribute is expected on output.
                pr.SetOptionalEnum<ConnectType>(VmlConstants.OfficeNamespace + "connecttype", this.ConnectType);

                pr.SetOptionalString(VmlConstants.OfficeNamespace + "connectlocs", ConnectLocs);

                pr.SetOptionalString(VmlConstants.OfficeNamespace + "connectangles", ConnectAngles);

                pr.SetOptionalString(VmlConstants.OfficeNamespace + "extrusionok", ExtrusionOk);

            }
        }

        /// <summary>
        /// Specifies the shape path values using a path building syntax.
        /// </summary>
        public string Definition { get; set; }

        /// <summary>
        /// Specifies the hot zone for the shape when it is being edited. The number pair gives the x and y coordinates for the mouse position.
        /// </summary>
        public string Limo { get; set; }

        /// <summary>
        /// Specifies how the text within the shape is positioned.
        /// </summary>
        public string TextBoxRect { get; set; }

        /// <summary>
        /// Specifies whether the shape can be filled.
        /// </summary>
        public bool FillOk { get; set; }

        /// <summary>
        /// Specifies whether the shape outline can be stroked.
        /// </summary>
        public bool StrokeOk { get; set; }

        /// <summary>
        /// Specifies whether the shape tracks a system-generated shadow.
        /// </summary>
        public bool ShadowOk { get; set; }

        /// <summary>
        /// Specifies whether arrowheads can be specified for the stroke of the path.
        /// </summary>
        public bool ArrowOk { get; set; }

        /// <summary>
        /// Specifies whether a gradient fill can be specified for the shape.
        /// </summary>
        public bool GradientShapeOk { get; set; }

        /// <summary>
        /// Specifies whether the shape can have text in a text path on it.
        /// </summary>
        public bool TextPathOk { get; set; }

        /// <summary>
        /// Specifies whether the inset pen is set to be on or off. (true means that the  inset pen is turned on; false means that the inset pen is  turned off.)
        /// </summary>
        public bool InsetPenOk { get; set; }

        /// <summary>
        /// Specifies the connector type in the single shape.
        /// </summary>
        public System.Nullable<ConnectType> ConnectType { get; set; }

        /// <summary>
        /// Specifies multiple locations for connectors on the shape.
        /// </summary>
        public string ConnectLocs { get; set; }

        /// <summary>
        /// Specifies the directions of the connection points in the single shape.
        /// </summary>
        public string ConnectAngles { get; set; }

        /// <summary>
        /// Specifies whether extrusion is turned on for a particular shape.
        /// </summary>
        public string ExtrusionOk { get; set; }
    }
}
