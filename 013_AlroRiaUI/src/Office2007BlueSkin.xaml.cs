using System.Windows;

namespace AlroRia.UI
{
    /// <summary>
    /// The default office skin, added by OfficeBrushes when the application merges none.
    /// </summary>
    [OfficeSkin]
    public partial class Office2007BlueSkin : ResourceDictionary, ISkin
    {
        public Office2007BlueSkin()
        {
            InitializeComponent();
        }

        public string Name
        {
            get { return "Blue"; }
        }
    }
}
