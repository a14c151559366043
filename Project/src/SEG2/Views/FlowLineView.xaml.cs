using System.Windows;
using System.Windows.Controls;

namespace Project.SEG2.Views {
    /// <summary>
    /// Interaction logic for FlowLineView.xaml
    /// </summary>
    public partial class FlowLineView : UserControl {
        /// <summary>
        /// Builds the declared layout; this constructor adds no content or data.
        /// </summary>
        public FlowLineView() {
            InitializeComponent();
        }
    }
}
