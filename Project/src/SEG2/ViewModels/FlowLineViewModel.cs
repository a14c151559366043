/*
 * Keeps the flow-line display's VirRecordModel in step with FlowLineNodeEvent messages through one
 * subscription made in the constructor. Each non-empty message flips ColorState between 0 and 1.
 * Each entry whose Name matches both a VirDescription and a VirFlag property of VirRecordModel
 * gets its virtual id written as text and its flag set, or only its flag cleared when the id is 0.
 * A null or empty message replaces Data with a fresh VirRecordModel.
 */
using Application.Share.Attributes;
using Application.Share.Events;
using Application.Share.Loggers;
using Application.Share.Models;
using Cores.Ioc;
using Project.SEG2.Models;
using System.ComponentModel;
using System.Reflection;
namespace Project.SEG2.ViewModels
{
    public class FlowLineViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        private VirRecordModel _Data = new VirRecordModel();
        /// <summary>
        /// Toggled on every non-empty message, so its value changes even when the incoming ids
        /// repeat.
        /// </summary>
        private int _ColorState = 0;

        /// <summary>
        /// 虚拟号数据
        /// </summary>
        public VirRecordModel Data
        {
            get => _Data;
            set
            {
                if (Equals(_Data, value)) return;
                _Data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        public int ColorState
        {
            get => _ColorState;

            set
            {
                if (_ColorState == value) return;

                _ColorState = value;
                OnPropertyChanged(nameof(ColorState));
            }
        }

        public FlowLineViewModel()
        {
            //接收虚拟号数据
            PrismProvider.EventAggregator.GetEvent<FlowLineNodeEvent>().Subscribe(ctx =>
            {
                // Data is replaced instead of cleared, which raises a Data change; ColorState is
                // left as it was.
                if (ctx == null || ctx.Count == 0) { Data = new VirRecordModel(); return; }
                ColorState = ColorState == 1 ? 0 : 1;
                PropertyInfo[] propertyInfos = Data.GetType().GetProperties();
                foreach (var item in ctx)
                {
                    try
                    {
                        PropertyInfo? propertyInfo = propertyInfos.FirstOrDefault(m => m.IsDefined(typeof(VirDescriptionAttribute)) && m.GetCustomAttribute<VirDescriptionAttribute>().Description.Equals(item.Name));
                        PropertyInfo? falgPropertyInfo = propertyInfos.FirstOrDefault(m => m.IsDefined(typeof(VirFlagAttribute)) && m.GetCustomAttribute<VirFlagAttribute>().Description.Equals(item.Name));
                        // An entry lacking either the flag property or the id property is skipped
                        // without writing anything.
                        if (falgPropertyInfo == null) continue;
                        if (propertyInfo == null) continue;
                        // A zero id clears only the flag, so the previous id text stays in the
                        // matching property.
                        if (item.VirtualId == 0)
                        {
                            falgPropertyInfo.SetValue(Data, false);
                        }
                        else
                        {
                            // The id is stored as a string because the matched VirRecordModel
                            // property receives text.
                            propertyInfo.SetValue(Data, item.VirtualId.ToString());
                            falgPropertyInfo.SetValue(Data, true);
                        }
                    }
                    catch (Exception e)
                    {
                        // The catch sits inside the loop, so a failing entry is logged with its
                        // message and stack trace and the remaining entries are still processed.
                        LoggerService.LoggerInfo($"【项目】失败->消息【{e.Message}】", null, ".ctor", $"【FlowLine】Read module info failed for the reason 【{e.Message}】");
                        LoggerService.LoggerInfo($"【项目】失败->StackTrace【{e.StackTrace}】", null, ".ctor", $"【FlowLine】Read module info failed for the reason 【{e.StackTrace}】");
                    }
                }

            });
        }
    }
}
