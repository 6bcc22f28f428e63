/*
 * Runs the FIX client against an in-process FixServer, in a temporary working folder holding
 * client.cfg and one daily bar file. The test connects, then replays a logged security list into
 * the market-data session while subscribing unknown symbols. It then subscribes a known symbol and
 * checks both its tick and the logged reject. The working folder and M4_BAR_FILES are swapped in
 * and restored in finally, which is why the collection disables parallel runs.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SYNEVEL.api;
using SYNEVEL.api.Factory;
using SYNEVEL.api.Helpers;
using SynevelServer;
using Xunit;

namespace M4.Tests
{
    // client.cfg is read from the working folder, and the FIX store and log go there too.
    [CollectionDefinition("Working folder", DisableParallelization = true)]
    public class WorkingFolderCollection { }

    [Collection("Working folder")]
    public class SynevelTests
    {
        [Fact]
        public async Task SubscribedSymbolTicksWithBidAskAndUnknownSymbolIsRejected()
        {
            var dir = Behind.TempFolder();
            // One bar, with close 1.105 and volume 1200, which the tick must carry as bid, ask and
            // volume.
            File.WriteAllText(Path.Combine(dir, "EURUSD.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1.1,1.11,1.09,1.105,1200\n");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SynevelTests).Assembly.Location), "client.cfg"), Path.Combine(dir, "client.cfg"));
            var folder = Environment.CurrentDirectory;
            var bars = Environment.GetEnvironmentVariable("M4_BAR_FILES");
            Environment.CurrentDirectory = dir;
            Environment.SetEnvironmentVariable("M4_BAR_FILES", dir);
            try
            {
                using (new FixServer("client.cfg"))
                {
                    var fix = SYNEVELFixFactory.Build();
                    var ticks = new BlockingCollection<Tick>();
                    fix.NewTick += ticks.Add;
                    try
                    {
                        var connect = fix.Connect("user", "secret", "ACC1");
                        // Connect must finish within ten seconds and return true. On timeout
                        // WhenAny returns the delay task, so the comparison fails.
                        Assert.True(await Task.WhenAny(connect, Task.Delay(10000)) == connect && await connect);

                        // Connect returns before the security list comes: one coming while symbols
                        // are subscribed (here the list received, again and again as the session
                        // takes it) is filled in under the list's lock.
                        var session = typeof(FixService).GetField("_sessionMD", BindingFlags.Instance | BindingFlags.NonPublic)
                            .GetValue(typeof(SYNEVELFix).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fix));
                        string list = null;
                        // Polls the log files every 10 ms until the security list has been logged.
                        // The text after the first "<- " marker is kept as the raw message to
                        // replay.
                        while ((list = Directory.GetFiles("log").SelectMany(File.ReadAllLines).Select(l => l.Substring(l.IndexOf("<- ") + 3)).FirstOrDefault(l => l.Contains("\u000135=y\u0001"))) == null)
                            await Task.Delay(10);
                        var fed = 0;
                        // Replays that message 1000 times through the session's non-public
                        // Received on a pool thread. Meanwhile the loop below keeps subscribing
                        // new unknown names until the count reaches 1000.
                        var lists = Task.Run(() => { for (; fed < 1000; fed++) session.GetType().GetMethod("Received", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(session, new object[] { list }); });
                        for (var i = 0; fed < 1000; i++)
                            fix.Subscribe("NOSUCH" + i);
                        await lists;
                        // Subscribed only after the flood has finished, so the tick taken within
                        // ten seconds belongs to this symbol.
                        fix.Subscribe("EURUSD");
                        Assert.True(ticks.TryTake(out var got, 10000));
                        Assert.Equal(("EURUSD", 1.105, 1.105, 1200), (got.Symbol, got.Bid.Value, got.Ask.Value, got.Volume));
                        // The reject arrived before the tick and raised nothing: 002 lets it pass.
                        Assert.Contains(Directory.GetFiles("log").Select(File.ReadAllText), text => text.Contains("\u000135=Y\u0001"));
                        Assert.Empty(ticks);
                    }
                    finally { fix.Disconnect(); }
                }
            }
            finally
            {
                Environment.CurrentDirectory = folder;
                Environment.SetEnvironmentVariable("M4_BAR_FILES", bars);
                // The temporary folder is removed only after the working folder has been moved
                // back out of it.
                Directory.Delete(dir, true);
            }
        }
    }
}
