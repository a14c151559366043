/*
 * Registers the SEG2 module with Prism. The constructor collects the VirDescription texts of
 * VirRecordModel into VirRecordNames.Names. RegisterTypes makes FlowLineView navigable and
 * CountRecordView a dialog, and OnInitialized shows FlowLineView in the "FlowLineRegion" region.
 */
using Application.Share.Attributes;
using Application.Share.Prisms;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Project.SEG2.Models;
using Project.SEG2.Views;
using System.ComponentModel;
using System.Reflection;

namespace Project.SEG2
{
    [MenuItem(Header = "计数功能", IconCode = "\xE8A7", IsParent = true, IsProject = true)]
    [Module(ModuleName = "SEG2", OnDemand = true)]
    public class SEG2 : IModule
    {
        public SEG2()
        {
            // Only properties marked with VirDescriptionAttribute contribute, one name per
            // property, in the order GetProperties returns them.
            VirRecordNames.Names = typeof(VirRecordModel).GetProperties().Where(m => m.IsDefined(typeof(VirDescriptionAttribute)))
                                                         .Select(m => m.GetCustomAttribute<VirDescriptionAttribute>().Description)
                                                         .ToList() ?? [];
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            containerProvider.Resolve<IRegionManager>().RegisterViewWithRegion<FlowLineView>("FlowLineRegion");
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<FlowLineView>();
            containerRegistry.RegisterDialog<CountRecordView>();
        }
    }
}
