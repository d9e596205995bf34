#pragma warning disable 1591

namespace AlroRia.Spreadsheet.UI {
    /// <summary>
    /// FormattingRuleStylePropertiesResources
    /// </summary>
    public class FormattingRuleStylePropertiesResources :
        global::System.Windows.ResourceDictionary,
        global::System.Windows.Markup.IComponentConnector {
        
        private bool _contentLoaded;
        
        public FormattingRuleStylePropertiesResources() {
            InitializeComponent();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/AlroRia.Spreadsheet.UI;component/resources/formattingrulestylepropertiesr" +
                    "esources.xaml", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            _contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
