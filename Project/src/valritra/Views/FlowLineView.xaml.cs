/*
 * Code-behind for a WPF user control whose layout is defined in XAML.
 */
using System.Windows.Controls;

namespace Project.valritra.Views
{
    public partial class FlowLineView : UserControl
    {
        public FlowLineView()
        {
            // Loads the XAML markup, so it must run before any element is used.
            InitializeComponent();
        }
    }
}
