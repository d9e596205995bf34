/*
 * Abstract base for shapes, exposing rotation, width and height read from the shape properties'
 * transform. Derived classes supply the properties and the XML reading and writing; ReadXml and
 * WriteXml only forward to them. Width and Height setters raise change notifications.
 */
using AlroRia.Core.Serialization;
using System.Windows.Media.Effects;
using System.ComponentModel;

namespace AlroRia.Drawing
{
    public abstract class ShapeBase : IAnchored, IOfficeXmlSerializable, INotifyPropertyChanged
    {
        public abstract ShapeProperties ShapeProperties
        {
            get;
            set;
        }

        public double RotationAngle
        {
            get
            {
                // Reports 0 when there is no transform instead of reading through SafeXfrm.
                if (this.ShapeProperties.Xfrm == null)
                    return 0;
                else
                    return this.ShapeProperties.SafeXfrm.RotationAngle;
            }
            set
            {
                this.ShapeProperties.SafeXfrm.RotationAngle = value;
            }
        }

        public double? Width
        {
            get
            {
                if (this.ShapeProperties.Xfrm == null)
                    return null;
                else
                    return this.ShapeProperties.SafeXfrm.Size.Width;
            }
            set
            {
                // A null assignment is ignored: the size is kept and no notification is raised.
                if (!value.HasValue)
                    return;
                this.ShapeProperties.SafeXfrm.Size.Width = value.Value;
                NotifyPropertyChanged("Width");
            }
        }

        public double? Height
        {
            get
            {
                if (this.ShapeProperties.Xfrm == null)
                    return null;
                else
                    return this.ShapeProperties.SafeXfrm.Size.Height;
            }
            set
            {
                if (!value.HasValue)
                    return;
                this.ShapeProperties.SafeXfrm.Size.Height = value.Value;
                NotifyPropertyChanged("Height");
            }
        }

        #region IOfficeXmlSerializable Methods
        public void ReadXml(ReadContext context)
        {
            ReadXmlCore(context);
        }
        protected abstract void ReadXmlCore(ReadContext context);
        public void WriteXml(WriteContext context)
        {
            WriteXmlCore(context);
        }
        protected abstract void WriteXmlCore(WriteContext context);
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Returns null when there are no shape properties or the effect properties are not an
        /// EffectList.
        /// </summary>
        public System.Windows.Media.Effects.BitmapEffect BitmapEffect(ColorScheme colorScheme)
        {
            if (this.ShapeProperties == null) return null;
            EffectList el = this.ShapeProperties.EffectProperties as EffectList;
            if (el == null) return null;
            return el.BitmapEffect(colorScheme);
        }

        #region METHODS
        protected void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that it cannot become null between the check and
            // the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
