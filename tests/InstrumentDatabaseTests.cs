using System.Linq;
using Xunit;

namespace M4.Tests
{
    /// <summary>The instrument database that Load creates at start (job 3), on Mono's SQLite.</summary>
    public class InstrumentDatabaseTests
    {
        [Fact]
        public void DatabaseIsCreatedSeededAndRead()
        {
            InstrumentPanelDBSQLite.Recreate();
            InstrumentPanelDBSQLite.CreateIfNotExists();

            using (var db = new InstrumentPanelDBSQLite(readOnly: true))
                Assert.Equal(2, db.Entities.Count(e => e.ParentId == null));
        }
    }
}
