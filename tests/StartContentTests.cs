using System.Linq;
using System.Reflection;
using Xunit;

namespace M4.Tests
{
    /// <summary>Job 3: the default content Load syncs at start, behind the licence check.</summary>
    public class StartContentTests
    {
        [Fact]
        public void DefaultContentLoadsAndTheInstrumentDatabaseIsCreatedAndRead()
        {
            {
                var main = Behind.MainWindow("CustomIndicatorAcess");
                foreach (var step in new[] { "LoadDefaultIndicators", "LoadCustomIndicators", "LoadChartLinesDefaultSelections", "LoadNewsLetterStore" })
                    typeof(frmMain).GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(main, null);
                M4.Watch.WatchStyleHelper.LoadWatchStyles();
                InstrumentPanelDBSQLite.CreateIfNotExists();

                using (var db = new InstrumentPanelDBSQLite(readOnly: true))
                    Assert.Equal(2, db.Entities.Count(e => e.ParentId == null));
                Assert.NotNull(main.GetCustomIndicators());
            }
        }
    }
}
