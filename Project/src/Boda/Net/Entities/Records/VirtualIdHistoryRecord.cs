/*
 * Database row for one saved snapshot: a creation time, two text fields of quantity data, and the
 * virtual numbers of each station, held as child FlowLineRecord rows joined on HistoryRecordId.
 */
using SqlSugar;

namespace Boda.Net.Entities.Records
{
    /// <summary>
    /// 虚拟号历史记录
    /// </summary>
    public class VirtualIdHistoryRecord
    {
        /// <summary>
        /// Auto-incremented key; each child row stores this value in its HistoryRecordId.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 分档机数量信息
        /// </summary>
        public string RawPositionData { get; set; }

        /// <summary>
        /// 统计总数量信息
        /// </summary>
        public string FullPositionData { get; set; }

        /// <summary>
        /// 各工位虚拟号
        /// </summary>
        [Navigate(NavigateType.OneToMany, nameof(FlowLineRecord.HistoryRecordId))]
        public List<FlowLineRecord> FlowLineRecords { get; set; }
    }
}
