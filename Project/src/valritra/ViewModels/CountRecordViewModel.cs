/*
 * Shows the virtual-ID history as a paged list. The constructor builds column titles from the
 * current project's flow lines and loads page 1. RefreshRecords reads one page of
 * VirtualIdHistoryRecord rows, newest first, together with their FlowLineRecords. Then, on the
 * dispatcher, it clears Datas, recomputes TotalPages from a full count and maps each row into a
 * CountRecordModel, placing child records by matching each Name to a Description key through
 * reflection. The refresh, previous and next commands adjust the shared PageIndex and then call
 * RefreshRecords.
 */
using Application.Share.Attributes;
using Application.Share.Loggers;
using Application.Share.Prisms;
using Boda.Net.Entities.Projects;
using Boda.Net.Repositories;
using Cores.Extensions;
using Cores.Ioc;
using Prism.Commands;
using Project.valritra.Models;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;


namespace Project.valritra.ViewModels
{
    [MenuItem(Title = "计数功能", Header = "数量和虚拟号记录", IsProject = true, IconCode = "\xE8A7", TargetView = "CountRecordView")]
    public class CountRecordViewModel : DialogViewModelBase
    {
        private ProjectConfig _projectData;
        private int _totalPages;

        private ObservableCollection<CountRecordModel> _datas = new();
        private List<string> _controlTitles = new();
        private int _pageIndex = 1;
        private int _pageSize = 20;


        /// <summary>
        /// When no project is loaded, the constructor returns before adding any title or loading
        /// data, which leaves an empty grid with no column titles.
        /// </summary>
        public CountRecordViewModel()
        {
            var project = ProjectInfo.Project;
            if (project == null) return;

            var lines = project.FlowLinePositions ?? new List<FlowLinePosition>();

            // Titles come in this order: the row-number column, then one per named flow line in
            // project order, then the two localized summary columns. Blank names are skipped and
            // produce no column.
            ControlTitles.Add("序号");
            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line.Name)) continue;
                ControlTitles.Add(line.Name);
            }

            // These two titles go through LanguageManager for the current language, while the
            // first title is added unchanged.
            ControlTitles.Add(PrismProvider.LanguageManager["分档机数量信息"]);
            ControlTitles.Add(PrismProvider.LanguageManager["统计总数量信息"]);


            RefreshRecords(PageIndex);
        }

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

        public ProjectConfig ProjectData
        {
            get => _projectData;
            set
            {
                if (Equals(_projectData, value)) return;
                _projectData = value;
                OnPropertyChanged(nameof(ProjectData));
            }
        }

        public int TotalPages
        {
            get => _totalPages;
            set
            {
                if (_totalPages == value) return;
                _totalPages = value;
                // Command getters build a new DelegateCommand on every read. Raising their names
                // therefore makes bindings fetch a fresh command whenever the page range changes.
                OnPropertyChanged(nameof(PageNexCommand));
                OnPropertyChanged(nameof(TotalPages));
            }
        }

        public int PageIndex
        {
            get => _pageIndex;
            set
            {
                if (_pageIndex == value) return;
                _pageIndex = value;
                OnPropertyChanged(nameof(RefreshCommand));
                OnPropertyChanged(nameof(PagePreCommand));
                OnPropertyChanged(nameof(PageNexCommand));
                OnPropertyChanged(nameof(PageIndex));
            }
        }

        public int PageSize
        {
            get => _pageSize;
            set
            {
                if (_pageSize == value) return;
                _pageSize = value;
                OnPropertyChanged(nameof(RefreshCommand));
                OnPropertyChanged(nameof(PagePreCommand));
                OnPropertyChanged(nameof(PageNexCommand));
                OnPropertyChanged(nameof(PageSize));
            }
        }

        /// <summary>
        /// Reloads the current page without changing PageIndex, which picks up rows written since
        /// the last load.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    RefreshRecords(PageIndex);
                });
            }
        }

        /// <summary>
        /// Loads one page of history into Datas; any exception, including a database failure, is
        /// logged and leaves Datas as it was.
        /// </summary>
        private void RefreshRecords(int pageIndex)
        {
            List<Boda.Net.Entities.Records.VirtualIdHistoryRecord> vids = null;

            try
            {
                // Example: page 3 with PageSize 20 skips 40 rows and takes rows 41 to 60, counted
                // from the highest Id. The paging commands never pass a page below 1, so Skip is
                // never negative from them.
                vids = PrismProvider.DB
                   .Queryable<Boda.Net.Entities.Records.VirtualIdHistoryRecord>()
                   .Includes(m => m.FlowLineRecords)
                   .OrderByDescending(m => m.Id)
                   .Skip((pageIndex - 1) * PageSize)
                   .Take(PageSize)
                   .ToList();

                // Datas and TotalPages are changed inside the dispatcher call so that the bound
                // view sees the updates on its own thread.
                PrismProvider.Dispatcher.Invoke(() =>
                {
                    Datas.Clear();

                    var index = 1;

                    // Example: 45 rows with PageSize 20 gives 45 / 20 = 2.25, rounded up to 3
                    // pages. An empty table gives 0 pages, which PageNexCommand turns back into
                    // page 1.
                    TotalPages = (int)Math.Ceiling(PrismProvider.DB.Queryable<Boda.Net.Entities.Records.VirtualIdHistoryRecord>().Count() * 1.0 / PageSize);

                    // Datas was already cleared, so a page past the end shows an empty grid rather
                    // than the previous rows.
                    if (vids == null || vids.Count == 0) return;

                    for (var i = 0; i < vids.Count; i++)
                    {
                        var recordParent = new CountRecordModel();
                        recordParent.Id = vids[i].Id;
                        recordParent.Index = index++;

                        recordParent.CreateTime = vids[i].CreateTime.ToDateTimeString();
                        recordParent.Raw = vids[i].RawPositionData;
                        recordParent.Total = vids[i].FullPositionData;

                        if (vids[i].FlowLineRecords != null && vids[i].FlowLineRecords.Count > 0)
                        {
                            // Collects the Description-tagged int properties for this row. Index,
                            // Raw, Total and CreateTime are untagged, so no child record can
                            // overwrite them.
                            var vidRecordProperties = recordParent.GetType().GetProperties().Where(m => m.IsDefined(typeof(DescriptionAttribute))).ToList();

                            foreach (var recordChild in vids[i].FlowLineRecords)
                            {
                                // Names compare ordinally and case-sensitively, and a null Name
                                // matches nothing. A later child with the same Name overwrites an
                                // earlier one on the same row.
                                var vprop = vidRecordProperties.FirstOrDefault(m => m.GetCustomAttribute<DescriptionAttribute>().Description.Equals(recordChild.Name));
                                if (vprop == null) continue;

                                vprop.SetValue(recordParent, recordChild.VirtualId);
                            }
                        }

                        Datas.Add(recordParent);
                    }
                });
            }
            catch (Exception ex)
            {
                // The error is logged with both the localized message and an English reason, and
                // nothing is rethrown, so the calling command ends quietly.
                LoggerService.LoggerInfo(string.Format("【项目】失败->消息【{0}】", ex.Message), GetType(), nameof(RefreshRecords), string.Format("【CountRecord】Load records failed for the reason 【{0}】", ex.Message), ex);
            }
        }


        public ICommand PagePreCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // Example: on page 1 the index drops to 0 and is clamped back to 1, so the
                    // command simply reloads page 1.
                    PageIndex = PageIndex - 1;
                    PageIndex = PageIndex < 1 ? 1 : PageIndex;
                    RefreshRecords(PageIndex);
                });
            }
        }

        public ICommand PageNexCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // Example: with 3 pages, page 3 goes to 4 and is clamped back to 3. With 0
                    // pages, page 1 goes to 2, is clamped to 0, then reset to 1. Each assignment
                    // raises its own notifications.
                    PageIndex = PageIndex + 1;
                    PageIndex = PageIndex > TotalPages ? TotalPages : PageIndex;
                    PageIndex = PageIndex == 0 ? 1 : PageIndex;
                    RefreshRecords(PageIndex);
                });
            }
        }
    }
}
