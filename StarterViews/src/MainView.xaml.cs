/*
 * A WPF window whose constructor only builds its XAML-declared content.
 */
using System.Windows;

namespace Starter.Views
{
    /// <summary>
    /// MainView.xaml 的互動邏輯
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
