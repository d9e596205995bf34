/*
 * Adapts a shape model's fill for the UI, reading and writing the fill on Model.ShapeProperties
 * through the overrides the base class calls.
 */
using System;
using AlroRia.UI;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// This class determines how the model interacts with the UI
    /// </summary>
    internal class ShapeFillFormatter : ShapeFillFormatterBase
    {
        public ShapeFillFormatter(IShape model)
            : base(model)
        {
        }

        protected override void SetFill(LineFillProperties fill)
        {
            EnsureShapeProperties().FillProperties = fill;
        }

        public override ColorBase SelectedColor
        {
            get
            {
                // Reading walks Model.ShapeProperties directly and returns null at the first
                // missing link, so the getter never goes through EnsureShapeProperties as the
                // setter does.
                if (Model.ShapeProperties == null)
                    return null;
                if (Model.ShapeProperties.FillProperties == null)
                    return null;
                // Any fill that is not a SolidColorFillProperties also yields null here.
                var solidColorFillProperties = Model.ShapeProperties.FillProperties as SolidColorFillProperties;
                if (solidColorFillProperties == null)
                    return null;
                return solidColorFillProperties.Color;
            }

            set
            {
                // A null color clears the fill; any other color replaces the whole fill with a new
                // solid fill.
                if (value == null)
                    EnsureShapeProperties().FillProperties = null;
                else
                    EnsureShapeProperties().FillProperties = new SolidColorFillProperties(value);
            }
        }

        public FillProperties FillProperties
        {
            get { return EnsureShapeProperties().FillProperties; }
        }

        /// <summary>
        /// Returns null when either the properties or the fill is absent, otherwise the runtime
        /// type of the fill.
        /// </summary>
        protected override Type GetFillType()
        {
            if (Model.ShapeProperties == null)
                return null;
            if (Model.ShapeProperties.FillProperties == null)
                return null;
            return Model.ShapeProperties.FillProperties.GetType();
        }

        public ShapeProperties ShapeProperties
        {
            get { return EnsureShapeProperties(); }
        }
    }
}
