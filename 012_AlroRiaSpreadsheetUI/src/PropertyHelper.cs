/*
 * Shows a modal properties dialog whose DataContext is an arbitrary object, owned by the nearest
 * Window above the caller, with extra resource dictionaries merged in. Before it opens, the
 * caller's theme, colour scheme, worksheet and workbook values are copied onto the dialog, so its
 * content sees the same context as the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AlroRia.Drawing.UI;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    public class PropertyHelper
    {

        public static bool ShowPropertiesNonHostedFor(FrameworkElement caller, string title, Object obj, params ResourceDictionary[] resources)
        {
            return ShowPropertiesNonHostedForImp(caller, title, obj, resources);
        }


        private  static bool ShowPropertiesNonHostedForImp(FrameworkElement caller, string title, Object obj, IEnumerable<ResourceDictionary> resources)
        {
            var window = new PropertiesWindow
                                {
                                    Owner = WindowServices.GetAncestor<Window>(caller),
                                    Title = title
                                };

            // Dictionaries are merged in the order given, so a key in a later dictionary takes
            // precedence over the same key in an earlier one.
            foreach (var resource in resources)
            {
                window.Resources.MergedDictionaries.Add(resource);
            }



            window.DataContext = obj;
            TransferProperties(caller, window);

            // ShowDialog returns a nullable bool, and a null result is treated as false, so the
            // method returns true only when the dialog was accepted.
            return window.ShowDialog().GetValueOrDefault();
        }

        #region Helper Methods

        /// <summary>
        /// Copies each listed property's current effective value, which is its default if the
        /// source never set it, and stores it as a local value on the target.
        /// </summary>
        public static void TransferProperties(DependencyObject source, DependencyObject target)
        {
            foreach (DependencyProperty property in TranferProperties)
                TransferProperty(source, target, property);
        }

        private static IEnumerable<DependencyProperty> TranferProperties
        {
            get
            {
                yield return DrawingElement.ThemeProperty;

                yield return DrawingElement.ColorSchemeProperty;

                yield return SpreadsheetElement.WorksheetProperty;

                yield return SpreadsheetElement.WorkbookProperty;
            }
        }

        private static void TransferProperty(DependencyObject source, DependencyObject target, DependencyProperty property)
        {
            target.SetValue(property, source.GetValue(property));
        }

        #endregion
    }
}
