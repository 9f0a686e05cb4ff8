using System.Windows;

// The controls that override DefaultStyleKey find their default styles in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
