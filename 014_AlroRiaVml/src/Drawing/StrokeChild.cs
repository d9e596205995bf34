/*
 * Serializes a stroke description under an element name supplied by the caller, through
 * IOfficeXmlSerializableAs, so one class can back several element names. Every attribute is
 * optional and held in a nullable field or a string. Enum-valued attributes go through the enum
 * getters and setters, and the rest are stored as raw strings. ReadXmlAs and WriteXmlAs visit the
 * attributes in the same order, so adding an attribute means adding it to both methods.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    class StrokeChild:IOfficeXmlSerializableAs
    {
        private Ext? _ext;
        private bool? _on;
        /// <summary>
        /// Weight, the two colors and opacity stay as strings, so any units or color syntax are
        /// kept exactly as read.
        /// </summary>
        private string _weight;
        private string _color;
        private string _color2;
        private string _opacity;
        private StrokeLineStyle? _linestyle;
        /// <summary>
        /// The only double-valued attribute; it is read and written with the double getter and
        /// setter.
        /// </summary>
        private double? _miterlimit;
        private StrokeJoinStyle? _joinstyle;
        private StrokeEndCap? _endcap;
        /// <summary>
        /// dashstyle is a string rather than an enum, so its value is passed through without being
        /// mapped to a fixed set.
        /// </summary>
        private string _dashstyle;
        private bool? _insetpen;
        private FillType? _filltype;
        private string _src;
        private ImageAspect? _imageaspect;
        private string _imagesize;
        private bool? _imagealignshape;
        /// <summary>
        /// The start and end arrows each use three attributes of the same three enum types; the two
        /// groups differ only in their start or end prefix.
        /// </summary>
        private StrokeArrowType? _startarrow;
        private StrokeArrowWidth? _startarrowwidth;
        private StrokeArrowLength? _startarrowlength;
        private StrokeArrowType? _endarrow;
        private StrokeArrowWidth? _endarrowwidth;
        private StrokeArrowLength? _endarrowlength;
        private string _href;
        private string _althref;
        private string _title;
        private bool? _forcedash;

        /// <summary>
        /// name is the element to open; passing the same name to WriteXmlAs keeps a round trip
        /// under one element name.
        /// </summary>
        public void ReadXmlAs(string name, ReadContext context)
        {
            using (var r = context.Read(name))
            {
                // ext is looked up in the VML namespace; the rest are
                // looked up unqualified. The write side must use the same names.
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _on = r.GetOptionalBoolean("on");
                _weight = r.GetOptionalString("weight");
                _color = r.GetOptionalString("color");
                _color2 = r.GetOptionalString("color2");
                _opacity = r.GetOptionalString("opacity");
                _linestyle = r.GetOptionalEnum<StrokeLineStyle>("linestyle");
                _miterlimit = r.GetOptionalDouble("miterlimit");
                _joinstyle = r.GetOptionalEnum<StrokeJoinStyle>("joinstyle");
                _endcap = r.GetOptionalEnum<StrokeEndCap>("endcap");
                _dashstyle = r.GetOptionalString("dashstyle");
                _insetpen = r.GetOptionalBoolean("insetpen");
                _filltype = r.GetOptionalEnum<FillType>("filltype");
                _src = r.GetOptionalString("src");
                _imageaspect = r.GetOptionalEnum<ImageAspect>("imageaspect");
                _imagesize = r.GetOptionalString("imagesize");
                _imagealignshape = r.GetOptionalBoolean("imagealignshape");
                _startarrow = r.GetOptionalEnum<StrokeArrowType>(
                "startarrow");
                _startarrowwidth = r.GetOptionalEnum<StrokeArrowWidth>(
                    "startarrowwidth");
                _startarrowlength = r.GetOptionalEnum<StrokeArrowLength>(
                    "startarrowlength");
                _endarrow = r.GetOptionalEnum<StrokeArrowType>(
                    "endarrow");
                _endarrowwidth = r.GetOptionalEnum<StrokeArrowWidth>(
                    "endarrowwidth");
                _endarrowlength = r.GetOptionalEnum<StrokeArrowLength>(
                    "endarrowlength"); 
                _href = r.GetOptionalString("href");
                _althref = r.GetOptionalString("althref");
                _title = r.GetOptionalString("title"); 
                _forcedash = r.GetOptionalBoolean("forcedash"); 
            }
        }

        /// <summary>
        /// Mirrors ReadXmlAs attribute for attribute. The name argument decides which element is
        /// written, so callers pass the one they read with.
        /// </summary>
        public void WriteXmlAs(string name, WriteContext context)
        {
            using (var w = context.Write(name))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.SetOptionalBoolean("on", _on);
                w.SetOptionalString("weight", _weight);
                w.SetOptionalString("color", _color);
                w.SetOptionalString("color2", _color2);
                w.SetOptionalString("opacity", _opacity);
                w.SetOptionalEnum<StrokeLineStyle>("linestyle", _linestyle);
                w.SetOptionalDouble("miterlimit", _miterlimit);
                w.SetOptionalEnum<StrokeJoinStyle>("joinstyle", _joinstyle);
                w.SetOptionalEnum<StrokeEndCap>("endcap", _endcap);
                w.SetOptionalString("dashstyle", _dashstyle);
                w.SetOptionalBoolean("insetpen", _insetpen);
                w.SetOptionalEnum<FillType>("filltype", _filltype);
                w.SetOptionalString("src", _src);
                w.SetOptionalEnum<ImageAspect>("imageaspect", _imageaspect);
                w.SetOptionalString("imagesize", _imagesize);
                w.SetOptionalBoolean("imagealignshape", _imagealignshape);
                // Start-arrow attributes are written before end-arrow ones, matching the read
                // order.
                w.SetOptionalEnum<StrokeArrowType>("startarrow", _startarrow);
                w.SetOptionalEnum<StrokeArrowWidth>("startarrowwidth", _startarrowwidth);
                w.SetOptionalEnum<StrokeArrowLength>("startarrowlength", _startarrowlength);
                w.SetOptionalEnum<StrokeArrowType>("endarrow", _endarrow);
                w.SetOptionalEnum<StrokeArrowWidth>("endarrowwidth", _endarrowwidth);
                w.SetOptionalEnum<StrokeArrowLength>("endarrowlength", _endarrowlength);
                w.SetOptionalString("href", _href);
                w.SetOptionalString("althref", _althref);
                w.SetOptionalString("title", _title);
                w.SetOptionalBoolean("forcedash", _forcedash);
            }
        }
    }
}
