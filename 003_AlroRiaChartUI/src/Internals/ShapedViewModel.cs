namespace AlroRia.Chart.UI.Internals
{
    using AlroRia.Core.Notification;
    using AlroRia.Drawing;

    /// <summary>
    /// What a properties page edits of a chart element that has a shape: its ShapeProperties, and
    /// the colours of its solid fill and line.
    /// </summary>
    public class ShapedViewModel : ViewModelBase
    {
        public ShapedViewModel(IShape shape)
        {
            Shape = shape;
        }

        public IShape Shape { get; private set; }

        public ShapeProperties ShapeProperties
        {
            get { return Shape.ShapeProperties; }
            set { Shape.ShapeProperties = value; notifyPropertyChanged("ShapeProperties"); }
        }

        /// <summary>
        /// The colour of the shape's solid fill, null for none or another fill; setting a colour
        /// gives the shape a solid fill of it. A list that does not hold the colour shown (one
        /// read from a file) gives back null, which changes nothing.
        /// </summary>
        public ColorBase FillColor
        {
            get { return colorOf(ShapeProperties == null ? null : ShapeProperties.FillProperties); }
            set
            {
                if (value == null)
                    return;
                ensureShapeProperties().FillProperties = new SolidColorFillProperties(value);
                notifyPropertyChanged("FillColor");
            }
        }

        /// <summary>
        /// The colour of the shape's line, as FillColor is of its fill.
        /// </summary>
        public ColorBase LineColor
        {
            get { return colorOf(ShapeProperties == null || ShapeProperties.LineProperties == null ? null : ShapeProperties.LineProperties.LineFillProperties); }
            set
            {
                if (value == null)
                    return;
                var properties = ensureShapeProperties();
                if (properties.LineProperties == null)
                    properties.LineProperties = new LineProperties();
                properties.LineProperties.LineFillProperties = new SolidColorFillProperties(value);
                notifyPropertyChanged("LineColor");
            }
        }

        static ColorBase colorOf(FillProperties fill)
        {
            var solid = fill as SolidColorFillProperties;
            return solid == null ? null : solid.Color;
        }

        ShapeProperties ensureShapeProperties()
        {
            if (ShapeProperties == null)
                ShapeProperties = new ShapeProperties();
            return ShapeProperties;
        }
    }
}
