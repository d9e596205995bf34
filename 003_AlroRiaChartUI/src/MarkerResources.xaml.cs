/*
 * Serves templates from one shared instance of this resource dictionary, created when the type is
 * first used. Callers get the numeric marker template by key without loading the dictionary again.
 */
using System.Windows;
using AlroRia.Chart.UI.Internals;

namespace AlroRia.Chart.UI
{
    public partial class MarkerResources : ResourceDictionary
    {
		public MarkerResources()
        {
            InitializeComponent();
        }

		#region Singleton pattern

		private static readonly MarkerResources _singleton = new MarkerResources();

		public static DataTemplate NumericMarkerTemplate
		{
			// A value of another type stored under this key makes the cast throw
			// InvalidCastException.
			get { return (DataTemplate)_singleton["NumericMarkerTemplate"]; }
		}

		#endregion
    }
}
