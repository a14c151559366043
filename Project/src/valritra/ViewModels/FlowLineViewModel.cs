/*
 * Drives the live flow-line display from FlowLineNodeEvent, to which each instance subscribes when
 * constructed. A null or empty payload replaces Data with a fresh VirRecordModel, which clears
 * every station at once and leaves ColorState unchanged. Any other payload flips ColorState, then
 * writes each item into the pair of Data properties whose keys equal the item's Name.
 */
using Application.Share.Attributes;
using Application.Share.Events;
using Application.Share.Loggers;
using Application.Share.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using Cores.Ioc;
using Project.valritra.Models;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Project.valritra.ViewModels
{
    public class FlowLineViewModel : ObservableObject
    {
        private VirRecordModel _data = new();
        public VirRecordModel Data
        {
            get => _data;
            set
            {
                if (Equals(_data, value)) return;
                _data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        private int _colorState;
        public int ColorState
        {
            get => _colorState;
            set
            {
                if (_colorState == value) return;
                _colorState = value;
                OnPropertyChanged(nameof(ColorState));
            }
        }


        public FlowLineViewModel()
        {
            PrismProvider.EventAggregator.GetEvent<FlowLineNodeEvent>().Subscribe((ctx) =>
            {
                if (ctx == null || ctx.Count == 0)
                {
                    Data = new VirRecordModel();
                    return;
                }


                // Flipped once per non-empty event, not once per item, so it changes even when no
                // ID did. Any value other than 1 becomes 1.
                ColorState = ColorState == 1 ? 0 : 1;


                // Properties are read from the current Data. Writes go to that same instance, so
                // bindings update property by property and Data itself is not replaced.
                var props = Data.GetType().GetProperties();
                foreach (var item in ctx)
                {
                    try
                    {
                        var vir = props.FirstOrDefault(m => m.IsDefined(typeof(VirDescriptionAttribute)) && m.GetCustomAttribute<VirDescriptionAttribute>().Description.Equals(item.Name));
                        var flg = props.FirstOrDefault(m => m.IsDefined(typeof(VirFlagAttribute)) && m.GetCustomAttribute<VirFlagAttribute>().Description.Equals(item.Name));

                        // Both properties must exist for the key. An item whose Name has no
                        // matching pair is skipped without logging.
                        if (flg == null) continue;
                        if (vir == null) continue;
                        // A zero ID only clears the flag and leaves the last text shown in the Vir
                        // property.
                        if (item.VirtualId == 0)
                        {
                            flg.SetValue(Data, false);
                        }
                        else
                        {
                            vir.SetValue(Data, item.VirtualId.ToString());
                            flg.SetValue(Data, true);
                        }


                    }
                    catch (Exception ex)
                    {
                        // Errors are caught per item, so one failing item is logged, message first
                        // and then stack trace, and the remaining items are still applied.
                        LoggerService.LoggerInfo(string.Format("【项目】失败->消息【{0}】", ex.Message), reason: string.Format("【FlowLine】Read module info failed for the reason 【{0}】", ex.Message));
                        LoggerService.LoggerInfo(string.Format("【项目】失败->StackTrace【{0}】", ex.StackTrace), reason: string.Format("【FlowLine】Read module info failed for the reason 【{0}】", ex.StackTrace));
                    }
                }

            });
        }
    }
}
