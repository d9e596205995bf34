/*
 * Code-behind for the file tab. New raises a static event for outside handlers; Save, Save As,
 * Open and Close raise WPF application commands from this panel. The recent-documents list is
 * filled from RecentlyUsedDocumentManager when it loads.
 */
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// 文件管理界面本体页面
    /// </summary>
    public partial class FileManagerTabContent : GroupPanel
    {
        /// <summary>
        /// 新建逻辑按钮委托
        /// </summary>
        public delegate void NewFileButton();

        /// <summary>
        /// 新建文件事件
        /// </summary>
        public static event NewFileButton NewFileButtonEvent;

        public FileManagerTabContent()
        {
            // Loads the panel's XAML, which wires the click and Loaded handlers below.
            InitializeComponent();
        }
        /// <summary>
        /// 新建按钮事件触发的函数，触发外部相应委托
        /// </summary>
        /// <param name="sender">来源</param>
        /// <param name="e">事件参数</param>
        private void NewFile_Click(object sender, RoutedEventArgs e)
        {
            // The event is static, so one subscription serves every instance; the null-conditional
            // call skips raising it when nobody has subscribed.
            NewFileButtonEvent?.Invoke();
        }

        private void SaveAs_Click(object sender, RoutedEventArgs e)
        {
            // Using this panel as target routes the command up from here; nothing happens unless a
            // command binding along that route handles it.
            ApplicationCommands.SaveAs.Execute(null, this);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Routed the same way as Save As; the same holds for Open and Close below.
            ApplicationCommands.Save.Execute(null, this);
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            ApplicationCommands.Open.Execute(null, this);
        }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            ApplicationCommands.Close.Execute(null, this);
        }

        private void PublishCommunity_Click(object sender, RoutedEventArgs e)
        {  
        }

        private void PublishPublic_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The recent documents are read again each time the tab is shown, newest first.
        /// </summary>
        private void RecentDocuments_Loaded(object sender, RoutedEventArgs e)
        {
            ((ItemsControl)sender).ItemsSource = RecentlyUsedDocumentManager.Retrieved.Documents;
        }

        

    }
}
