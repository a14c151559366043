using System.Windows;
using System.Windows.Controls;

namespace Project.SEG2.Views {
    /// <summary>
    /// Interaction logic for CountRecordView.xaml
    /// </summary>
    public partial class CountRecordView : UserControl {
        /// <summary>
        /// Builds the declared layout, including the previous and next page buttons, which hold no
        /// handlers here.
        /// </summary>
        public CountRecordView() {
            InitializeComponent();
        }
    }
}
