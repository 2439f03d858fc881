// Stands in for the XAML namespace mappings of the Silverlight runtime, SDK and toolkit assemblies:
// the SDK's "sdk" namespace names the WPF controls of the same name (TabControl, TabItem, DatePicker, Label),
// and the runtime's and toolkit's namespaces name the stand-in controls of this assembly.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsCompatibleWith("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit", "System.Windows.Controls")]
