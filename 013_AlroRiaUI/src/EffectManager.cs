using System.Windows.Media.Effects;

namespace AlroRia.UI
{
    /// <summary>
    /// Effects the templates apply where the application allows them; setting one to null turns it
    /// off for the elements loaded from then on.
    /// </summary>
    public static class EffectManager
    {
        private static BitmapEffect _optionalGlowEffect = new OuterGlowBitmapEffect();

        public static BitmapEffect OptionalGlowEffect
        {
            get { return _optionalGlowEffect; }
            set { _optionalGlowEffect = value; }
        }
    }
}
