/*
 * Prism module loaded on demand. Its constructor publishes the VirDescription keys of
 * VirRecordModel to VirRecordNames.Names. RegisterTypes registers FlowLineView for navigation and
 * CountRecordView as a dialog, and OnInitialized places FlowLineView into the "FlowLineRegion"
 * region.
 */
using Application.Share.Attributes;
using Application.Share.Models;
using Application.Share.Prisms;
using Project.almetra.Models;
using Project.almetra.Views;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Project.almetra
{
    [Module(ModuleName = "almetra", OnDemand = true)]
    [MenuItem(Header = "计数功能", IconCode = "\ue8a7", IsParent = true, IsProject = true)]
    public class almetra : IModule
    {
        public almetra()
        {
            // ToList always returns a list, which is empty when no property carries the attribute;
            // property order follows GetProperties.
            VirRecordNames.Names = typeof(VirRecordModel).GetProperties().Where(m => m.IsDefined(typeof(VirDescriptionAttribute))).Select(m => ((VirDescriptionAttribute)m.GetCustomAttribute(typeof(VirDescriptionAttribute))).Description).ToList()??new List<string>();
        }
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Resolves the region manager so that FlowLineView is created whenever FlowLineRegion
            // appears.
            containerProvider.Resolve<IRegionManager>().RegisterViewWithRegion("FlowLineRegion", typeof(FlowLineView));
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<FlowLineView>();
            containerRegistry.RegisterDialog<CountRecordView>();
        }
    }
}
