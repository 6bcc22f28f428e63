using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using Xunit;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // Each broker kind of the trading manager, over its stand-in, as the Broker Manager joins it.
    public class BrokersTests : IDisposable
    {
        // The test's thread is the program's UI thread: what the program's awaits post back runs in Until.
        private readonly ThisThread _thread = ThisThread.Install(formsMayReplace: true);

        public void Dispose() => _thread.Dispose();

        // Per broker kind: the licensed broker's account added with its login as the
        // Broker Manager's property grid (or the broker's login screen) takes it, connected, and a
        // market order placed through the trading manager reported filled at the latest close, with
        // its confirmation pop-up.
        [Theory]
        [InlineData("GainCapitalBroker", "Username=m4;Password=m4")]
        [InlineData("FXCMBroker", "Login=m4;Password=m4")]
        // Rithmic connects with what its login screen holds.
        [InlineData("RithmicBroker", "txtUsername=m4;txtPassword=m4")]
        [InlineData("HalifaxIBBroker", "")]
        // TD Ameritrade signs the user in on its web page, in its browser (the stand-in follows the
        // sign-in page's redirect to this machine, which refuses it; the code is taken from there).
        [InlineData("TDABroker", "TDASettings.UserName=m4;TDASettings.Password=m4")]
        public void MarketOrderIsReportedFilled(string licence, string login)
        {
            GC.KeepAlive(Behind.FeedServers.Value);
            var main = Behind.MainWindow(licence);
            // The program's window is up: the brokers' threads post to it.
            GC.KeepAlive(main.Handle);
            // "Settings.Name=value": a setting of the program; "Name=value": a property of the
            // broker's credentials as the property grid sets it, else a field of its login screen.
            var entries = login.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')).ToList();
            foreach (var setting in entries.Where(e => e[0].Contains('.')).Select(e => e[0].Split('.').Concat(e.Skip(1)).ToArray()))
            {
                var settings = Behind.UserSettings(setting[0]);
                settings[setting[1]] = TypeDescriptor.GetConverter(settings.Properties[setting[1]].PropertyType).ConvertFromInvariantString(setting[2]);
            }
            main.TradingManager.RefreshBrokers();
            var broker = main.TradingManager.Brokers.Single();
            foreach (var entry in entries.Where(e => !e[0].Contains('.')))
            {
                var property = TypeDescriptor.GetProperties(broker.Credentials)[entry[0]];
                if (property != null)
                    property.SetValue(broker.Credentials, property.Converter.ConvertFromInvariantString(entry[1]));
                else
                    ((IDataFeed)broker).LoginControl.Controls.Find(entry[0], true).Single().Text = entry[1];
            }
            main.TradingManager.ChangeBrokerSettings(broker, new BrokerSettings { AccountName = "Main" });
            broker.Connect();
            Until(() => broker.IsConnected && broker.Accounts.Any());

            var reported = new List<OrderInfo>();
            main.TradingManager.OrderUpdated += (account, order) => { lock (reported) if (account == "Main") reported.Add(order); };
            var placed = new OrderInfo { Symbol = "AAPL", Quantity = 10, Side = OrderSide.Buy, Type = OrderType.Market };
            var alerts = Telerik.WinControls.UI.DesktopAlertManager.Instance;
            foreach (var alert in alerts.GetRegisteredAlerts())
                alerts.RemoveAlert(alert);
            // As the order dialog places it.
            main.TradingManager.PlaceOrderAsync("Main", placed);
            OrderInfo filled = null;
            Until(() => { lock (reported) return (filled = reported.FirstOrDefault(o => o.Symbol == placed.Symbol && o.Status == OrderStatus.Filled
                && o.FilledQuantity == 10 && o.AvgFillPrice == (decimal)LocalBarFiles.BarStore.Last("AAPL").Close)) != null; });
            // Its title reads the caption's words, without the markup.
            Until(() => alerts.GetRegisteredAlerts().Any(a => a.CaptionText == $"<html>Order {filled.LocalOrderId} filled" && a.Popup.Text == $"Order {filled.LocalOrderId} filled"));
        }

        // A Rithmic position's open profit is its unrealized PnL: 10 bought at 50, the close then 52,
        // 5 sold leave 5 held with 10 open and nothing realized in the position's PnL update.
        [Fact]
        public void RithmicPositionsOpenProfitIsUnrealized()
        {
            var main = Behind.MainWindow("RithmicBroker");
            GC.KeepAlive(main.Handle);
            void Close(double close) => File.WriteAllLines(Path.Combine(Behind.BarFolder, "PNLR.csv"), new[] { "Date,Open,High,Low,Close,Volume",
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1},{1},{1},{1},1000", DateTime.Today.AddDays(-1), close) });
            Close(50);
            main.TradingManager.RefreshBrokers();
            // The Rithmic broker outlives a test: start from a closed connection, and leave it closed.
            var broker = main.TradingManager.Brokers.Single();
            broker.Disconnect();
            Until(() => !broker.IsConnected);
            foreach (var field in new[] { "txtUsername", "txtPassword" })
                ((IDataFeed)broker).LoginControl.Controls.Find(field, true).Single().Text = "m4";
            main.TradingManager.ChangeBrokerSettings(broker, new BrokerSettings { AccountName = "Main" });
            broker.Connect();
            Until(() => broker.IsConnected && broker.Accounts.Any());

            main.TradingManager.PlaceOrderAsync("Main", new OrderInfo { Symbol = "PNLR", Quantity = 10, Side = OrderSide.Buy, Type = OrderType.Market });
            Until(() => main.TradingManager.GetPosition("Main", "PNLR")?.Quantity == 10);
            Close(52);
            main.TradingManager.PlaceOrderAsync("Main", new OrderInfo { Symbol = "PNLR", Quantity = 5, Side = OrderSide.Sell, Type = OrderType.Market });
            Until(() => main.TradingManager.GetPosition("Main", "PNLR")?.Quantity == 5);
            var position = main.TradingManager.GetPosition("Main", "PNLR");
            Assert.Equal((10m, 0m), (position.UnrealizedPnL, position.RealizedPnL));
            broker.Disconnect();
            Until(() => !broker.IsConnected);
        }
    }
}
