/*
 * Shows paged virtual-id history records in a dialog, turning each database record into a
 * CountRecordModel row. The constructor builds column titles from the project's flow line
 * positions and then loads page 1. RefreshRecords queries one page, then on the dispatcher clears
 * Datas, recomputes TotalPages and adds rows, copying each child record's virtual id into the
 * property whose Description equals the child's name. The paging commands change PageIndex, clamp
 * it and reload. Each command getter returns a new DelegateCommand, and the setters raise change
 * notification on the command names so that bindings fetch new instances.
 */
using Application.Share.Attributes;
using Application.Share.Loggers;
using Application.Share.Prisms;
using Boda.Net.Entities.Projects;
using Boda.Net.Entities.Records;
using Boda.Net.Repositories;
using Cores.Extensions;
using Cores.Ioc;
using Project.almetra.Models;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Reflection;
using System.Collections.ObjectModel;

namespace Project.almetra.ViewModels
{
    [MenuItem(Title = "计数功能", Header = "数量和虚拟号记录", IsProject = true, IconCode = "\ue8a7", TargetView = "CountRecordView")]
    public class CountRecordViewModel : Cores.Ioc.DialogViewModelBase
    {
        /// <summary>
        /// RefreshRecords clears and refills this same collection rather than replacing it, so
        /// bindings keep the instance they already hold.
        /// </summary>
        private ObservableCollection<CountRecordModel> datas = new ObservableCollection<CountRecordModel>();
        /// <summary>
        /// 列表
        /// </summary>
        public ObservableCollection<CountRecordModel> Datas
        {
            get => datas;
            set
            {
                if (object.Equals(datas, value)) return;
                datas = value;
                OnPropertyChanged(nameof(Datas));
            }
        }

        /// <summary>
        /// Adding to a List raises no change notification; this list is filled only in the
        /// constructor, before the first load.
        /// </summary>
        private List<string> controlTitles = new List<string>();
        public List<string> ControlTitles
        {
            get => controlTitles;
            set
            {
                if (object.Equals(controlTitles, value)) return;
                controlTitles = value;
                OnPropertyChanged(nameof(ControlTitles));
            }
        }

        private ProjectConfig projectData;
        public ProjectConfig ProjectData
        {
            get => projectData;
            set
            {
                if (object.Equals(projectData, value)) return;
                projectData = value;
                OnPropertyChanged(nameof(ProjectData));
            }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        int totalPages;
        /// <summary>
        /// Raising PageNexCommand makes bindings re-read that property and receive a newly built
        /// command.
        /// </summary>
        public int TotalPages { get => totalPages; set { if (totalPages == value) { return; } totalPages = value; OnPropertyChanged(nameof(PageNexCommand)); OnPropertyChanged(nameof(TotalPages)); } }
        /// <summary>
        /// 页码
        /// </summary>
        int pageIndex = 1;
        /// <summary>
        /// PageIndex is 1-based and starts at 1; RefreshRecords turns it into a Skip offset.
        /// </summary>
        public int PageIndex { get => pageIndex; set { if (pageIndex == value) { return; } pageIndex = value; OnPropertyChanged(nameof(RefreshCommand)); OnPropertyChanged(nameof(PagePreCommand)); OnPropertyChanged(nameof(PageNexCommand)); OnPropertyChanged(nameof(PageIndex)); } }
        /// <summary>
        /// 每页数量
        /// </summary>
        int pageSize = 20;
        /// <summary>
        /// PageSize drives both Skip/Take and the TotalPages division; setting it does not reload
        /// by itself.
        /// </summary>
        public int PageSize { get => pageSize; set { if (pageSize == value) { return; } pageSize = value; OnPropertyChanged(nameof(RefreshCommand)); OnPropertyChanged(nameof(PagePreCommand)); OnPropertyChanged(nameof(PageNexCommand)); OnPropertyChanged(nameof(PageSize)); } }
        /// <summary>
        /// 刷新命令
        /// </summary>
        public ICommand RefreshCommand
        {
            get => new DelegateCommand(() =>
             {
                 // Reloads the current page without changing PageIndex.
                 RefreshRecords(this.PageIndex);
             });
        }
        /// <summary>
        /// Loads one page of history, newest first by Id. With PageSize 20, page 3 skips 40 rows
        /// and takes the next 20. Any exception is logged and leaves the list as it was.
        /// </summary>
        private void RefreshRecords(int pageIndex)
        {
            try
            {
                // Includes loads each record's FlowLineRecords in the same query, so the mapping
                // loop needs no further lookups; Skip is (pageIndex − 1) × PageSize.
                var records = PrismProvider.DB.Queryable<VirtualIdHistoryRecord>().Includes(m => m.FlowLineRecords).OrderByDescending(m => m.Id).Skip(((pageIndex) - 1) * PageSize).Take(PageSize).ToList();


                // Invoke runs the callback synchronously on the UI thread, where the bound
                // ObservableCollection must be changed.
                PrismProvider.Dispatcher.Invoke(() =>
                {
                    Datas.Clear();
                    // Row numbers restart at 1 on every page, so the first row of page 2 also
                    // shows 1.
                    var index = 1;
                    // Counts every record for the page total: 41 records with PageSize 20 gives
                    // ceiling(2.05) = 3, and 0 records gives 0.
                    TotalPages = (int)Math.Ceiling(PrismProvider.DB.Queryable<VirtualIdHistoryRecord>().Count() * 1.0 / this.PageSize);
                    // An empty page leaves Datas cleared, with TotalPages already updated.
                    if (records == null || records.Count == 0)
                    {
                        return;
                    }
                    for (int i = 0; i < records.Count; i++)
                    {
                        var item = new CountRecordModel()
                        {
                            Id = records[i].Id,
                            Index = index++,
                            CreateTime = records[i].CreateTime.ToDateTimeString(),
                            Raw = records[i].RawPositionData,
                            Total = records[i].FullPositionData
                        };
                        // A record without children keeps all four virtual numbers at 0.
                        if (records[i].FlowLineRecords != null && records[i].FlowLineRecords.Count > 0)//按虚拟号匹配
                        {

                            // Selects the properties that carry a DescriptionAttribute, which on
                            // CountRecordModel are the four MW virtual-number properties.
                            var pis = item.GetType().GetProperties().Where(m => m.IsDefined(typeof(DescriptionAttribute))).ToList();
                            foreach (var recordChild in records[i].FlowLineRecords)
                            {
                                // A name with no matching property is ignored; if two children
                                // share a name, the later one overwrites the earlier.
                                var fieldInfo = pis.FirstOrDefault(m => m.GetCustomAttribute<DescriptionAttribute>().Description.Equals(recordChild.Name));
                                if (fieldInfo != null)
                                {
                                    fieldInfo.SetValue(item, recordChild.VirtualId);
                                }
                            }
                        }
                        Datas.Add(item);
                    }
                });

            }
            catch (Exception e)
            {
                // A failure in the first query happens before Clear, so Datas keeps its old rows;
                // a failure inside the dispatcher callback, which Invoke passes on, can leave
                // Datas cleared or only partly filled.
                LoggerService.LoggerInfo($"【项目】失败->消息【" + e.Message + "】", GetType(), nameof(RefreshRecords), "【CountRecord】Load records failed for the reason 【" + e.Message + "】", e);
            }

        }

        /// <summary>
        /// 上一页
        /// </summary>
        public ICommand PagePreCommand
        {
            get => new DelegateCommand(() =>
            {
                // From page 1 this goes to 0 and the next line sets it back to 1, so page 1 is
                // reloaded.
                PageIndex -= 1;
                PageIndex = PageIndex < 1 ? 1 : PageIndex;
                RefreshRecords(PageIndex);
            });
        }
        public ICommand PageNexCommand
        {
            get => new DelegateCommand(() =>
            {
                // On page 3 of 3 this gives 4, which is clamped back to 3; with no records
                // TotalPages is 0, so the next line turns the 0 into 1.
                PageIndex += 1;
                PageIndex = PageIndex > TotalPages ? TotalPages : PageIndex;
                PageIndex = PageIndex == 0 ? 1 : PageIndex;
                RefreshRecords(PageIndex);
            });
        }

        public CountRecordViewModel()
        {
            // Without a project the constructor returns before building titles or loading, so the
            // grid stays empty.
            var projectConfig = ProjectInfo.Project;
            if (projectConfig is null)
            {
                return;
            }
            var flowLinePositions = projectConfig.FlowLinePositions;
            if (flowLinePositions is null)
            {
                // A null position list is treated as empty, leaving only the sequence title and
                // the two summary titles.
                flowLinePositions = new List<FlowLinePosition>();
            }
            ControlTitles.Add("序号");
            foreach (var item in flowLinePositions)
            {
                // Positions with blank names get no column title.
                if (string.IsNullOrWhiteSpace(item.Name))
                {
                    continue;
                }
                ControlTitles.Add(item.Name);
            }
            // The summary titles are looked up by key through LanguageManager.
            ControlTitles.Add(PrismProvider.LanguageManager["分档机数量信息"]);
            ControlTitles.Add(PrismProvider.LanguageManager["统计总数量信息"]);
            // The first page is loaded synchronously while the view model is being constructed.
            RefreshRecords(this.PageIndex);
        }
    }
}
