/*
 * Hands out resource keys for the spreadsheet's themed brushes and, on the first key request,
 * makes sure a spreadsheet skin is loaded. Every property builds a new SpreadsheetUIResourceKey
 * for its id through GetSpreadsheetUIResourceKey, so callers can look up a brush by key while the
 * merged skin dictionary supplies the value. The first call, from whichever property, inspects the
 * application's merged dictionaries. If none of them is marked as a spreadsheet skin, the
 * Office2007BlueSkin dictionaries are removed and a Spreadsheet2007BlueSkin is added. After that
 * first call, requests only create keys.
 */
using System.Windows;
using AlroRia.UI;
using System.Linq;

namespace AlroRia.Spreadsheet.UI
{
    public static class SpreadsheetBrushes
    {
        /// <summary>
        /// Each property get allocates a new key object, and the first get of any property also
        /// runs the one-time skin setup.
        /// </summary>
        public static ResourceKey WorksheetButtonBrush1
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetButtonBrush1); }
        }

        public static ResourceKey WorksheetButtonBrush2
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetButtonBrush2); }
        }

        public static ResourceKey WorksheetButtonBrush3
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetButtonBrush3); }
        }

        public static ResourceKey WorksheetButtonBrush4
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.WorksheetButtonBrush4); }
        }

        public static ResourceKey SheetBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.SheetBackground); }
        }

        public static ResourceKey SheetTabBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.SheetTabBorderBrush); }
        }

        public static ResourceKey SheetTabBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.SheetTabBackground); }
        }

        public static ResourceKey SheetTabSelectedBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.SheetTabSelectedBackground); }
        }

        public static ResourceKey GroupBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.GroupBackground); }
        }

        public static ResourceKey GroupLightBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.GroupLightBackground); }
        }

        public static ResourceKey RowBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowBorderBrush); }
        }

        public static ResourceKey ColumnBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnBorderBrush); }
        }

        public static ResourceKey SelectionBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.SelectionBackground); }
        }

        public static ResourceKey ColumnBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnBackground); }
        }

		public static ResourceKey ColumnSelectedBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnSelectedBackground); }
        }

		public static ResourceKey ColumnSelectedBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnSelectedBorderBrush); }
        }

		public static ResourceKey ColumnHoverBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnHoverBackground); }
        }

		public static ResourceKey ColumnLightBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnLightBorderBrush); }
        }

		public static ResourceKey ColumnSelectedHoverBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnSelectedHoverBackground); }
        }

		public static ResourceKey ColumnFullSelectedBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.ColumnFullSelectedBackground); }
        }

		public static ResourceKey RowFullSelectedBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowFullSelectedBackground); }
        }

        public static ResourceKey RowBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowBackground); }
        }

		public static ResourceKey RowSelectedBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowSelectedBackground); }
        }

		public static ResourceKey RowLightBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowLightBorderBrush); }
        }

		public static ResourceKey RowSelectedBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowSelectedBorderBrush); }
        }

		public static ResourceKey RowHoverBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowHoverBackground); }
        }

		public static ResourceKey RowSelectedHoverBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.RowSelectedHoverBackground); }
        }

        public static ResourceKey FormulaBackgroundKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.FormulaBackground); }
        }

        public static ResourceKey FormulaBorderBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.FormulaBorderBrush); }
        }

        public static ResourceKey GridLineBrushKey
        {
            get { return SpreadsheetBrushes.GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId.GridLineBrush); }
        }

        /// <summary>
        /// Set on the first key request, before the Application check, so the setup runs at most
        /// once and is never retried, even if no Application existed at that time.
        /// </summary>
        static bool initialized;
        /// <summary>
        /// Always returns the new key for the id; the skin check and install happen only as a side
        /// effect of the first call.
        /// </summary>
        static ResourceKey GetSpreadsheetUIResourceKey(SpreadsheetUIResourceId id)
        {
            var result = new SpreadsheetUIResourceKey(id);
            if (initialized) return result;
            initialized = true;
            var app = Application.Current;
            // When Application.Current is null the key is still returned, and no skin is ever
            // installed because the flag is already set.
            if (app == null) return result;
            // GetCustomAttributes with inherit set to true also finds the attribute on a base
            // class, so a subclass of a marked skin counts too; one such dictionary is enough to
            // leave the merged dictionaries unchanged.
            foreach (ResourceDictionary dict in app.Resources.MergedDictionaries)
                if (dict.GetType().GetCustomAttributes(typeof(SpreadsheetSkinAttribute), true).Length > 0)
                    return result;
            // ToList copies the matches first because removing items from MergedDictionaries while
            // enumerating it directly would break the enumeration.
            foreach (var dict in app.Resources.MergedDictionaries.OfType<Office2007BlueSkin>().ToList())
                app.Resources.MergedDictionaries.Remove(dict);
            // Added last, so its resources take precedence over earlier merged dictionaries that
            // define the same keys.
            Application.Current.Resources.MergedDictionaries.Add(new Spreadsheet2007BlueSkin());
            return result;
        }
    }
}
