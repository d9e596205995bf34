/*
 * Represents a shape fill read from and written to XML, and turns it into a WPF Brush.
 * ReadFillProperties looks at the element the reader is on, creates the matching derived fill and
 * lets it read itself. The explicit serialization methods forward to the abstract core methods, so
 * each derived fill handles its own element. Property changes are raised through
 * NotifyPropertyChanged.
 */
using AlroRia.Core.Serialization;
using System.ComponentModel;
using System.Windows.Media;

namespace AlroRia.Drawing
{
    public abstract class FillProperties : IOfficeXmlSerializable, INotifyPropertyChanged
    {
        
        internal abstract void ReadXmlCore(ReadContext context);

        internal abstract void WriteXmlCore(WriteContext context);

        /// <summary>
        /// The color scheme is passed in so derived fills can resolve their colors against it when
        /// building the brush.
        /// </summary>
        internal abstract Brush ToBrush(ColorScheme colorScheme);

        #region IOfficeXmlSerializable Members

        /// <summary>
        /// Explicit implementation, so serialization code reaches the derived reader only through
        /// the interface.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            ReadXmlCore(context);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            // Do not call before or after element in ReadXmlCore, etc overrides; derivatives
            // must write a start element themselves since they're not named "fill".
            WriteXmlCore(context);
        }
        #endregion

        /// <summary>
        /// The reader must already be on the fill element, and its local name picks the type, for
        /// example "gradFill" gives a GradientFillProperties. Any other name returns null without
        /// reading, so callers must check for null.
        /// </summary>
        public static FillProperties ReadFillProperties(ReadContext c)
        {
            switch (c.ReaderLocalName)
            {
                case "solidFill":
                    var solidColorFill = new SolidColorFillProperties();
                    solidColorFill.ReadXmlCore(c);
                    return solidColorFill;
                case "gradFill":
                    var gradientFill = new GradientFillProperties();
                    gradientFill.ReadXmlCore(c);
                    return gradientFill;
                case "noFill":
                    var noFill = new NoFillProperties();
                    noFill.ReadXmlCore(c);
                    return noFill;
                case "blipFill":
                    var blipFillProperties = new BlipFillProperties();
                    blipFillProperties.ReadXmlCore(c);
                    return blipFillProperties;
                case "pattFill":
                    var patternFill = new PatternFillProperties();
                    patternFill.ReadXmlCore(c);
                    return patternFill;
                case "grpFill":
                    var groupFillProperties = new GroupFillProperties();
                    groupFillProperties.ReadXmlCore(c);
                    return groupFillProperties;
                default:
                    return null;
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        internal void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied first so that a subscriber removed between the check and the
            // call cannot cause a null reference.
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
