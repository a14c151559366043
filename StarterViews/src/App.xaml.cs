/*
 * Startup loads appsettings.json and fills the global ProjectInfo and PrismProvider holders. It
 * then finds and initialises the one module whose [Module] name equals the configured project
 * name, and adds that module's menu to the main window. Finally it starts a poller that publishes
 * the stations' virtual numbers read from the PLC. Shutdown stops the poller first and then
 * disposes the PLC connection service.
 */
using Application.Share.Attributes;
using Application.Share.Prisms;
using Boda.Net.Repositories;
using Cores.Ioc;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Services.Dialogs;
using Starter.Views;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WellaVia.FinsComs;

namespace Starter
{
    /// <summary>
    /// 启动：读取设置，加载设置中的工厂模块，显示主窗口并开始轮询PLC
    /// </summary>
    public partial class App : System.Windows.Application
    {
        private FinsTcpCommService _commService;
        private FlowLinePoller _poller;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // A missing file or bad JSON throws here, before any global is set.
            AppSettings settings = AppSettings.Load(Path.Combine(AppContext.BaseDirectory, "appsettings.json"));
            // Globals are filled before the module is created, so its constructor and its
            // initialisation can read them.
            ProjectInfo.Project = settings.Project;
            PrismProvider.Dispatcher = Dispatcher;
            PrismProvider.EventAggregator = new EventAggregator();
            // Must exist before BuildMenu, which translates every menu header through it.
            PrismProvider.LanguageManager = new LanguageManager(settings.Texts);
            PrismProvider.DB = DbRepository.Open(settings.ConnectionString);

            Container container = new Container();
            // Registered before the module's RegisterTypes and OnInitialized run, so the module
            // can resolve the region manager.
            container.RegisterInstance<IRegionManager>(new RegionManager());
            // Single throws unless exactly one type in the assembly containing ProjectInfo has a
            // [Module] whose name equals Project.Name, so a misspelt or duplicated name stops
            // startup. Activator then needs a public parameterless constructor.
            Type moduleType = typeof(ProjectInfo).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ModuleAttribute>()?.ModuleName == settings.Project.Name);
            IModule module = (IModule)Activator.CreateInstance(moduleType);
            module.RegisterTypes(container);
            // The module registers its types before it is initialised, and both steps use the same
            // container.
            module.OnInitialized(container);

            MainView mainView = new MainView();
            // The dialog service uses the same container, so TargetView names that the module
            // registered can be resolved when an item is clicked.
            mainView.MainMenu.Items.Add(BuildMenu(moduleType, new DialogService(container)));
            MainWindow = mainView;
            mainView.Show();

            _commService = new FinsTcpCommService();
            // Positions come straight from configuration, so their order is the order of every
            // published list.
            _poller = new FlowLinePoller(_commService, settings.Plc, settings.Project.FlowLinePositions, PrismProvider.EventAggregator);
            _poller.Start();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Cancellation is requested first, then the service is disposed; the null checks cover
            // a startup that threw before these were created.
            _poller?.Stop();
            _commService?.Dispose();
            base.OnExit(e);
        }

        /// <summary>
        /// 模块的菜单项，子项为模块命名空间下Title等于其Header的[MenuItem]视图模型，点击时打开TargetView对话框
        /// </summary>
        private static MenuItem BuildMenu(Type moduleType, IDialogService dialogService)
        {
            // The module type must carry [MenuItem]. Its Header is both the text key of the top
            // item and the Title that every child must match.
            MenuItemAttribute parent = moduleType.GetCustomAttribute<MenuItemAttribute>();
            MenuItem menu = CreateMenuItem(parent);
            // Only sub-namespaces qualify: for module namespace Project.SEG2, a type in
            // Project.SEG2.Models matches, but types directly in Project.SEG2 or in Project.SEG20
            // do not.
            foreach (Type type in moduleType.Assembly.GetTypes().Where(t => t.Namespace?.StartsWith(moduleType.Namespace + ".") == true))
            {
                MenuItemAttribute child = type.GetCustomAttribute<MenuItemAttribute>();
                // Title is compared with the untranslated Header, so both must be the same source
                // text.
                if (child == null || child.Title != parent.Header) continue;
                MenuItem item = CreateMenuItem(child);
                // Each loop iteration has its own child variable, so every item opens its own
                // TargetView as a dialog by name.
                item.Click += (sender, args) => dialogService.ShowDialog(child.TargetView);
                menu.Items.Add(item);
            }
            return menu;
        }

        /// <summary>
        /// Header is translated; IconCode is shown as glyph text in the Segoe MDL2 Assets icon
        /// font.
        /// </summary>
        private static MenuItem CreateMenuItem(MenuItemAttribute attribute) => new MenuItem()
        {
            Header = PrismProvider.LanguageManager[attribute.Header],
            Icon = new TextBlock() { Text = attribute.IconCode, FontFamily = new FontFamily("Segoe MDL2 Assets") },
        };
    }
}
