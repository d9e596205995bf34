/*
 * Lays out a label on one line or two. Content and Symbol are turned into the items, and the items
 * panel is always a TwoLinePanel, which reads UsesTwoLines from this control during measure and
 * arrange. A string Content is split at spaces into one item per word, so the panel can break the
 * label between words.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AlroRia.UI
{
    internal class TwoLineControl : ItemsControl
    {
        /// <summary>
        /// Changing this invalidates this control's layout and, through onUsesTwoLinesChanged, the
        /// measure of the inner panel.
        /// </summary>
        public static readonly DependencyProperty UsesTwoLinesProperty =
            DependencyProperty.Register("UsesTwoLines", typeof(bool), typeof(TwoLineControl),
                                        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure, onUsesTwoLinesChanged));

        public TwoLineControl()
        {
            // Built in code, so every instance uses TwoLinePanel without needing a style.
            var fact = new FrameworkElementFactory(typeof(TwoLinePanel));
            ItemsPanel = new ItemsPanelTemplate(fact);
        }


        public bool UsesTwoLines
        {
            get { return (bool) GetValue(UsesTwoLinesProperty); }
            set { SetValue(UsesTwoLinesProperty, value); }
        }
        private static void onUsesTwoLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
                return;
            var ctrl = (TwoLineControl)d;
            // Before the template is applied there are no visual children, so there is no panel to
            // invalidate yet.
            if (VisualTreeHelper.GetChildrenCount(ctrl) == 0)
                return;
            // Assumes the visual tree Border, then ItemsPresenter, then TwoLinePanel; with any
            // other template these casts throw.
            var border = (Border)VisualTreeHelper.GetChild(ctrl, 0);
            var itemsPresenter = (ItemsPresenter)VisualTreeHelper.GetChild(border, 0);
            var panel = (TwoLinePanel)VisualTreeHelper.GetChild(itemsPresenter, 0);
            panel.InvalidateMeasure();
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(TwoLineControl), new FrameworkPropertyMetadata(null,
                                                                                                                                                                                  onMyPropertyChanged));

        /// <summary>
        /// Shared by Content and Symbol; it rebuilds the whole item list from both current values
        /// each time either one changes.
        /// </summary>
        private static void onMyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
                return;
            var ctrl = (TwoLineControl)d;
            var content = ctrl.Content;
            var symbol = ctrl.Symbol;
            var items = new List<object>();

            if (content is string)
            {
                // Each word keeps a trailing space, so "Page Setup" becomes "Page " and "Setup ";
                // consecutive spaces produce items that are just a single space.
                var parts = content.ToString().Split(' ');
                foreach (var part in parts)
                    items.Add(part + " ");
            }
            else if (content != null)
                items.Add(content);
            // Symbol always comes last, after all the words or the single non-string content.
            if (symbol != null)
                items.Add(symbol);
            ctrl.ItemsSource = items;
        }

        public object Symbol
        {
            get { return GetValue(SymbolProperty); }
            set { SetValue(SymbolProperty, value); }
        }

        public static readonly DependencyProperty SymbolProperty = DependencyProperty.Register("Symbol", typeof(object), typeof(TwoLineControl), new FrameworkPropertyMetadata(null, onMyPropertyChanged));

    }
}
