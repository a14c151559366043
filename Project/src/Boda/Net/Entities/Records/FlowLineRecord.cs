/*
 * Database row for one station's virtual number within a history record, linked to its parent row
 * through HistoryRecordId.
 */
using SqlSugar;

namespace Boda.Net.Entities.Records
{
    /// <summary>
    /// 历史记录中一个工位的虚拟号
    /// </summary>
    public class FlowLineRecord
    {
        /// <summary>
        /// Auto-incremented primary key, assigned by the database on insert.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// 所属VirtualIdHistoryRecord的Id
        /// </summary>
        public int HistoryRecordId { get; set; }

        public string Name { get; set; }

        public int VirtualId { get; set; }
    }
}
