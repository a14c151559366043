/*
 * WPF user control for this view; its constructor only builds the XAML-declared content.
 */
using System.Windows.Controls;

namespace Project.almetra.Views
{
    /// <summary>
    /// FlowLineView.xaml 的交互逻辑
    /// </summary>
    public partial class FlowLineView : UserControl
    {
        public FlowLineView()
        {
            InitializeComponent();
        }
    }
}
