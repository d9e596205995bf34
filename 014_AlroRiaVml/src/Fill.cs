using AlroRia.Core.Serialization;
using System;
using AlroRia.Vml.Serialization.Internal;
using System.Windows.Media.Imaging;
using AlroRia.Core.Serialization.Internal;
using System.Diagnostics;
using AlroRia.Vml.Serialization;
using AlroRia.Vml.Drawing;

namespace AlroRia.Vml
{
    /// <summary>
    /// The VML fill element. Apart from the image and a nested fill child, each attribute is kept
    /// as a property and written back under the name it was read from.
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public class Fill : ShapeElement
    {
        internal const String xmlName = "fill";

        /// <summary>
        /// Holds the picture loaded from r:id or o:relid, or one set through Image. It is written
        /// back on save only when not null.
        /// </summary>
        private VmlImage _img;

        /// <summary>
        /// Setting a bitmap wraps it in a new VmlImage, and setting null drops the image so none is
        /// written on save. Getting returns null when there is no image.
        /// </summary>
        public BitmapSource Image
        {
            get
            {
                if (_img != null)
                    return _img.Source;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    _img = null;
                else
                    _img = new VmlImage(value);
            }
        }


        /// <summary>
        /// Not used under Office2007. Currently undocumented.
        /// </summary>
        private string _ext;

        /// <summary>
        /// Not used under Office2007. Currently undocumented.
        /// </summary>
        public string Ext
        {
            get { return _ext; }
            set { _ext = value; }
        }



        private Nullable<FillType> _type;
        /// <summary>
        /// Gets or sets the type of the fill.
        /// </summary>
        public Nullable<FillType> Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Not used under Office2007. Currently undocumented.
        /// </summary>
        private string _on;
        /// <summary>
        /// /// Not used under Office2007. Currently undocumented.
        /// </summary>
        public string On
        {
            get { return _on; }
            set { _on = value; }
        }

        private string _color;
        /// <summary>
        /// Gets or sets the color used to fill the shape for which this fill is specified.
        /// </summary>
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        private string _opacity;
        /// <summary>
        /// Gets or sets the amount of transparency that is applied to the fill where 0.0 is fully transparent and 1.0 is fully opaque.
        /// </summary>
        public string Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        private string _color2;
        /// <summary>
        /// Gets or sets the second color of the shape filling that allows for shading.
        /// </summary>
        public string Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        private string _src;
        /// <summary>
        /// Gets or sets an image filling that resides in a binary large object (BLOB) located within the same file.
        /// </summary>
        /// <remarks>The source MUST point to an external document using the same stream name property used for the EmbeddedRenderingPartRecord.</remarks>
        public string Source
        {
            get { return _src; }
            set { _src = value; }
        }

        private string _href;
        /// <summary>
        /// Gets or sets the default image when clicking on a shape.
        /// </summary>
        public string HRef
        {
            get { return _href; }
            set { _href = value; }
        }

        private string _althref;
        /// <summary>
        /// Gets or sets the inactive (not hovered over) image to be shown when onmouseclick shape is set.
        /// </summary>
        public string AltHRef
        {
            get { return _althref; }
            set { _althref = value; }
        }

        /// <summary>
        /// Kept as raw text; on the scale above, 0.5 means 50%.
        /// </summary>
        private string _size;
        /// <summary>
        /// Gets or sets the size of the fill as a percentage; where 1.0 represents 100%.
        /// </summary>
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        private string _origin;
        /// <summary>
        /// Gets or sets the origin of the fill in proportion to the shape or image being filled; where (0,0) is upper left and (1,1) is lower right.
        /// </summary>
        public string Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        private string _position;
        /// <summary>
        /// Gets or sets the position of the fill relative to its original position defined by the origin, with the default effective origin of image filling being the center of the shape with a value of (0.5,0.5).
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private Nullable<ImageAspect> _aspect;
        /// <summary>
        /// Controls the transformation of an image fill size and position relative to the shape being filled.
        /// </summary>
        public Nullable<ImageAspect> Aspect
        {
            get { return _aspect; }
            set { _aspect = value; }
        }

        private string _colors;
        /// <summary>
        /// Gets or sets a sequence of positions and color replacements used to specify gradient fills that have more than two colors.
        /// </summary>       
        public string Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        private Nullable<Double> _angle;
        /// <summary>
        /// Gets or sets the angle for a gradient fill in a degree with 45 specifying a 45 degree angle.
        /// </summary>
        public Nullable<Double> Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        private string _alignshape;
        /// <summary>
        /// Gets or sets a value indicating whether the rectangle used to transform the gradient fill while rendering will align with the shape (true) or with the document page (false).
        /// </summary>
        public string AlignShape
        {
            get { return _alignshape; }
            set { _alignshape = value; }
        }

        private string _focus;
        /// <summary>
        /// Gets or sets a value specifying the behavior of the gradient at its focus as a percentage.
        /// </summary>
        /// <remarks>
        /// A  value of 50% specifies that the gradient is symmetric.
        /// </remarks>
        public string Focus
        {
            get { return _focus; }
            set { _focus = value; }
        }

        private string _focussize;
        /// <summary>
        /// Gets or sets a value indicating the solid color at the focus of the gradient and the ratio of the sizes of the focus ellipse to the unfocused ellipse.
        /// </summary>
        public string FocusSize
        {
            get { return _focussize; }
            set { _focussize = value; }
        }

        private string _focusposition;
        /// <summary>
        /// Gets or sets the relative position of the focus of the gradient.
        /// </summary>
        public string FocusPosition
        {
            get { return _focusposition; }
            set { _focusposition = value; }
        }

        private Nullable<FillMethod> _method;
        /// <summary>
        /// Controls the rendering of color gradations.
        /// </summary>
        public Nullable<FillMethod> Method
        {
            get { return _method; }
            set { _method = value; }
        }

        private string _detectmouseclick;
        /// <summary>
        /// Gets or sets whether or not a click on the image should cause a hyperlink navigation, (True) or not (False).
        /// </summary>
        public string DetectMouseClick
        {
            get { return _detectmouseclick; }
            set { _detectmouseclick = value; }
        }

        private string _title;
        /// <summary>
        /// Gets or sets unspecified behavior in a generating application that is allowed for applications, but SHOULD not be used if possible.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _opacity2;
        /// <summary>
        /// Gets or sets the amount of transparency used for the fill.
        /// </summary>
        public string Opacity2
        {
            get { return _opacity2; }
            set { _opacity2 = value; }
        }

        private string _recolor;
        /// <summary>
        /// Not used under Office2007. Currently undocumented.
        /// </summary>
        public string ReColor
        {
            get { return _recolor; }
            set { _recolor = value; }
        }

        private string _rotate;
        /// <summary>
        /// Gets or sets a value specifying whether the fill should rotate with the shape or not.
        /// </summary>
        public string Rotate
        {
            get { return _rotate; }
            set { _rotate = value; }
        }

        const string ImageRelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image";

        /// <summary>
        /// Reads the fill element qualified with the VML namespace. The office-namespace attributes
        /// (href, althref, detectmouseclick, title, opacity2) are read under that prefix and must
        /// be written back under it too.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                // Only type, aspect, angle and method are parsed into typed values; every other
                // attribute stays a string.
                Type = c.GetOptionalEnum<FillType>("type");
                On = c.GetOptionalString("on");
                Color = c.GetOptionalString("color");
                Opacity = c.GetOptionalString("opacity");
                Color2 = c.GetOptionalString("color2");
                Source = c.GetOptionalString("src");
                HRef = c.GetOptionalString(VmlConstants.OfficeNamespace + "href");
                AltHRef = c.GetOptionalString(VmlConstants.OfficeNamespace + "althref");
                Size = c.GetOptionalString("size");
                Origin = c.GetOptionalString("origin");
                Position = c.GetOptionalString("position");
                Aspect = c.GetOptionalEnum<ImageAspect>("aspect");
                Colors = c.GetOptionalString("colors");
                Angle = c.GetOptionalDouble("angle");
                AlignShape = c.GetOptionalString("alignshape");
                Focus = c.GetOptionalString("focus");
                FocusSize = c.GetOptionalString("focussize");
                FocusPosition = c.GetOptionalString("focusposition");
                Method = c.GetOptionalEnum<FillMethod>("method");
                DetectMouseClick = c.GetOptionalString(VmlConstants.OfficeNamespace + "detectmouseclick");
                Title = c.GetOptionalString(VmlConstants.OfficeNamespace + "title");
                Opacity2 = c.GetOptionalString(VmlConstants.OfficeNamespace + "opacity2");
                ReColor = c.GetOptionalString("recolor");
                Rotate = c.GetOptionalString("rotate");

                // Two attributes can name the image part, r:id and o:relid. Both load into the
                // same field, so when both are present the picture from o:relid replaces the one
                // from r:id.
                string relidNative = c.GetOptionalString(OfficeConstants.RelationshipNamespace + "id");
                if (relidNative != null)
                {
                    loadImage(c, relidNative);
                }
                string relidLegacy = c.GetOptionalString(VmlConstants.OfficeNamespace + "relid");
                if (relidLegacy != null)
                {
                    loadImage(c, relidLegacy);
                }

                // An optional nested child, also named fill but of type Drawing.Fill, is read
                // after all attributes and kept so it can be written back.
                _fill = c.ReadOptionalElement<AlroRia.Vml.Drawing.Fill>(xmlName);
            }
        }

        /// <summary>
        /// Replaces any image loaded earlier; the picture is loaded through the read context from
        /// the given relationship id.
        /// </summary>
        private void loadImage(ReadContext c, String Rid)
        {
            _img = VmlImage.Load(c, Rid);
        }




        /// <summary>
        /// Writes the attributes under the same names and namespaces ReadXmlCore reads them from,
        /// so values read from a document are written back under their own names.
        /// </summary>
        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                c.SetOptionalEnum<FillType>("type", Type);
                c.SetOptionalString("on", On);
                c.SetOptionalString("color", Color);
                c.SetOptionalString("opacity", Opacity);
                c.SetOptionalString("color2", Color2);
                c.SetOptionalString("src", Source);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "href", HRef);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "althref", AltHRef);
                c.SetOptionalString("size", Size);
                c.SetOptionalString("origin", Origin);
                c.SetOptionalString("position", Position);
                c.SetOptionalEnum<ImageAspect>("aspect", Aspect);
                c.SetOptionalString("colors", Colors);
                c.SetOptionalDouble("angle", Angle);
                c.SetOptionalString("alignshape", AlignShape);
                c.SetOptionalString("focus", Focus);
                c.SetOptionalString("focussize", FocusSize);
                c.SetOptionalString("focusposition", FocusPosition);
                c.SetOptionalEnum<FillMethod>("method", Method);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "detectmouseclick", DetectMouseClick);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "title", Title);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "opacity2", Opacity2);
                c.SetOptionalString("recolor", ReColor);
                c.SetOptionalString("rotate", Rotate);

                // Only one image is kept, so at most one is written, under the name "background",
                // whichever relationship attribute it came from.
                if (_img != null)
                {
                    _img.Write(c, "background");                    
                }

                // The child element is written last, because in XML attributes belong to the start
                // tag and cannot follow child content.
                c.WriteOptionalElement(_fill);
            }
        }

        /// <summary>
        /// Nested fill child read by ReadXmlCore and written by WriteXmlCore.
        /// </summary>
        private AlroRia.Vml.Drawing.Fill _fill;
    }
}
