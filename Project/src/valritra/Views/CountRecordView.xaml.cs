/*
 * WPF user control with no logic of its own; construction just loads its markup.
 */
using System.Windows.Controls;

namespace Project.valritra.Views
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
