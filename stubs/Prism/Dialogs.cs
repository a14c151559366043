// Stand-in for Prism's dialog service (Prism is not served by NuGet here): shows a view registered
// as a dialog, by its name, in a modal window, with its view model found by convention.
using System.Windows;
using Prism.Ioc;
using Prism.Mvvm;

namespace Prism.Services.Dialogs
{
    public interface IDialogAware
    {
        string Title { get; }

        bool CanCloseDialog();

        void OnDialogClosed();
    }

    public interface IDialogService
    {
        void ShowDialog(string name);
    }

    public class DialogService : IDialogService
    {
        private readonly Container _container;

        public DialogService(Container container) => _container = container;

        public void ShowDialog(string name)
        {
            FrameworkElement view = ViewModelLocator.CreateView(_container.Dialogs[name]);
            Window window = new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight, Owner = Application.Current?.MainWindow };
            if (view.DataContext is IDialogAware dialogAware)
            {
                window.Title = dialogAware.Title;
                window.Closing += (sender, e) => e.Cancel = !dialogAware.CanCloseDialog();
                window.Closed += (sender, e) => dialogAware.OnDialogClosed();
            }
            window.ShowDialog();
        }
    }
}
