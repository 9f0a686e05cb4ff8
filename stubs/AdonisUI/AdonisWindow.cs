// Stand-in for AdonisUI's AdonisWindow: a plain WPF window (no custom chrome).
using System.Windows;

namespace AdonisUI.Controls;

public class AdonisWindow : Window
{
}
