/*
 * Mirrors the latest flow line node event into a VirRecordModel for display. The constructor
 * subscribes to FlowLineNodeEvent. A null or empty payload replaces Data with a fresh model;
 * otherwise ColorState toggles between 0 and 1, and each entry's virtual id and flag are written
 * by reflection into the properties whose attribute keys equal the entry's name. A failure on one
 * entry is logged, and the loop moves on to the next entry.
 */
using Application.Share.Attributes;
using Application.Share.Events;
using Application.Share.Loggers;
using Application.Share.Models;
using Cores.Ioc;
using Project.almetra.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Linq;
using System.Reflection;

namespace Project.almetra.ViewModels
{
    public class FlowLineViewModel : ObservableObject
    {
        /// <summary>
        /// Data is replaced as a whole on empty events, so views must bind through the Data
        /// property rather than hold the old instance.
        /// </summary>
        VirRecordModel data = new VirRecordModel();
        public VirRecordModel Data { get => data; set { if (object.Equals(data, value)) { return; } data = value; OnPropertyChanged(nameof(Data)); } }

        int colorState;

        public int ColorState
        {
            get { return colorState; }
            set
            {
                if (colorState == value)
                {
                    return;
                }
                colorState = value;
                OnPropertyChanged(nameof(ColorState));
            }
        }
        public FlowLineViewModel()
        {

            PrismProvider.EventAggregator.GetEvent<FlowLineNodeEvent>().Subscribe((ctx) =>
            {
                //20201231 空集合 变更 Data 引用地址，将原有的集合绑定情况给表格置空。
                if (ctx == null || ctx.Count == 0)
                {
                    Data = new VirRecordModel();
                    return;
                }
                // Toggles on every nonempty event: 0 becomes 1, 1 becomes 0, and any other value
                // becomes 1.
                ColorState = ColorState != 1 ? 1 : 0;
                PropertyInfo[] pis;
                // Properties are read from the current Data instance's type on each event.
                pis = Data.GetType().GetProperties();
                foreach (var item in ctx)
                {
                    try
                    {
                        var filed = pis.FirstOrDefault(m => m.IsDefined(typeof(VirDescriptionAttribute)) && ((VirDescriptionAttribute)m.GetCustomAttribute(typeof(VirDescriptionAttribute))).Description.Equals(item.Name));
                        var filedFlag = pis.FirstOrDefault(m => m.IsDefined(typeof(VirFlagAttribute)) && ((VirFlagAttribute)m.GetCustomAttribute(typeof(VirFlagAttribute))).Description.Equals(item.Name));
                        // Entries whose name lacks either a VirDescription or a VirFlag property
                        // are skipped without changing Data.
                        if (filedFlag is null)
                        {
                            continue;
                        }
                        if (filed is null)
                        {
                            continue;
                        }
                        // An id of 0 clears the flag but leaves the last id string in place.
                        if (item.VirtualId == 0)
                        {
                            filedFlag.SetValue(Data, false);
                            continue;
                        }
                        // The id is stored as text, for example 57 becomes "57", and the flag is
                        // then set to true.
                        filed.SetValue(Data, item.VirtualId.ToString());
                        filedFlag.SetValue(Data, true);

                    }
                    catch (Exception e)
                    {

                        // Both the message and the stack trace are logged before the loop
                        // continues with the next entry.
                        LoggerService.LoggerInfo($"【项目】失败->消息【" + e.Message + "】", null, ".ctor", "【FlowLine】Read module info failed for the reason 【" + e.Message + "】", null);
                        LoggerService.LoggerInfo($"【项目】失败->StackTrace【" + e.StackTrace + "】", null, ".ctor", "【FlowLine】Read module info failed for the reason 【" + e.StackTrace + "】", null);
                    }
                }
            });
        }
    }
}
