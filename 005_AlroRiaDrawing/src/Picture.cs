/*
 * Models a "pic" drawing object and supplies WPF with its image. The picture owns its non-visual
 * part, an optional blip fill, shape properties and an optional style, which are read and written
 * in that order. Name and NavigationId read through to the drawing properties of the non-visual
 * part. The decoded image is cached in source: the bitmap constructor fills it directly, setting
 * BlipFillProperties clears it, and the Source getter decodes it again from the blip on next use.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A picture ("pic"): its non-visual properties, the image fill and the shape properties of its
    /// frame. Name and NavigationId are the name and id of its drawing properties.
    /// </summary>
    public class Picture : ShapeBase
    {
        private string macro;
        private bool fPublished;
        /// <summary>
        /// Created up front so that Name and NavigationId work on a new picture. Both dereference
        /// this object and its drawing properties, so neither may be null.
        /// </summary>
        private PictureNonVisual nvPicPr = new PictureNonVisual();
        private BlipFillProperties blipFill;
        private ShapeProperties spPr = new ShapeProperties();
        private ShapeStyle style;
        /// <summary>
        /// A display setting only, Fill by default. It is neither read nor written.
        /// </summary>
        private Stretch stretch = Stretch.Fill;
        private ImageSource source;

        public Picture()
        {
        }

        /// <summary>
        /// A picture of the bitmap, kept as PNG and stretched over its frame.
        /// </summary>
        public Picture(BitmapSource bitmap)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                BlipFillProperties = new BlipFillProperties { Blip = new Blip(stream.ToArray(), ".png"), FillModeProperties = new StretchModeProperties() };
            }
            // Assigned after BlipFillProperties because that setter clears the cache. This keeps
            // the given bitmap instead of decoding the PNG again.
            source = bitmap;
        }

        public override ShapeProperties ShapeProperties
        {
            get { return spPr; }
            set { spPr = value; NotifyPropertyChanged("ShapeProperties"); }
        }

        public PictureNonVisual PictureNonVisual
        {
            get { return nvPicPr; }
            set { nvPicPr = value; }
        }

        public BlipFillProperties BlipFillProperties
        {
            get { return blipFill; }
            // Clearing the cache makes the next Source get decode the new blip, and the
            // notification tells bound views to fetch it.
            set { blipFill = value; source = null; NotifyPropertyChanged("Source"); }
        }

        public ShapeStyle ShapeStyle
        {
            get { return style; }
            set { style = value; }
        }

        public string Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        public bool Published
        {
            get { return fPublished; }
            set { fPublished = value; }
        }

        public string Name
        {
            get { return PictureNonVisual.NonVisualDrawingProps.Name; }
            set { PictureNonVisual.NonVisualDrawingProps.Name = value; NotifyPropertyChanged("Name"); }
        }

        public int NavigationId
        {
            // The id is a uint and is cast to int here and back to uint in the setter. An id above
            // int.MaxValue therefore comes out negative, and setting -1 stores 4294967295.
            get { return (int)PictureNonVisual.NonVisualDrawingProps.Id; }
            set { PictureNonVisual.NonVisualDrawingProps.Id = (uint)value; }
        }

        /// <summary>
        /// How the image fills the frame on screen; not written.
        /// </summary>
        public Stretch Stretch
        {
            get { return stretch; }
            set { stretch = value; NotifyPropertyChanged("Stretch"); }
        }

        /// <summary>
        /// The image, decoded from the blip on first use.
        /// </summary>
        public ImageSource Source
        {
            get
            {
                // With no blip fill, or when the blip yields no image, source stays null and every
                // get tries again.
                if (source == null && BlipFillProperties != null)
                    source = BlipFillProperties.ImageSource;
                return source;
            }
        }

        /// <summary>
        /// The image's own size in device-independent pixels, 0 without an image.
        /// </summary>
        public double DesiredWidth
        {
            // Both desired sizes go through Source, so reading them can trigger the first decode.
            get { return Source == null ? 0 : Source.Width; }
        }

        public double DesiredHeight
        {
            get { return Source == null ? 0 : Source.Height; }
        }

        protected override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("pic"))
            {
                Macro = c.GetOptionalString("macro");
                Published = c.GetOptionalBoolean("fPublished", false);
                PictureNonVisual = c.ReadElement<PictureNonVisual>();
                // Assigning through the setter clears any cached image and raises the Source
                // notification, so a re-read picture shows its new blip.
                BlipFillProperties = c.ReadOptionalElement<BlipFillProperties>("blipFill");
                ShapeProperties = c.ReadElement<ShapeProperties>();
                ShapeStyle = c.ReadOptionalElement<ShapeStyle>("style");
            }
        }

        protected override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("pic"))
            {
                c.SetOptionalString("macro", Macro);
                c.SetOptionalBoolean("fPublished", Published, false);
                c.WriteElement(PictureNonVisual);
                c.WriteOptionalElement(BlipFillProperties);
                c.WriteElement(ShapeProperties);
                c.WriteOptionalElement(ShapeStyle);
            }
        }
    }
}
