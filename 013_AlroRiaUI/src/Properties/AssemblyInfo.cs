using System.Windows;

// Generic.xaml under Themes holds the default styles (NumericUpDown) and the templates keyed by
// UIComponents.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
