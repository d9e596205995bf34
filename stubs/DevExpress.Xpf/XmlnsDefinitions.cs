// Stands in for the XAML schema URIs of the vendor's WPF controls (DevExpress WPF): maps the URIs
// the XAML uses to the namespaces of this stand-in.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
