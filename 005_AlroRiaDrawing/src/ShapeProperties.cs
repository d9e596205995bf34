/*
 * Holds a shape's visual properties as optional parts and reads and writes them as one spPr
 * element. The parts go in the order bwMode, xfrm, geometry, fill, ln, effects, scene3d, sp3d and
 * extLst. Geometry, fill and effects each come from a factory on their base type, since each can
 * be one of several element kinds; the rest are read by element name. Setting the transform,
 * geometry, fill, line or effects raises a change notification for bound views, while setting
 * bwMode or the 3D parts does not.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The visual properties of a shape ("spPr"): transform, geometry, fill, line, effects and 3D.
    /// The element takes its owner's namespace while its children are DrawingML. Every part is
    /// optional and null when absent.
    /// </summary>
    public class ShapeProperties : ViewModelBase, IOfficeXmlSerializable
    {
        /// <summary>
        /// Kept as the raw attribute text; its value is not checked against any list.
        /// </summary>
        private string bwMode;
        private Transform2D xfrm;
        private Geometry geometry;
        private FillProperties fill;
        private LineProperties ln;
        private EffectProperties effect;
        private Scene3D scene3d;
        private Shape3D sp3d;
        /// <summary>
        /// The extension list has no property and is kept only to be written back.
        /// </summary>
        private OfficeArtExtensionList extLst;

        public string BlackWhiteMode
        {
            get { return bwMode; }
            set { bwMode = value; }
        }

        public Transform2D Xfrm
        {
            get { return xfrm; }
            set { xfrm = value; notifyPropertyChanged("Xfrm"); }
        }

        /// <summary>
        /// Creates the transform on first use, for callers that set a size or rotation.
        /// </summary>
        public Transform2D SafeXfrm
        {
            get
            {
                // Goes through the Xfrm setter rather than the field, so bound views are told
                // about the new transform.
                if (xfrm == null)
                    Xfrm = new Transform2D();
                return xfrm;
            }
        }

        public Geometry Geometry
        {
            get { return geometry; }
            set { geometry = value; notifyPropertyChanged("Geometry"); }
        }

        public FillProperties FillProperties
        {
            get { return fill; }
            set { fill = value; notifyPropertyChanged("FillProperties"); }
        }

        public LineProperties LineProperties
        {
            get { return ln; }
            set { ln = value; notifyPropertyChanged("LineProperties"); }
        }

        public EffectProperties EffectProperties
        {
            get { return effect; }
            set { effect = value; notifyPropertyChanged("EffectProperties"); }
        }

        public Scene3D Scene3D
        {
            get { return scene3d; }
            set { scene3d = value; }
        }

        public Shape3D Shape3D
        {
            get { return sp3d; }
            set { sp3d = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            // Fields are assigned directly instead of through the setters, so reading raises no
            // change notifications.
            using (ReadContext c = context.Read("spPr"))
            {
                bwMode = c.GetOptionalString("bwMode");
                xfrm = c.ReadOptionalElement<Transform2D>("xfrm");
                // The factory looks at the current element and returns whichever geometry kind it
                // finds there, so geometry has no fixed element name here.
                geometry = Geometry.ReadGeometry(c);
                fill = FillProperties.ReadFillProperties(c);
                ln = c.ReadOptionalElement<LineProperties>("ln");
                effect = EffectProperties.ReadEffectProperties(c);
                scene3d = c.ReadOptionalElement<Scene3D>("scene3d");
                sp3d = c.ReadOptionalElement<Shape3D>("sp3d");
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            // Writes the parts in the same order ReadXml reads them, so the output reads back into
            // the same parts.
            using (WriteContext c = context.WriteAndSwitch("spPr", DrawingConstants.DrawingNamespace))
            {
                c.SetOptionalString("bwMode", bwMode);
                c.WriteOptionalElement(xfrm);
                c.WriteOptionalElement(geometry);
                c.WriteOptionalElement(fill);
                c.WriteOptionalElement(ln);
                c.WriteOptionalElement(effect);
                c.WriteOptionalElement(scene3d);
                c.WriteOptionalElement(sp3d);
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
