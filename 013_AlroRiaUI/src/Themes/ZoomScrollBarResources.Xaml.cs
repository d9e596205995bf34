/*
 * Code-behind for a XAML resource dictionary: a ContentPresenter whose Loaded event uses this
 * handler gets EffectManager.OptionalGlowEffect as its bitmap effect.
 */
using System.Windows;
using System.Windows.Controls;
using AlroRia.UI;

namespace AlroRia.UI.Themes
{
    public partial class ZoomScrollBarResources : ResourceDictionary
    {
        public ZoomScrollBarResources()
        {
            InitializeComponent();
        }


        private void ContentPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            ((ContentPresenter)sender).BitmapEffect = EffectManager.OptionalGlowEffect;
        }
    }
}
