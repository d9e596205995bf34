/*
 * Code-behind for the spreadsheet's ribbon. It fills each tab's content lazily the first time that
 * tab is selected, and it shows or hides the contextual chart Design tab as the selected drawing
 * anchor changes. It also handles the buttons of a Debug tab, which the constructor makes visible.
 * The active worksheet comes from the ribbon's DataContext, and Selection reads the selected range
 * through it. Most tab handlers follow one pattern: a tab whose Content is still null gets a
 * GroupPanel, and later selections keep the content already there.
 */
using AlroRia.Chart.UI;
using AlroRia.UI;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Threading;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for SpreadsheetRibbon.xaml
    /// </summary>
    public partial class SpreadsheetRibbon
    {
        #region ctor

        public SpreadsheetRibbon()
        {
            // InitializeComponent has to run before showDebug, because showDebug walks
            // ribbon.Items, which the XAML creates.
            InitializeComponent();

            showDebug();
        }

        #endregion

        #region Selection

        /// <summary>
        /// Returns null when the DataContext is not a Worksheet; otherwise it returns that
        /// worksheet's own selection.
        /// </summary>
        internal Range Selection
        {
            get
            {
                if (currentWorksheet == null)
                    return null;
                return currentWorksheet.Selection;
            }
        }

        /// <summary>
        /// DataContext is inherited, so this follows whatever the hosting element binds; the 'as'
        /// cast yields null for any other type.
        /// </summary>
        Worksheet currentWorksheet
        {
            get { return DataContext as Worksheet; }
        }

        #endregion

        private void showDebug()
        {
            // Tabs are matched by header text through ToString, so a non-string header matches
            // only if it renders as "Debug"; every matching tab is made visible.
            foreach (TabItem item in ribbon.Items)
            {
                if (item.Header != null && item.Header.ToString() == "Debug")
                    item.Visibility = Visibility.Visible;
            }
        }


        #region Debug Clicks
        void onDebugTextBoxLoaded(object sender, object args)
        {
            TextBox theTextBox = (TextBox)sender;
            // Shows the full name of the assembly that defines Worksheet, which includes its
            // version.
            theTextBox.Text = "Version = " + typeof (Worksheet).Assembly.FullName;
        }

        private void onCheckInvariantClick(object sender, object args)
        {
            try
            {
                Workbook wkb = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, ex.Message);
            }
        }

        private void onBugReport(object sender, object args)
        {
            BugReportWindow report = new BugReportWindow();
            // ShowDialog blocks until the report window is closed.
            report.ShowDialog();
        }

        private void onButtonClick(object sender, RoutedEventArgs e)
        {
            // Reads the whole trace file named by the shared DebugTraceListener into one TextBox
            // in a new, non-modal window; the reader is closed once the text has been read.
            using (TextReader reader = new StreamReader(DebugTraceListener.Instance.FileName))
            {
                new System.Windows.Window { Content = new TextBox { Text = reader.ReadToEnd() } }.Show();
            }
        }

        private void onRemoveOneGroup(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // Walks up from the clicked button to its enclosing Ribbon, so it acts on whichever
            // ribbon hosts the button rather than on the ribbon field.
            Ribbon theRibbon = WindowServices.GetAncestor<Ribbon>(button);
            foreach (TabItem item in theRibbon.Items)
            {
                // The cast throws if a tab holds content other than a GroupPanel; a tab not yet
                // filled has null content and is skipped.
                GroupPanel panel = (GroupPanel)item.Content;
                if (panel != null && panel.Children.Count > 0)
                {
                    panel.Children.RemoveAt(0);
                    // Only one group is removed per click: the first child of the first tab that
                    // still has any.
                    break;
                }
            }
        }

        private void onRemoveStatusBar(object sender, RoutedEventArgs e)
        {
            SpreadsheetWindow window = (SpreadsheetWindow)System.Windows.Window.GetWindow((DependencyObject)sender);
        }

        private void onRemoveApplicationMenu(object sender, RoutedEventArgs e)
        {
            SpreadsheetWindow window = (SpreadsheetWindow)System.Windows.Window.GetWindow((DependencyObject)sender);
            // The cast throws if the hosting window is not a SpreadsheetWindow.
            window.ApplicationMenu = null;
        }

        private void onRemoveQAT(object sender, RoutedEventArgs e)
        {
            SpreadsheetWindow window = (SpreadsheetWindow)System.Windows.Window.GetWindow((DependencyObject)sender);
            window.QuickAccessToolbar = null;
        }

        private void onRemoveRibbon(object sender, RoutedEventArgs e)
        {
            SpreadsheetWindow window = (SpreadsheetWindow)System.Windows.Window.GetWindow((DependencyObject)sender);
            window.Ribbon = null;
        }

        #endregion


        #region RibbonTabSelectionEvents

        void onHomeTabSelected(object sender, RoutedEventArgs e)
        {
            TabItem ti = (TabItem) sender;
            if (ti.Content != null)
                return;
            // At ApplicationIdle priority the tick comes only once the dispatcher has no
            // higher-priority work, so building the Home content waits until the tab switch has
            // been processed; the timer stops in its first tick.
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.ApplicationIdle);
            timer.Tick +=
                delegate
                {
                    object content = new HomeTabContent();
                    ti.Content = content;
                    timer.Stop();
                };
            timer.Start();
        }

        void onInsertTabSelected(object sender, RoutedEventArgs e)
        {
            insertTab(sender, new CollaborativeModulesTabContent());
        }

        /// <summary>
        /// Assigns tabContent only when the tab has no content yet. Callers construct the panel
        /// before this check, so on later selections the new panel is simply dropped. Any
        /// exception, including a sender that is not a TabItem, is written to debug output and
        /// rethrown unchanged.
        /// </summary>
        private static void insertTab(object sender, GroupPanel tabContent)
        {
            try
            {
                TabItem ti = (TabItem) sender;
                if (ti.Content != null)
                    return;
                ti.Content = tabContent;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                throw;
            }
        }

        void onPageLayoutTabSelected(object sender, RoutedEventArgs e)
        {
            insertTab(sender, new PageLayoutTabContent());
        }

        void onDataTabSelected(object sender, RoutedEventArgs e)
        {
            insertTab(sender, new DataTabContent());
        }

        void onViewTabSelected(object sender, RoutedEventArgs e)
        {
            insertTab(sender, new ViewTabContent());
        }

        void onFormulaTabSelected(object sender, RoutedEventArgs e)
        {
            insertTab(sender, new FormulaTabContent());
        }

        void onReviewTabSelected(object sender, RoutedEventArgs e)
        {
            insertTab(sender, new ReviewTabContent());
        }

        void onDesignTabSeleted(object sender, RoutedEventArgs e)
        {
            TabItem ti = (TabItem)sender;
            if (ti.Content != null)
                return;

            // The Design content is a resource looked up by ChartComponents.DesignTabKey in a new
            // DesignTabResources dictionary, not a panel built in code.
            DesignTabResources resource = new DesignTabResources();
            ti.Content = resource[ChartComponents.DesignTabKey];
        }

        /// <summary>
        /// The Design tab is contextual: shown while the selected anchor, which the worksheet's
        /// drawing layer hands to the window and the ribbon inherits, holds a chart. Hidden while
        /// selected, it gives the selection back to the Home tab.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Only changes of the selected anchor matter here; every other property change just
            // goes to the base class.
            if (e.Property != SpreadsheetElement.SelectedAnchorProperty)
                return;
            var anchor = e.NewValue as AlroRia.Spreadsheet.Drawing.Anchor;
            // A null anchor, or one holding anything other than a GraphicFrame, counts as no
            // chart.
            bool isChart = anchor != null && anchor.Content is AlroRia.Chart.GraphicFrame;
            designTab.Visibility = isChart ? Visibility.Visible : Visibility.Collapsed;
            if (!isChart && designTab.IsSelected)
                SelectedIndex = 1;
        }
        #endregion



        private void onDimensionTabSeleted(object sender, RoutedEventArgs e)
        {
            // This tab is filled with FileManagerTabContent through the same lazy path as the
            // other tabs.
            insertTab(sender, new FileManagerTabContent());
        }
    }
}
