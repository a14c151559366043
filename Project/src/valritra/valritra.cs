/*
 * Prism module loaded on demand that sets up the valritra project's types in the same way as
 * almetra. Its constructor fills VirRecordNames.Names from its own VirRecordModel, registers its
 * FlowLineView for navigation and its CountRecordView as a dialog, and attaches FlowLineView to
 * the "FlowLineRegion" region when initialized.
 */
using Application.Share.Attributes;
using Application.Share.Prisms;
using Project.valritra.Models;
using Project.valritra.Views;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Project.valritra
{
    [Module(ModuleName = "valritra", OnDemand = true)]
    [MenuItem(Header = "计数功能", IconCode = "\ue8a7", IsParent = true, IsProject = true)]
    public class valritra : IModule
    {
        public valritra()
        {
            // The keys come from the valritra VirRecordModel type; the result is an empty list if
            // no property carries VirDescriptionAttribute.
            VirRecordNames.Names = typeof(VirRecordModel).GetProperties().Where(m => m.IsDefined(typeof(VirDescriptionAttribute))).Select(m => ((VirDescriptionAttribute)m.GetCustomAttribute(typeof(VirDescriptionAttribute))).Description).ToList() ?? new List<string>();
        }
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // FlowLineView is created whenever FlowLineRegion appears in the shell.
            containerProvider.Resolve<IRegionManager>().RegisterViewWithRegion("FlowLineRegion", typeof(FlowLineView));
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<FlowLineView>();
            containerRegistry.RegisterDialog<CountRecordView>();
        }
    }
}
