using System;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// Ties the fill editor to a shape. Subclasses say how a fill is set, which type it has and
    /// which colour it shows.
    /// </summary>
    internal abstract class ShapeFillFormatterBase
    {
        private readonly IShape _model;

        protected ShapeFillFormatterBase(IShape model)
        {
            _model = model;
        }

        protected IShape Model
        {
            get { return _model; }
        }

        public abstract ColorBase SelectedColor { get; set; }

        protected abstract void SetFill(LineFillProperties fill);

        protected abstract Type GetFillType();

        /// <summary>
        /// A shape without shape properties gets new empty ones, so a fill can always be set.
        /// </summary>
        protected ShapeProperties EnsureShapeProperties()
        {
            if (Model.ShapeProperties == null)
                Model.ShapeProperties = new ShapeProperties();
            return Model.ShapeProperties;
        }
    }
}
