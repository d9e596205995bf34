/*
 * Holds how the text of a shape's body is laid out, and round-trips it through an Office Open XML
 * bodyPr element. ReadXml copies each attribute into a nullable field and then reads the optional
 * children. WriteXml writes the same fields back in the same order. A field left null by reading
 * is skipped on writing, so absent attributes stay absent. Only the rotation and the 3D and flat
 * text children have properties; the other fields are set only by ReadXml.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// How the text of a body is laid out ("bodyPr"): rotation, overflow, direction, wrapping,
    /// insets in EMU, columns and anchoring, then the autofit and the 3D of the text. Each
    /// attribute is null when not given, so only what was read is written back.
    /// </summary>
    public class TextBodyProperties : IOfficeXmlSerializable
    {
        /// <summary>
        /// A value of 5400000 is 90 degrees.
        /// </summary>
        private int? rot;
        private bool? spcFirstLastPara;
        // vert: horz, vert, vert270, wordArtVert, eaVert ...; wrap: none or square; anchor: t, ctr, b, just or dist.
        private string vertOverflow, horzOverflow, vert, wrap, anchor;
        /// <summary>
        /// Insets are in EMU at 914400 to the inch, so 91440 is a tenth of an inch; numCol counts
        /// columns and spcCol is the gap between them.
        /// </summary>
        private int? lIns, tIns, rIns, bIns, numCol, spcCol;
        /// <summary>
        /// Three-state flags: false is written back as false, while null writes nothing, so the two
        /// stay distinct on a round trip.
        /// </summary>
        private bool? rtlCol, fromWordArt, anchorCtr, forceAA, upright, compatLnSpc;
        /// <summary>
        /// Read by TextAutofit.ReadAutofit instead of by a fixed element name, and written back
        /// like the other children.
        /// </summary>
        private TextAutofit autofit;
        private Scene3D scene3d;
        private Shape3D sp3d;
        private FlatText flatTx;
        private OfficeArtExtensionList extLst;

        /// <summary>
        /// In 60000ths of a degree.
        /// </summary>
        public int? Rotation { get { return rot; } set { rot = value; } }
        public Scene3D Scene3D { get { return scene3d; } set { scene3d = value; } }
        public Shape3D Shape3D { get { return sp3d; } set { sp3d = value; } }
        public FlatText FlatText { get { return flatTx; } set { flatTx = value; } }

        /// <summary>
        /// All attributes are taken first, while bodyPr is the current element. The children then
        /// follow in the order they must appear, because each read looks only at the reader's
        /// current element, so reading one out of order would miss it.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read("bodyPr"))
            {
                rot = c.GetOptionalInteger("rot");
                spcFirstLastPara = c.GetOptionalBoolean("spcFirstLastPara");
                vertOverflow = c.GetOptionalString("vertOverflow");
                horzOverflow = c.GetOptionalString("horzOverflow");
                vert = c.GetOptionalString("vert");
                wrap = c.GetOptionalString("wrap");
                lIns = c.GetOptionalInteger("lIns");
                tIns = c.GetOptionalInteger("tIns");
                rIns = c.GetOptionalInteger("rIns");
                bIns = c.GetOptionalInteger("bIns");
                numCol = c.GetOptionalInteger("numCol");
                spcCol = c.GetOptionalInteger("spcCol");
                rtlCol = c.GetOptionalBoolean("rtlCol");
                fromWordArt = c.GetOptionalBoolean("fromWordArt");
                anchor = c.GetOptionalString("anchor");
                anchorCtr = c.GetOptionalBoolean("anchorCtr");
                forceAA = c.GetOptionalBoolean("forceAA");
                upright = c.GetOptionalBoolean("upright");
                compatLnSpc = c.GetOptionalBoolean("compatLnSpc");
                // A preset text warp is not kept.
                c.WarnIf("prstTxWarp");
                // The warp is stored nowhere, so WriteXml has nothing to write for it and a round
                // trip drops it.
                autofit = TextAutofit.ReadAutofit(c);
                scene3d = c.ReadOptionalElement<Scene3D>("scene3d");
                sp3d = c.ReadOptionalElement<Shape3D>("sp3d");
                flatTx = c.ReadOptionalElement<FlatText>("flatTx");
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        /// <summary>
        /// Mirrors ReadXml: attributes first, then children in the same order, with a null field or
        /// child writing nothing.
        /// </summary>
        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write("bodyPr"))
            {
                c.SetOptionalInteger("rot", rot);
                c.SetOptionalBoolean("spcFirstLastPara", spcFirstLastPara);
                c.SetOptionalString("vertOverflow", vertOverflow);
                c.SetOptionalString("horzOverflow", horzOverflow);
                c.SetOptionalString("vert", vert);
                c.SetOptionalString("wrap", wrap);
                c.SetOptionalInteger("lIns", lIns);
                c.SetOptionalInteger("tIns", tIns);
                c.SetOptionalInteger("rIns", rIns);
                c.SetOptionalInteger("bIns", bIns);
                c.SetOptionalInteger("numCol", numCol);
                c.SetOptionalInteger("spcCol", spcCol);
                c.SetOptionalBoolean("rtlCol", rtlCol);
                c.SetOptionalBoolean("fromWordArt", fromWordArt);
                c.SetOptionalString("anchor", anchor);
                c.SetOptionalBoolean("anchorCtr", anchorCtr);
                c.SetOptionalBoolean("forceAA", forceAA);
                c.SetOptionalBoolean("upright", upright);
                c.SetOptionalBoolean("compatLnSpc", compatLnSpc);
                c.WriteOptionalElement(autofit);
                c.WriteOptionalElement(scene3d);
                c.WriteOptionalElement(sp3d);
                c.WriteOptionalElement(flatTx);
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
