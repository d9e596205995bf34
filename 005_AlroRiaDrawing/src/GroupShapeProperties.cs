using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The visual properties of a group ("grpSpPr"): its transform, which maps the children's
    /// coordinates, and the fill, effects and 3D scene its children may take. Children are
    /// DrawingML, like those of spPr.
    /// </summary>
    public class GroupShapeProperties : IOfficeXmlSerializable
    {
        private string bwMode;
        private Transform2D xfrm;
        private FillProperties fill;
        private EffectProperties effect;
        private Scene3D scene3d;
        private OfficeArtExtensionList extLst;

        public string BlackWhiteMode { get { return bwMode; } set { bwMode = value; } }

        /// <summary>
        /// Created on first use, for a group built in code.
        /// </summary>
        public Transform2D Transform
        {
            get
            {
                if (xfrm == null)
                    xfrm = new Transform2D();
                return xfrm;
            }
            set { xfrm = value; }
        }

        public FillProperties FillProperties { get { return fill; } set { fill = value; } }
        public EffectProperties EffectProperties { get { return effect; } set { effect = value; } }
        public Scene3D Scene3D { get { return scene3d; } set { scene3d = value; } }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("grpSpPr"))
            {
                bwMode = c.GetOptionalString("bwMode");
                xfrm = c.ReadOptionalElement<Transform2D>("xfrm");
                fill = FillProperties.ReadFillProperties(c);
                effect = EffectProperties.ReadEffectProperties(c);
                scene3d = c.ReadOptionalElement<Scene3D>("scene3d");
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.WriteAndSwitch("grpSpPr", DrawingConstants.DrawingNamespace))
            {
                c.SetOptionalString("bwMode", bwMode);
                c.WriteOptionalElement(xfrm);
                c.WriteOptionalElement(fill);
                c.WriteOptionalElement(effect);
                c.WriteOptionalElement(scene3d);
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
