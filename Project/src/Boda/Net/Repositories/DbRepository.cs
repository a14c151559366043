/*
 * Opens the SqlSugar client that App stores as PrismProvider.DB, and makes sure the history table
 * and the per-station record table exist.
 */
using Boda.Net.Entities.Records;
using SqlSugar;

namespace Boda.Net.Repositories
{
    public static class DbRepository
    {
        /// <summary>
        /// 按连接字符串打开数据库，并创建不存在的表
        /// </summary>
        public static SqlSugarClient Open(string connectionString)
        {
            SqlSugarClient db = new SqlSugarClient(new ConnectionConfig() { ConnectionString = connectionString });
            // Runs on every open, so a fresh database gets both tables before any query is made.
            db.CodeFirst.InitTables(typeof(VirtualIdHistoryRecord), typeof(FlowLineRecord));
            return db;
        }
    }
}
