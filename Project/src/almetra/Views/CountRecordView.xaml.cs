/*
 * WPF user control whose code-behind adds no behavior beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace Project.almetra.Views
{
    /// <summary>
    /// CountRecordView.xaml 的交互逻辑
    /// </summary>
    public partial class CountRecordView : UserControl
    {
        public CountRecordView()
        {
            InitializeComponent();
        }
    }
}
