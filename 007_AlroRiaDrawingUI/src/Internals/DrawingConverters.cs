using System.Windows.Data;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// Shared converter instances of the drawing views.
    /// </summary>
    internal static class DrawingConverters
    {
        private static readonly EffectConverter _effectConverter = new EffectConverter();

        public static IMultiValueConverter EffectConverter
        {
            get { return _effectConverter; }
        }
    }
}
