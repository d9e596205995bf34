namespace AlroRia.Chart.UI.Internals
{
    using AlroRia.Core.Notification;
    using AlroRia.Drawing;

    /// <summary>
    /// What a properties page edits of a chart element that has a shape: its ShapeProperties.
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
    }
}
