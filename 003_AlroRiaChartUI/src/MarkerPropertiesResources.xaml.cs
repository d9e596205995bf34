/*
 * Code-behind for a marker editor in which three radio buttons choose automatic (Symbol null),
 * none (MarkerStyle.None) or a built-in style picked from a combo box. Each handler edits the
 * Marker that SeriesElement.GetMarker returns for the sending element. The Loaded handlers check
 * the radio button that matches the current Symbol, and the combo box is filled with nine styles
 * when it loads.
 */
using System.Windows;
using System.Windows.Controls;
using AlroRia.Chart.UI.Internals;
using System.Collections.Generic;

namespace AlroRia.Chart.UI
{
    public partial class MarkerPropertiesResources : ResourceDictionary
    {
		public MarkerPropertiesResources()
        {
            InitializeComponent();
        }
		private void OnNoneClick(object sender, RoutedEventArgs e)
		{
			GetMarker(sender).Symbol = MarkerStyle.None;
		}

		private void OnBuiltInClick(object sender, RoutedEventArgs e)
		{
			RadioButton r = (RadioButton)sender;
			// The built-in radio button carries its combo box in Tag.
			ComboBox styleBox = (ComboBox)r.Tag;
			var mo = SeriesElement.GetMarker(r);

			// If a new marker is used the combobox is not
			// initiated and the SelectedItem is null.
			// remedy this.
			if (styleBox.SelectedIndex == -1)
				styleBox.SelectedIndex = 0;
			mo.Symbol = (MarkerStyle?)styleBox.SelectedItem;
		}

		private static Marker GetMarker(object sender)
		{
			return SeriesElement.GetMarker((DependencyObject)sender);
		}

		private void OnAutomaticClick(object sender, RoutedEventArgs e)
		{
			GetMarker(sender).Symbol = null;
		}

		private void ComboBox_Loaded(object sender, RoutedEventArgs e)
		{
			var cb = (ComboBox)sender;
			var members = new List<MarkerStyle>();
			// The styles for indices 0 to 8 come from the converter's index mapping and become the
			// combo box's DataContext.
			for (int i = 0; i < 9; i++)
				members.Add(MarkerStyleSizeToPathDataConverter.GetMarkerStyleFromIndex(i));
			cb.DataContext = members;
		}

		private void AutomaticLoaded(object sender, RoutedEventArgs e)
		{
			var mo = GetMarker(sender);
			if (!mo.Symbol.HasValue)
				((RadioButton)sender).IsChecked = true;

		}

		private void NoneLoaded(object sender, RoutedEventArgs e)
		{
			var mo = GetMarker(sender);
			if (mo.Symbol.HasValue && mo.Symbol.Value == MarkerStyle.None)
				((RadioButton)sender).IsChecked = true;
		}

		private void BuiltInLoaded(object sender, RoutedEventArgs e)
		{
			var mo = GetMarker(sender);
			if (mo.Symbol.HasValue && mo.Symbol.Value != MarkerStyle.None)
				((RadioButton)sender).IsChecked = true;
		}

		private void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// An empty AddedItems means nothing new was selected, as when the selection is
			// cleared, so the symbol is left unchanged.
			if (e.AddedItems.Count==0)
				return;
			Marker m = GetMarker(sender);
			m.Symbol = (MarkerStyle)e.AddedItems[0];
		}
    }
}
