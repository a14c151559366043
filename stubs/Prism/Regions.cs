// Stand-in for Prism's regions (Prism is not served by NuGet here): a ContentControl named a region
// through the RegionName attached property shows the view registered with that region.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Prism.Mvvm;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);

        IRegionManager RegisterViewWithRegion<TView>(string regionName);
    }

    public class RegionManager : IRegionManager
    {
        private static readonly Dictionary<string, Type> Views = new Dictionary<string, Type>();
        private static readonly Dictionary<string, ContentControl> Hosts = new Dictionary<string, ContentControl>();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static string GetRegionName(DependencyObject target) => (string)target.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject target, string value) => target.SetValue(RegionNameProperty, value);

        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // A region name set on a second control silently takes the region over, whereas Prism
            // refuses to register a region name twice.
            Hosts[(string)e.NewValue] = (ContentControl)target;
            Show((string)e.NewValue);
        }

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            // A second view registered for the same region replaces the first here, whereas Prism
            // keeps every view registered with a region.
            Views[regionName] = viewType;
            Show(regionName);
            return this;
        }

        public IRegionManager RegisterViewWithRegion<TView>(string regionName) => RegisterViewWithRegion(regionName, typeof(TView));

        private static void Show(string regionName)
        {
            if (Views.TryGetValue(regionName, out Type viewType) && Hosts.TryGetValue(regionName, out ContentControl host))
                host.Content = ViewModelLocator.CreateView(viewType);
        }
    }
}
