/*
 * Backs the count-record dialog by paging through VirtualIdHistoryRecord rows, newest Id first,
 * and mapping each to a CountRecordModel in Datas. The constructor builds ControlTitles from a
 * row-number column, the named flow-line positions of the current project and two LanguageManager
 * entries, then loads the first page. RefreshRecords runs the query, recomputes TotalPages and
 * rebuilds Datas on the dispatcher. The refresh, previous and next commands adjust PageIndex and
 * call it again. A failure is logged and leaves Datas as far as it had been rebuilt.
 */
using Application.Share.Attributes;
using Application.Share.Loggers;
using Application.Share.Prisms;
using Boda.Net.Entities.Records;
using Cores.Extensions;
using Cores.Ioc;
using Prism.Commands;
using Prism.Ioc;
using Project.SEG2.Models;
using Project.SEG2.Views;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Input;

namespace Project.SEG2.ViewModels
{
    [MenuItem(Title = "计数功能", Header = "数量和虚拟号记录", IconCode = "\xE8A7", TargetView = nameof(CountRecordView), IsProject = true)]
    public class CountRecordViewModel : DialogViewModelBase
    {
        public CountRecordViewModel()
        {
            var project = ProjectInfo.Project;
            // With no current project, neither titles nor records are loaded, so the dialog stays
            // empty.
            if (project == null) return;

            // Positions with blank names are skipped, so ControlTitles can hold fewer position
            // columns than FlowLinePositions has entries.
            var flowlines = project.FlowLinePositions ?? [];
            ControlTitles.Add("序号");
            foreach (var item in flowlines)
            {
                if (!string.IsNullOrWhiteSpace(item.Name))
                {
                    ControlTitles.Add(item.Name);
                }
            }
            ControlTitles.Add(PrismProvider.LanguageManager["分档机数量信息"]);
            ControlTitles.Add(PrismProvider.LanguageManager["统计总数量信息"]);

            //加载记录
            RefreshRecords(PageIndex);
        }

        #region 属性
        private ObservableCollection<CountRecordModel> _datas = [];
        public ObservableCollection<CountRecordModel> Datas
        {
            get => _datas;
            set
            {
                if (Equals(_datas, value)) return;
                _datas = value;
                OnPropertyChanged(nameof(Datas));
            }
        }

        /// <summary>
        /// A plain List, so Add calls raise no change notification; only assigning a new list does.
        /// </summary>
        private List<string> _controlTitles = [];
        public List<string> ControlTitles
        {
            get => _controlTitles;
            set
            {
                if (Equals(_controlTitles, value)) return;
                _controlTitles = value;
                OnPropertyChanged(nameof(ControlTitles));
            }
        }

        private Boda.Net.Entities.Projects.ProjectConfig? _ProjectData = null;
        public Boda.Net.Entities.Projects.ProjectConfig? ProjectData
        {
            get => _ProjectData;
            set
            {
                if (Equals(_ProjectData, value)) return;
                _ProjectData = value;
                OnPropertyChanged(nameof(ProjectData));
            }
        }

        private int _TotalPages = 0;
        public int TotalPages
        {
            get => _TotalPages;
            set
            {
                if (_TotalPages == value) return;

                _TotalPages = value;
                // Each read of a command property builds a new DelegateCommand, so raising a
                // change for it hands a binding a fresh instance.
                OnPropertyChanged(nameof(PageNexCommand));
                OnPropertyChanged(nameof(TotalPages));
            }
        }

        /// <summary>
        /// Page numbers start at 1; RefreshRecords skips (PageIndex - 1) pages.
        /// </summary>
        private int _PageIndex = 1;
        /// <summary>
        /// 当前记录页数
        /// </summary>
        public int PageIndex
        {
            get => _PageIndex;
            set
            {
                if (_PageIndex == value) return;

                _PageIndex = value;
                OnPropertyChanged(nameof(RefreshCommand));
                OnPropertyChanged(nameof(PagePreCommand));
                OnPropertyChanged(nameof(PageNexCommand));
                OnPropertyChanged(nameof(PageIndex));
            }
        }

        private int _PageSize = 20;
        /// <summary>
        /// 每页显示记录数
        /// </summary>
        public int PageSize
        {
            get => _PageSize;
            set
            {
                if (_PageSize == value) return;

                _PageSize = value;
                OnPropertyChanged(nameof(RefreshCommand));
                OnPropertyChanged(nameof(PagePreCommand));
                OnPropertyChanged(nameof(PageNexCommand));
                OnPropertyChanged(nameof(PageSize));
            }
        }
        #endregion

        #region 刷新
        public ICommand RefreshCommand => new DelegateCommand(() =>
        {
            RefreshRecords(PageIndex);
        });

        /// <summary>
        /// Skips (pageIndex - 1) * PageSize records ordered by descending Id, takes PageSize and
        /// includes their FlowLineRecords. For example, page 3 with size 20 skips 40 records and
        /// shows the 41st to 60th, counted from the newest.
        /// </summary>
        private void RefreshRecords(int pageIndex)
        {
            List<VirtualIdHistoryRecord>? records = null;
            try
            {
                //加载记录
                records = PrismProvider.DB.Queryable<VirtualIdHistoryRecord>()
                                   .Includes(m => m.FlowLineRecords)
                                   .OrderByDescending(m => m.Id)
                                   .Skip((pageIndex - 1) * PageSize)
                                   .Take(PageSize)
                                   .ToList();
                // Clearing and refilling the ObservableCollection happens inside
                // Dispatcher.Invoke, so Datas changes on the dispatcher thread. Invoke blocks
                // until the work is done.
                PrismProvider.Dispatcher.Invoke(() =>
                {
                    //清除数据
                    Datas.Clear();
                    // Restarts at 1 on every page, so Index is the position within the page.
                    int index = 1;

                    //更新总页数
                    TotalPages = (int)(Math.Ceiling(PrismProvider.DB.Queryable<VirtualIdHistoryRecord>().Count() * 1.0 / PageSize));
                    // An empty page still leaves Datas cleared and TotalPages updated.
                    if (records == null || records.Count == 0) return;
                    for (int i = 0; i < records.Count; i++)
                    {

                        //构建展示数据
                        var lineData = new CountRecordModel
                        {
                            Id = records[i].Id,
                            Index = index++,
                            CreateTime = records[i].CreateTime.ToDateTimeString(),
                            Raw = records[i].RawPositionData,
                            Total = records[i].FullPositionData,
                        };
                        // A record without flow-line children keeps every position column at 0.
                        if (records[i].FlowLineRecords != null && records[i].FlowLineRecords.Count > 0)
                        {
                            // Collects the [Description]-marked properties of CountRecordModel,
                            // the only ones a child record can fill.
                            var fields = lineData.GetType().GetProperties().Where(m => m.IsDefined(typeof(System.ComponentModel.DescriptionAttribute))).ToList();
                            foreach (var recordChild in records[i].FlowLineRecords)
                            {
                                // The name match is exact and case-sensitive, and a child whose
                                // Name matches no Description is ignored. Two children with the
                                // same Name write the same property, so the later one stays.
                                var filedInfo = fields.FirstOrDefault(m => m.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>().Description.Equals(recordChild.Name));
                                filedInfo?.SetValue(lineData, recordChild.VirtualId);
                            }
                        }

                        //加入到集合
                        Datas.Add(lineData);
                    }
                });

            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown; a failure during mapping can leave
                // Datas cleared and only partly refilled.
                LoggerService.LoggerInfo($"【项目】失败->消息【{e.Message}】", GetType(), nameof(RefreshRecords), $"【CountRecord】Load records failed for the reason 【{e.Message}】", e);
            }
        }
        #endregion

        #region 分页
        /// <summary>
        /// 上一页
        /// </summary>
        public ICommand PagePreCommand => new DelegateCommand(() =>
        {
            // On page 1 the index drops to 0 and the next line puts it back to 1, so page 1 is
            // simply reloaded.
            PageIndex -= 1;
            PageIndex = PageIndex < 1 ? 1 : PageIndex;
            RefreshRecords(PageIndex);
        });

        /// <summary>
        /// 下一页
        /// </summary>
        public ICommand PageNexCommand => new DelegateCommand(() =>
        {
            // Clamped against TotalPages from the last refresh. For example, on page 3 of 3 it
            // becomes 4 and then 3 again, and page 3 is reloaded.
            PageIndex += 1;
            PageIndex = PageIndex > TotalPages ? TotalPages : PageIndex;
            // When TotalPages is 0 because there are no records, the clamp above yields 0, and
            // this line turns it back into 1.
            PageIndex = PageIndex == 0 ? 1 : PageIndex;
            RefreshRecords(PageIndex);
        });

        #endregion
    }
}
