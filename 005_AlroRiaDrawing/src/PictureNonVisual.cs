/*
 * Reads and writes "nvPicPr": a required cNvPr followed by a required cNvPicPr. The attribute and
 * children of cNvPicPr are held on this class rather than on a separate object. cNvPicPr is
 * handled inside the same scope right after cNvPr, so that order is fixed on both sides.
 * preferRelativeResize defaults to true and is omitted on write when true.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The non-visual part of a picture ("nvPicPr"): the drawing properties, then the picture
    /// properties ("cNvPicPr") with whether resizing keeps the original size as reference and the
    /// picture's locks.
    /// </summary>
    public class PictureNonVisual : IOfficeXmlSerializable
    {
        /// <summary>
        /// Created so that a new picture has drawing properties to hold its name and id. ReadXml
        /// replaces it.
        /// </summary>
        private NonVisualDrawingProperties cNvPr = new NonVisualDrawingProperties();
        private bool preferRelativeResize = true;
        private PictureLocking picLocks;
        /// <summary>
        /// Not exposed as a property. It is kept so the extensions are written back.
        /// </summary>
        private OfficeArtExtensionList extLst;

        public NonVisualDrawingProperties NonVisualDrawingProps
        {
            get { return cNvPr; }
            set { cNvPr = value; }
        }

        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        public PictureLocking Locking
        {
            get { return picLocks; }
            set { picLocks = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("nvPicPr"))
            {
                NonVisualDrawingProps = c.ReadElement<NonVisualDrawingProperties>();
                // cNvPicPr is read with Read rather than as an optional element, and it is always
                // written. A picture with default values and no locks still gets an empty
                // cNvPicPr.
                using (ReadContext p = c.Read("cNvPicPr"))
                {
                    PreferRelativeResize = p.GetOptionalBoolean("preferRelativeResize", true);
                    Locking = p.ReadOptionalElement<PictureLocking>("picLocks");
                    extLst = p.ReadOptionalElement<OfficeArtExtensionList>("extLst");
                }
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("nvPicPr"))
            {
                c.WriteElement(NonVisualDrawingProps);
                // Like cNvPr, the children go out under the drawing namespace.
                using (WriteContext p = c.WriteAndSwitch("cNvPicPr", DrawingConstants.DrawingNamespace))
                {
                    p.SetOptionalBoolean("preferRelativeResize", PreferRelativeResize, true);
                    p.WriteOptionalElement(Locking);
                    p.WriteOptionalElement(extLst);
                }
            }
        }
    }
}
