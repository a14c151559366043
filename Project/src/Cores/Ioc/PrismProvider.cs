/*
 * Static holders for the database client, the UI dispatcher, the event aggregator and the
 * translator. App.OnStartup sets each one before the module or the menu uses it, so all of them
 * are null before startup.
 */
using Prism.Events;
using SqlSugar;
using System.Windows.Threading;

namespace Cores.Ioc
{
    /// <summary>
    /// 全局服务，由启动时填入
    /// </summary>
    public static class PrismProvider
    {
        public static SqlSugarClient DB { get; set; }

        public static Dispatcher Dispatcher { get; set; }

        public static IEventAggregator EventAggregator { get; set; }

        public static LanguageManager LanguageManager { get; set; }
    }
}
