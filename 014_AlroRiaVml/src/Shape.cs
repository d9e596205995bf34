/*
 * Maps VML shape-type, stroke and textbox elements to objects and back. Each class reads its
 * element through a ReadContext by name, copying attributes into properties, and writes them back
 * through a WriteContext in the same sequence, with the same names and namespaces. ShapeType
 * registers itself with a ShapeTypeResolver taken from the read context, then gathers child
 * ShapeElement objects until none remain; Stroke and TextBox derive from ShapeElement. Stroke
 * hands its side children to StrokeChild, which takes its element name from the caller. Absent
 * attributes stay null, except the two StrokeChild flags, which fall back to fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Holds one VML shape type: a core and a shape attribute group, three attributes of its own,
    /// and an ordered list of child elements.
    /// </summary>
    public class ShapeType : IOfficeXmlSerializable
    {
        /// <summary>
        /// Local element name, joined to VmlConstants.VmlNamespace in both ReadXml and WriteXml, so
        /// a change here affects both directions.
        /// </summary>
        internal const string xmlName = "shapetype";

        /// <summary>
        /// Created on demand by the AllCoreAttributes getter; the constructor calls that getter, so
        /// this is non-null for every constructed instance.
        /// </summary>
        private AllCoreAttributes _allCore;
        /// <summary>
        /// Created on first access through AllShapeAttributes, which both ReadXml and WriteXml
        /// call.
        /// </summary>
        private AllShapeAttributes _allShape;

        /// <summary>
        /// Raw text of the Office-namespace master attribute; null when absent.
        /// </summary>
        private string _master;
        private string _adj;
        /// <summary>
        /// Raw text of the path attribute; null when absent.
        /// </summary>
        private string _path;

        /// <summary>
        /// Child elements in document order. The field is readonly, so the list instance never
        /// changes, only its contents.
        /// </summary>
        private readonly List<ShapeElement> _elements = new List<ShapeElement>();

        public ShapeType()
        {
            // Each instance of ShapeType generates its own id from a new Guid
            AllCoreAttributes.CoreAttributes.Id = "_x0000_t" + Math.Abs(Guid.NewGuid().GetHashCode());
        }

        /// <summary>
        /// Reads the shapetype element. It registers this instance with the resolver, then fills
        /// both attribute groups, the three own attributes and the child list. It expects a
        /// ShapeTypeResolver to be present in the context's data, because the result of GetData is
        /// used directly.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext childContext = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                var typeResolver = childContext.GetData<ShapeTypeResolver>();
                // Registration comes before any attribute is read; the resolver receives this same
                // instance, which the lines below then fill in.
                typeResolver.AddShapeType(this);

                // Both attribute groups read from the same child context as the adj, path and
                // master attributes that follow.
                AllCoreAttributes.ReadXml(childContext);
                AllShapeAttributes.ReadXml(childContext);

                Adj = childContext.GetOptionalString("adj");
                Path = childContext.GetOptionalString("path");
                Master = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "master");

                // ReadShapeElement is called until it returns null, and each non-null result is
                // appended, so Elements keeps document order. A shapetype with no child elements
                // leaves the list empty.
                var ele = ShapeElement.ReadShapeElement(childContext);
                while (ele != null)
                {
                    Elements.Add(ele);
                    ele = ShapeElement.ReadShapeElement(childContext);
                }

                // WriteXml ends with the same WarnIf call. This class neither reads nor stores
                // anything named complex.
                childContext.WarnIf("complex");
            }
        }

        /// <summary>
        /// Writes in a fixed order that mirrors ReadXml: core group, shape group, adj, path,
        /// master, then each child element.
        /// </summary>
        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext childContext = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                AllCoreAttributes.WriteXml(childContext);
                AllShapeAttributes.WriteXml(childContext);
                // adj, path and master are passed straight from their properties, using the names
                // and namespace that ReadXml read them under.
                childContext.SetOptionalString("adj", Adj);
                childContext.SetOptionalString("path", Path);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "master", Master);

                // Each child is written with WriteElement in list order, so reordering or adding
                // entries in Elements changes the output the same way.
                foreach (ShapeElement ele in Elements)
                    childContext.WriteElement(ele);

                childContext.WarnIf("complex");
            }
        }

        /// <summary>
        /// Lazily creates the core attribute group on first access and returns that same object
        /// afterwards; Id and CoordinateSize both go through it.
        /// </summary>
        internal AllCoreAttributes AllCoreAttributes
        {
            get
            {
                if (_allCore == null)
                    _allCore = new AllCoreAttributes();

                return _allCore;
            }
        }

        /// <summary>
        /// Uses the same lazy pattern as AllCoreAttributes; the shape attribute group first appears
        /// on whichever access comes first, usually ReadXml or WriteXml.
        /// </summary>
        internal AllShapeAttributes AllShapeAttributes
        {
            get
            {
                if (_allShape == null)
                    _allShape = new AllShapeAttributes();

                return _allShape;
            }
        }

        /// <summary>
        /// Text of the master attribute, kept unparsed.
        /// </summary>
        public string Master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// Raw adj text, neither split nor validated here.
        /// </summary>
        public string Adj
        {
            get { return _adj; }
            set { _adj = value; }
        }

        /// <summary>
        /// Raw path text, kept unparsed.
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Getter only: callers may edit the contents but cannot replace the list.
        /// </summary>
        public List<ShapeElement> Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// Read-only view of the id held in the core attributes. The constructor sets it, and so
        /// does anything else that writes CoreAttributes.Id.
        /// </summary>
        internal string Id
        {
            get { return AllCoreAttributes.CoreAttributes.Id; }
        }

        /// <summary>
        /// Has no field of its own; it forwards to the core attribute object's CoordSize and so
        /// shares storage with any other code that uses CoordSize.
        /// </summary>
        public string CoordinateSize
        {
            get { return AllCoreAttributes.CoreAttributes.CoordSize; }
            set { AllCoreAttributes.CoreAttributes.CoordSize = value; }
        }
    }

    /// <summary>
    /// Stroke element of a shape: 28 attributes kept one-to-one in fields, plus five optional side
    /// children of type StrokeChild.
    /// </summary>
    public class Stroke : ShapeElement
    {
        /// <summary>
        /// Local name, joined to the VML namespace in ReadXmlCore and WriteXmlCore.
        /// </summary>
        internal const string xmlName = "stroke";

        private string _id;
        /// <summary>
        /// Each of the five side children is optional; null means the matching child element was
        /// absent or never set.
        /// </summary>
        private StrokeChild _left;
        private StrokeChild _top;
        private StrokeChild _right;
        private StrokeChild _bottom;
        private StrokeChild _column;
        /// <summary>
        /// Kept as raw text here, unlike StrokeChild.On, which is parsed to a bool.
        /// </summary>
        private string _on;
        private string _weight;
        private string _color;
        private string _opacity;
        /// <summary>
        /// The nullable enum and double fields use null for an absent attribute, which lets read
        /// and write tell a missing value apart from any real one.
        /// </summary>
        private StrokeLineStyle? _linestyle;
        private double? _miterlimit;
        private StrokeJoinStyle? _joinstyle;
        private StrokeEndCap? _endcap;
        private string _dashstyle;
        private FillType? _filltype;
        private string _src;
        private ImageAspect? _imageaspect;
        private string _imagesize;
        private string _imagealignshape;
        private string _color2;
        private StrokeArrowType? _startarrow;
        private StrokeArrowWidth? _startarrowwidth;
        private StrokeArrowLength? _startarrowlength;
        private StrokeArrowType? _endarrow;
        private StrokeArrowWidth? _endarrowwidth;
        private StrokeArrowLength? _endarrowlength;
        private string _href;
        private string _althref;
        private string _title;
        /// <summary>
        /// Stored as text here; StrokeChild parses its own forcedash to a bool with default false.
        /// </summary>
        private string _forcedash;
        /// <summary>
        /// Relationship id, kept apart from the plain id attribute that _id holds.
        /// </summary>
        private string _rid;
        private string _insetpen;

        /// <summary>
        /// Reads the stroke element: first the 28 attributes, then the five optional side children
        /// in the order left, top, right, bottom, column. The enums and the double go through typed
        /// getters, so they hold parsed nullable values, while the rest stay as raw text.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext childContext = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                Id = childContext.GetOptionalString("id");
                On = childContext.GetOptionalString("on");
                Weight = childContext.GetOptionalString("weight");
                Color = childContext.GetOptionalString("color");
                Opacity = childContext.GetOptionalString("opacity");
                // The typed getter converts the attribute text to the named enum and gives a
                // nullable result.
                LineStyle = childContext.GetOptionalEnum<StrokeLineStyle>("linestyle");
                MiterLimit = childContext.GetOptionalDouble("miterlimit");
                JoinStyle = childContext.GetOptionalEnum<StrokeJoinStyle>("joinstyle");
                EndCap = childContext.GetOptionalEnum<StrokeEndCap>("endcap");
                DashStyle = childContext.GetOptionalString("dashstyle");
                FillType = childContext.GetOptionalEnum<FillType>("filltype");
                Source = childContext.GetOptionalString("src");
                ImageAspect = childContext.GetOptionalEnum<ImageAspect>("imageaspect");
                ImageSize = childContext.GetOptionalString("imagesize");
                ImageAlignShape = childContext.GetOptionalString("imagealignshape");
                Color2 = childContext.GetOptionalString("color2");
                StartArrow = childContext.GetOptionalEnum<StrokeArrowType>("startarrow");
                StartArrowWidth = childContext.GetOptionalEnum<StrokeArrowWidth>("startarrowwidth");
                StartArrowLength = childContext.GetOptionalEnum<StrokeArrowLength>("startarrowlength");
                EndArrow = childContext.GetOptionalEnum<StrokeArrowType>("endarrow");
                EndArrowWidth = childContext.GetOptionalEnum<StrokeArrowWidth>("endarrowwidth");
                EndArrowLength = childContext.GetOptionalEnum<StrokeArrowLength>("endarrowlength");
                // These four attributes are looked up in the Office namespace; the same names
                // without a prefix are not read here.
                HRef = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "href");
                AltHRef = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "althref");
                Title = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "title");
                ForceDash = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "forcedash");

                // Qualified with the relationship namespace, so it does not clash with the plain
                // id read at the top.
                Rid = childContext.GetOptionalString(OfficeConstants.RelationshipNamespace + "id");
                InsetPen = childContext.GetOptionalString("insetpen");

                // Each side child is read under its own element name into a StrokeChild; one class
                // serves all five.
                Left = childContext.ReadOptionalElementAs<StrokeChild>("left");
                Top = childContext.ReadOptionalElementAs<StrokeChild>("top");
                Right = childContext.ReadOptionalElementAs<StrokeChild>("right");
                Bottom = childContext.ReadOptionalElementAs<StrokeChild>("bottom");
                Column = childContext.ReadOptionalElementAs<StrokeChild>("column");
            }
        }

        /// <summary>
        /// Writes attributes and children in exactly the order ReadXmlCore reads them, with the
        /// same names and namespaces. A new attribute therefore needs a matching line in both
        /// methods.
        /// </summary>
        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext childContext = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                childContext.SetOptionalString("id", Id);
                childContext.SetOptionalString("on", On);
                childContext.SetOptionalString("weight", Weight);
                childContext.SetOptionalString("color", Color);
                childContext.SetOptionalString("opacity", Opacity);
                childContext.SetOptionalEnum("linestyle", LineStyle);
                childContext.SetOptionalDouble("miterlimit", MiterLimit);
                childContext.SetOptionalEnum("joinstyle", JoinStyle);
                childContext.SetOptionalEnum("endcap", EndCap);
                childContext.SetOptionalString("dashstyle", DashStyle);
                childContext.SetOptionalEnum("filltype", FillType);
                childContext.SetOptionalString("src", Source);
                childContext.SetOptionalEnum("imageaspect", ImageAspect);
                childContext.SetOptionalString("imagesize", ImageSize);
                childContext.SetOptionalString("imagealignshape", ImageAlignShape);
                childContext.SetOptionalString("color2", Color2);
                childContext.SetOptionalEnum("startarrow", StartArrow);
                childContext.SetOptionalEnum("startarrowwidth", StartArrowWidth);
                childContext.SetOptionalEnum("startarrowlength", StartArrowLength);
                childContext.SetOptionalEnum("endarrow", EndArrow);
                childContext.SetOptionalEnum("endarrowwidth", EndArrowWidth);
                childContext.SetOptionalEnum("endarrowlength", EndArrowLength);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "href", HRef);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "althref", AltHRef);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "title", Title);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "forcedash", ForceDash);
                childContext.SetOptionalString(OfficeConstants.RelationshipNamespace + "id", Rid);
                childContext.SetOptionalString("insetpen", InsetPen);

                // Side children are written in the order left, top, right, bottom, column, which
                // is the same order ReadXmlCore asks for them.
                childContext.WriteOptionalElementAs(Left, "left");
                childContext.WriteOptionalElementAs(Top, "top");
                childContext.WriteOptionalElementAs(Right, "right");
                childContext.WriteOptionalElementAs(Bottom, "bottom");
                childContext.WriteOptionalElementAs(Column, "column");
            }
        }

        /// <summary>
        /// Plain id attribute, separate from Rid.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public StrokeChild Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public StrokeChild Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public StrokeChild Right
        {
            get { return _right; }
            set { _right = value; }
        }

        public StrokeChild Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }

        public StrokeChild Column
        {
            get { return _column; }
            set { _column = value; }
        }

        public string On
        {
            get { return _on; }
            set { _on = value; }
        }

        public string Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public string Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public StrokeLineStyle? LineStyle
        {
            get { return _linestyle; }
            set { _linestyle = value; }
        }

        /// <summary>
        /// Filled by GetOptionalDouble; null when the attribute is missing.
        /// </summary>
        public double? MiterLimit
        {
            get { return _miterlimit; }
            set { _miterlimit = value; }
        }

        public StrokeJoinStyle? JoinStyle
        {
            get { return _joinstyle; }
            set { _joinstyle = value; }
        }


        public StrokeEndCap? EndCap
        {
            get { return _endcap; }
            set { _endcap = value; }
        }

        public string DashStyle
        {
            get { return _dashstyle; }
            set { _dashstyle = value; }
        }

        public FillType? FillType
        {
            get { return _filltype; }
            set { _filltype = value; }
        }

        /// <summary>
        /// Holds the src attribute.
        /// </summary>
        public string Source
        {
            get { return _src; }
            set { _src = value; }
        }

        public ImageAspect? ImageAspect
        {
            get { return _imageaspect; }
            set { _imageaspect = value; }
        }

        public string ImageSize
        {
            get { return _imagesize; }
            set { _imagesize = value; }
        }

        public string ImageAlignShape
        {
            get { return _imagealignshape; }
            set { _imagealignshape = value; }
        }

        public string Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        public StrokeArrowType? StartArrow
        {
            get { return _startarrow; }
            set { _startarrow = value; }
        }

        public StrokeArrowWidth? StartArrowWidth
        {
            get { return _startarrowwidth; }
            set { _startarrowwidth = value; }
        }

        public StrokeArrowLength? StartArrowLength
        {
            get { return _startarrowlength; }
            set { _startarrowlength = value; }
        }

        public StrokeArrowType? EndArrow
        {
            get { return _endarrow; }
            set { _endarrow = value; }
        }

        public StrokeArrowWidth? EndArrowWidth
        {
            get { return _endarrowwidth; }
            set { _endarrowwidth = value; }
        }

        public StrokeArrowLength? EndArrowLength
        {
            get { return _endarrowlength; }
            set { _endarrowlength = value; }
        }

        public string HRef
        {
            get { return _href; }
            set { _href = value; }
        }

        public string AltHRef
        {
            get { return _althref; }
            set { _althref = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string ForceDash
        {
            get { return _forcedash; }
            set { _forcedash = value; }
        }

        /// <summary>
        /// Holds the relationship-namespace id attribute; setting it does not affect Id.
        /// </summary>
        public string Rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

        /// <summary>
        /// Raw insetpen text, read and written without a namespace.
        /// </summary>
        public string InsetPen
        {
            get { return _insetpen; }
            set { _insetpen = value; }
        }

    }

    /// <summary>
    /// Settings for one side or column child of a stroke. It implements the As form of
    /// serialization, so the caller supplies the element name and one class covers left, top,
    /// right, bottom and column.
    /// </summary>
    public class StrokeChild : IOfficeXmlSerializableAs
    {
        private string _id;
        /// <summary>
        /// Not nullable. A missing on attribute reads as true through the default passed to
        /// GetOptionalBoolean, but a newly constructed object starts at false.
        /// </summary>
        private bool _on;
        private string _weight;
        private string _color;
        private string _opacity;
        private StrokeLineStyle? _linestyle;
        private double? _miterlimit;
        private StrokeJoinStyle? _joinstyle;
        private StrokeEndCap? _endCap;
        private string _dashStyle;
        private FillType? _fillType;
        private string _src;
        private ImageAspect? _imageaspect;
        private string _imageSize;
        private string _imageAlignShape;
        private string _color2;
        private StrokeArrowType? _startArrow;
        private StrokeArrowWidth? _startArrowWidth;
        private StrokeArrowLength? _startArrowLength;
        private StrokeArrowType? _endArrow;
        private StrokeArrowWidth? _endArrowWidth;
        private StrokeArrowLength? _endArrowLength;
        private string _href;
        private string _althref;
        private string _title;
        /// <summary>
        /// Not nullable; a missing forcedash attribute reads as false.
        /// </summary>
        private bool forcedash;

        /// <summary>
        /// Reads the element named by the caller. Unlike Stroke, it looks up the id attribute as
        /// Id, and reads href, althref and title without a namespace. The on and forcedash
        /// attributes become bools, with defaults true and false.
        /// </summary>
        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext childContext = context.Read(name))
            {
                Id = childContext.GetOptionalString("Id");
                // Example: a left child that has no on attribute yields On set to true.
                On = childContext.GetOptionalBoolean("on", true);
                Weight = childContext.GetOptionalString("weight");
                Color = childContext.GetOptionalString("color");
                // Assigns the lowercase opacity property, which holds _opacity.
                opacity = childContext.GetOptionalString("opacity");
                LineStyle = childContext.GetOptionalEnum<StrokeLineStyle>("linestyle");
                MiterLimit = childContext.GetOptionalDouble("miterlimit");
                JoinStyle = childContext.GetOptionalEnum<StrokeJoinStyle>("joinstyle");
                EndCap = childContext.GetOptionalEnum<StrokeEndCap>("endcap");
                DashStyle = childContext.GetOptionalString("dashstyle");
                FillType = childContext.GetOptionalEnum<FillType>("filltype");
                Source = childContext.GetOptionalString("src");
                ImageAspect = childContext.GetOptionalEnum<ImageAspect>("imageaspect");
                ImageSize = childContext.GetOptionalString("imagesize");
                ImageAlignShape = childContext.GetOptionalString("imagealignshape");
                Color2 = childContext.GetOptionalString("color2");
                StartArrow = childContext.GetOptionalEnum<StrokeArrowType>("startarrow");
                StartArrowWidth = childContext.GetOptionalEnum<StrokeArrowWidth>("startarrowwidth");
                StartArrowLength = childContext.GetOptionalEnum<StrokeArrowLength>("startarrowlength");
                EndArrow = childContext.GetOptionalEnum<StrokeArrowType>("endarrow");
                EndArrowWidth = childContext.GetOptionalEnum<StrokeArrowWidth>("endarrowwidth");
                EndArrowLength = childContext.GetOptionalEnum<StrokeArrowLength>("endarrowlength");
                HRef = childContext.GetOptionalString("href");
                AltHRef = childContext.GetOptionalString("althref");
                Title = childContext.GetOptionalString("title");
                // A missing forcedash yields false.
                ForceDash = childContext.GetOptionalBoolean("forcedash", false);
            }
        }

        /// <summary>
        /// Writes under the caller's name, in the same attribute order as ReadXmlAs.
        /// </summary>
        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext childContext = context.Write(name))
            {
                childContext.SetOptionalString("Id", Id);
                // The default true is passed again here, matching the one ReadXmlAs uses for on.
                childContext.SetOptionalBoolean("on", On, true);
                childContext.SetOptionalString("weight", Weight);
                childContext.SetOptionalString("color", Color);
                childContext.SetOptionalString("opacity", opacity);
                childContext.SetOptionalEnum("linestyle", LineStyle);
                childContext.SetOptionalDouble("miterlimit", MiterLimit);
                childContext.SetOptionalEnum("joinstyle", JoinStyle);
                childContext.SetOptionalEnum("endcap", EndCap);
                childContext.SetOptionalString("dashstyle", DashStyle);
                childContext.SetOptionalEnum("filltype", FillType);
                childContext.SetOptionalString("src", Source);
                childContext.SetOptionalEnum("imageaspect", ImageAspect);
                childContext.SetOptionalString("imagesize", ImageSize);
                childContext.SetOptionalString("imagealignshape", ImageAlignShape);
                childContext.SetOptionalString("color2", Color2);
                childContext.SetOptionalEnum("startarrow", StartArrow);
                childContext.SetOptionalEnum("startarrowwidth", StartArrowWidth);
                childContext.SetOptionalEnum("startarrowlength", StartArrowLength);
                childContext.SetOptionalEnum("endarrow", EndArrow);
                childContext.SetOptionalEnum("endarrowwidth", EndArrowWidth);
                childContext.SetOptionalEnum("endarrowlength", EndArrowLength);
                childContext.SetOptionalString("href", HRef);
                childContext.SetOptionalString("althref", AltHRef);
                childContext.SetOptionalString("title", Title);
                // This default false matches the one used when reading forcedash.
                childContext.SetOptionalBoolean("forcedash", ForceDash, false);
            }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as false on a new instance, even though reading an element without the attribute
        /// gives true.
        /// </summary>
        public bool On
        {
            get { return _on; }
            set { _on = value; }
        }

        public string Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Lowercase name as it stands; ReadXmlAs and WriteXmlAs both use it for the opacity
        /// attribute.
        /// </summary>
        public string opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public StrokeLineStyle? LineStyle
        {
            get { return _linestyle; }
            set { _linestyle = value; }
        }

        public double? MiterLimit
        {
            get { return _miterlimit; }
            set { _miterlimit = value; }
        }

        public StrokeJoinStyle? JoinStyle
        {
            get { return _joinstyle; }
            set { _joinstyle = value; }
        }


        public StrokeEndCap? EndCap
        {
            get { return _endCap; }
            set { _endCap = value; }
        }

        public string DashStyle
        {
            get { return _dashStyle; }
            set { _dashStyle = value; }
        }

        public FillType? FillType
        {
            get { return _fillType; }
            set { _fillType = value; }
        }

        public string Source
        {
            get { return _src; }
            set { _src = value; }
        }

        public ImageAspect? ImageAspect
        {
            get { return _imageaspect; }
            set { _imageaspect = value; }
        }

        public string ImageSize
        {
            get { return _imageSize; }
            set { _imageSize = value; }
        }

        public string ImageAlignShape
        {
            get { return _imageAlignShape; }
            set { _imageAlignShape = value; }
        }

        public string Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        public StrokeArrowType? StartArrow
        {
            get { return _startArrow; }
            set { _startArrow = value; }
        }

        public StrokeArrowWidth? StartArrowWidth
        {
            get { return _startArrowWidth; }
            set { _startArrowWidth = value; }
        }

        public StrokeArrowLength? StartArrowLength
        {
            get { return _startArrowLength; }
            set { _startArrowLength = value; }
        }

        public StrokeArrowType? EndArrow
        {
            get { return _endArrow; }
            set { _endArrow = value; }
        }

        public StrokeArrowWidth? EndArrowWidth
        {
            get { return _endArrowWidth; }
            set { _endArrowWidth = value; }
        }

        public StrokeArrowLength? EndArrowLength
        {
            get { return _endArrowLength; }
            set { _endArrowLength = value; }
        }

        public string HRef
        {
            get { return _href; }
            set { _href = value; }
        }

        public string AltHRef
        {
            get { return _althref; }
            set { _althref = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Bool form of the forcedash attribute; false when the attribute was missing on read.
        /// </summary>
        public bool ForceDash
        {
            get { return forcedash; }
            set { forcedash = value; }
        }
    }

    /// <summary>
    /// Textbox element of a shape: five attributes kept as text, plus at most one inner element
    /// carried through without being interpreted.
    /// </summary>
    public class TextBox : ShapeElement
    {
        internal const string xmlName = "textbox";

        /// <summary>
        /// Holds whatever UnknownElementHelper read. It stays null when nothing was read, and
        /// WriteXmlCore passes it back as it came.
        /// </summary>
        private IOfficeXmlSerializable extension;

        private string _id;
        private string _style;
        private string _inset;
        private string _singleclick;
        private string _insetmode;

        /// <summary>
        /// Reads the five attributes, then hands any remaining node to UnknownElementHelper. The
        /// ReaderLocalName check skips that call when the reader reports no local name, which
        /// leaves extension null.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext childContext = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                Id = childContext.GetOptionalString("id");
                Style = childContext.GetOptionalString("style");
                Inset = childContext.GetOptionalString("inset");
                // singleclick and insetmode are Office-namespace attributes, while id, style and
                // inset have no prefix.
                SingleClick = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "singleclick");
                InsetMode = childContext.GetOptionalString(VmlConstants.OfficeNamespace + "insetmode");

                if (childContext.ReaderLocalName != null)
                    extension = UnknownElementHelper.Read(childContext);
            }
        }

        /// <summary>
        /// Writes the attributes in the order they were read, then the stored extension through
        /// WriteOptionalElement. For a textbox read without inner content, null is passed there.
        /// </summary>
        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext childContext = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                childContext.SetOptionalString("id", Id);
                childContext.SetOptionalString("style", Style);
                childContext.SetOptionalString("inset", Inset);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "singleclick", SingleClick);
                childContext.SetOptionalString(VmlConstants.OfficeNamespace + "insetmode", InsetMode);

                childContext.WriteOptionalElement(extension);
            }
        }

        /// <summary>
        /// Plain id attribute of the textbox.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Style text is stored whole, not split into separate properties.
        /// </summary>
        public string Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Raw inset text, not parsed into numbers.
        /// </summary>
        public string Inset
        {
            get { return _inset; }
            set { _inset = value; }
        }

        /// <summary>
        /// Holds the Office-namespace singleclick attribute.
        /// </summary>
        public string SingleClick
        {
            get { return _singleclick; }
            set { _singleclick = value; }
        }

        /// <summary>
        /// Holds the Office-namespace insetmode attribute.
        /// </summary>
        public string InsetMode
        {
            get { return _insetmode; }
            set { _insetmode = value; }
        }
    }
}
