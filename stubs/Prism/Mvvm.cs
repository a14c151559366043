// Stand-in for Prism's view model locator (Prism is not served by NuGet here): a view gets its view
// model by convention, X.Views.FooView -> X.ViewModels.FooViewModel.
using System;
using System.Windows;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static FrameworkElement CreateView(Type viewType)
        {
            FrameworkElement view = (FrameworkElement)Activator.CreateInstance(viewType);
            Type viewModelType = viewType.Assembly.GetType(viewType.FullName.Replace(".Views.", ".ViewModels.") + "Model");
            if (viewModelType != null)
                view.DataContext = Activator.CreateInstance(viewModelType);
            return view;
        }
    }
}
