// Stand-in for the WPF platform part of Caliburn.Micro: the XAML namespaces it maps. The views use both.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]
[assembly: XmlnsDefinition("http://caliburnmicro.com", "Caliburn.Micro")]
