using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A picture fill ("blipFill"): the image, the part of it used, and how it fills the shape,
    /// tiled or stretched. A picture's blipFill takes the picture's namespace; its children are
    /// DrawingML.
    /// </summary>
    public class BlipFillProperties : FillProperties
    {
        private int? dpi;
        private bool? rotWithShape;
        private Blip blip;
        private GeometryRelativeRectangle srcRect;
        private FillModeProperties fillMode;

        public Blip Blip { get { return blip; } set { blip = value; } }
        public FillModeProperties FillModeProperties { get { return fillMode; } set { fillMode = value; } }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("blipFill"))
            {
                dpi = c.GetOptionalInteger("dpi");
                rotWithShape = c.GetOptionalBoolean("rotWithShape");
                blip = c.ReadOptionalElement<Blip>("blip");
                srcRect = c.ReadOptionalElementAs<GeometryRelativeRectangle>("srcRect");
                fillMode = FillModeProperties.ReadOptionalFillModeProperties(c);
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.WriteAndSwitch("blipFill", DrawingConstants.DrawingNamespace))
            {
                c.SetOptionalInteger("dpi", dpi);
                c.SetOptionalBoolean("rotWithShape", rotWithShape);
                c.WriteOptionalElement(blip);
                c.WriteOptionalElementAs(srcRect, "srcRect");
                c.WriteOptionalElement(fillMode);
            }
        }

        /// <summary>
        /// The image decoded from its bytes, or null without an image.
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                if (Blip == null || Blip.Bytes == null)
                    return null;
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(Blip.Bytes);
                image.EndInit();
                return image;
            }
        }

        internal override Brush ToBrush(ColorScheme colorScheme)
        {
            var source = ImageSource;
            if (source == null)
                return null;
            var brush = new ImageBrush(source);
            if (FillModeProperties != null)
                FillModeProperties.Apply(brush);
            return brush;
        }
    }
}
