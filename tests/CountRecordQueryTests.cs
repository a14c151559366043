/*
 * Checks the paged record query against SQLite. It opens the repository on a fresh database file
 * and inserts three history records and four flow-line children with raw SQL. It then reads two
 * pages of two records, newest first, each with its children. Finally it checks the ids, the
 * mapped columns, the children of each record and the total count.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Boda.Net.Entities.Records;
using Boda.Net.Repositories;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class CountRecordQueryTests
    {
        [Fact]
        public void RefreshRecordsQueryPagesNewestFirstWithChildren()
        {
            // A random file name in the temp folder gives each run its own empty database.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            var db = DbRepository.Open($"Data Source={file}");
            using (SqliteConnection connection = new SqliteConnection($"Data Source={file}"))
            {
                connection.Open();
                // The rows are inserted after DbRepository.Open, into tables they need to exist.
                // The ids come out as 1, 2 and 3, and each child's HistoryRecordId ties it to one
                // record, so record 2 has two children and records 1 and 3 have one each.
                new SqliteCommand(
                    "INSERT INTO VirtualIdHistoryRecord (CreateTime, RawPositionData, FullPositionData) VALUES ('2026-01-01 08:00:00', '10', '100'), ('2026-01-02 08:00:00', '20', '200'), ('2026-01-03 08:00:00', '30', '300');" +
                    "INSERT INTO FlowLineRecord (HistoryRecordId, Name, VirtualId) VALUES (1, 'CQ078', 11), (2, 'CQ078', 21), (2, 'Angle', 22), (3, 'CQ078', 31);",
                    connection).ExecuteNonQuery();
            }

            // The query of CountRecordViewModel.RefreshRecords with a page size of 2.
            List<VirtualIdHistoryRecord> Page(int pageIndex) => db.Queryable<VirtualIdHistoryRecord>()
                                                                  .Includes(m => m.FlowLineRecords)
                                                                  .OrderByDescending(m => m.Id)
                                                                  .Skip((pageIndex - 1) * 2)
                                                                  .Take(2)
                                                                  .ToList();
            // Page 1 skips (1 - 1) * 2 = 0 rows and takes ids 3 and 2; page 2 skips 2 rows and
            // finds only id 1 left.
            var records = Page(1);
            var secondPage = Page(2);

            Assert.Equal([3, 2], records.Select(r => r.Id));
            // The time is stored as text and must come back through the conversion into
            // CreateTime, printing unchanged in this format.
            Assert.Equal("2026-01-02 08:00:00", records[1].CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Equal(("20", "200"), (records[1].RawPositionData, records[1].FullPositionData));
            Assert.Equal([("CQ078", 21), ("Angle", 22)], records[1].FlowLineRecords.Select(c => (c.Name, c.VirtualId)));
            Assert.Equal([1], secondPage.Select(r => r.Id));
            Assert.Equal(11, secondPage[0].FlowLineRecords.Single().VirtualId);
            // Count covers the whole table, so it gives 3 even though each page holds at most 2
            // records.
            Assert.Equal(3, db.Queryable<VirtualIdHistoryRecord>().Count());
        }
    }
}
