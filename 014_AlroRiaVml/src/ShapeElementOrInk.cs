using AlroRia.Vml.Drawing;

namespace AlroRia.Vml
{
    /// <summary>
    /// One child of a polyline: either ink or another shape element, so both kinds share one list
    /// and keep their order.
    /// </summary>
    internal class ShapeElementOrInk
    {
        private readonly Ink _ink;
        private readonly ShapeElement _element;

        public ShapeElementOrInk(Ink ink)
        {
            _ink = ink;
        }

        public ShapeElementOrInk(ShapeElement element)
        {
            _element = element;
        }

        /// <summary>
        /// The ink, or null when this entry holds another element.
        /// </summary>
        public Ink Ink
        {
            get { return _ink; }
        }

        /// <summary>
        /// The shape element, or null when this entry holds ink.
        /// </summary>
        public ShapeElement Element
        {
            get { return _element; }
        }
    }
}
