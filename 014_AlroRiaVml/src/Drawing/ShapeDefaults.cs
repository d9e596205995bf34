/*
 * Serializes the Office-namespace shapedefaults element. It has a fixed set of attributes followed
 * by child elements for fill, stroke, text box, shadow, skew, extrusion, callout, lock and two
 * color lists. ReadXml reads the attributes first, then loops over the children by local name and
 * stores each in its own field, so a later child with the same name replaces an earlier one.
 * WriteXml declares the Office namespace before opening the element, then writes the attributes
 * and children in a fixed order that ignores the order they were read in.
 */
using System;
using AlroRia.Vml.Serialization;
using AlroRia.Core.Serialization;

namespace AlroRia.Vml.Drawing
{
    class ShapeDefaults : IOfficeXmlSerializable
    {
        private Callout callout;
        private Ext? _Ext;
        private int? _spidmax;
        private string _style;
        /// <summary>
        /// The boolean fill attribute, kept apart from the Fill child in _fill because both share
        /// the name fill.
        /// </summary>
        private bool? _fillAttr;
        /// <summary>
        /// The stroke attribute, kept apart from the Stroke child in _stroke for the same reason.
        /// </summary>
        private bool? _strokeAttr;
        private string _fillcolor;
        private string _strokecolor;
        private bool? _allowincell;
        private TextBox _textbox;
        private Shadow _shadow;
        private Skew _skew;
        private Extrusion _extrusion;
        private Lock _lock;
        private ColorMru _colormru;
        private ColorMenu _colormenu;
        private Stroke _stroke;
        private Fill _fill;

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + "shapedefaults"))
            {
                _Ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _spidmax = r.GetOptionalInteger("spidmax");
                _style = r.GetOptionalString("style");
                _fillAttr = r.GetOptionalBoolean("fill");
                _fillcolor = r.GetOptionalString("fillcolor");
                _strokeAttr = r.GetOptionalBoolean("stroke");
                _strokecolor = r.GetOptionalString("strokecolor");
                // Unlike the other attributes, allowincell is qualified with the Office namespace,
                // on both read and write.
                _allowincell = r.GetOptionalBoolean(VmlConstants.OfficeNamespace + "allowincell");
                // The loop ends only when ReaderLocalName becomes null, so every branch must
                // consume the child it matches.
                while (r.ReaderLocalName != null)
                {
                    switch (r.ReaderLocalName)
                    {
                        // The case labels compare local names only, so the namespace prefix of a
                        // child plays no part in the match.
                        case "fill":
                            _fill = r.ReadElement<Fill>();
                            break;
                        case "stroke":
                            _stroke = r.ReadElement<Stroke>();
                            break;
                        case "textbox":
                            _textbox = r.ReadElement<TextBox>();
                            break;
                        case "shadow":
                            _shadow = r.ReadElement<Shadow>();
                            break;
                        case "skew":
                            _skew = r.ReadElement<Skew>();
                            break;
                        case "extrusion":
                            _extrusion = r.ReadElement<Extrusion>();
                            break;
                        case "callout":
                            this.callout = r.ReadElement<Callout>();
                            break;
                        case "lock":
                            _lock = r.ReadElement<Lock>();
                            break;
                        case "colormru":
                            _colormru = r.ReadElement<ColorMru>();
                            break;
                        case "colormenu":
                            _colormenu = r.ReadElement<ColorMenu>();
                            break;
                        // Any child name not listed stops the read with a NotImplementedException
                        // carrying that name. A new child type therefore needs a case here and a
                        // matching write below.
                        default:
                            throw new NotImplementedException(r.ReaderLocalName);
                    }
                }
            }
        }

        public void WriteXml(WriteContext context)
        {
            // The namespace is declared before Write opens the element, because both the element
            // name and allowincell use it.
            context.DeclareNamespace(VmlConstants.OfficeNamespace); 
            using (var w = context.Write(VmlConstants.OfficeNamespace + "shapedefaults"))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _Ext);
                w.SetOptionalInteger("spidmax", _spidmax);
                w.SetOptionalString("style", _style);
                w.SetOptionalBoolean("fill", _fillAttr);
                w.SetOptionalString("fillcolor", _fillcolor);
                w.SetOptionalBoolean("stroke", _strokeAttr);
                w.SetOptionalString("strokecolor", _strokecolor);
                w.SetOptionalBoolean(VmlConstants.OfficeNamespace + "allowincell", _allowincell);
                // Children are written in this fixed order, so a document whose children came in
                // another order is written back reordered.
                w.WriteOptionalElement(_fill); 
                w.WriteOptionalElement(_stroke); 
                w.WriteOptionalElement(this._textbox); 
                w.WriteOptionalElement(this._shadow); 
                w.WriteOptionalElement(this._skew); 
                w.WriteOptionalElement(this._extrusion); 
                w.WriteOptionalElement(this.callout);
                w.WriteOptionalElement(this._lock); 
                w.WriteOptionalElement(this._colormru); 
                w.WriteOptionalElement(this._colormenu); 
            }
        }
    }
}
