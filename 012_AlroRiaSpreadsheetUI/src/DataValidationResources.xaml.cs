/*
 * Code-behind for a XAML resource dictionary; the constructor loads its markup through
 * InitializeComponent.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// 数据验证词典
    /// </summary>
    public partial class DataValidationResources : ResourceDictionary
    {
        /// <summary>
        /// 初始化数据验证类
        /// </summary>
        public DataValidationResources()
        {
            InitializeComponent();
        }
    }
}
