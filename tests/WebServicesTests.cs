using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Talnetor.Api.Factory;
using Talnetor.Api.Models;
using Xunit;

namespace M4.Tests
{
    /// <summary>The web services the program calls, each over its stand-in on this machine.</summary>
    public class WebServicesTests
    {
        public class Ticket
        {
            public int TicketId;
            public string Status;
        }

        private static string TempFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "m4-websvc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static List<Ticket> Tickets(byte[] data)
        {
            return (List<Ticket>)new XmlSerializer(typeof(List<Ticket>)).Deserialize(new MemoryStream(data));
        }

        [Fact]
        public void FormulasServiceReturnsWhatWasSavedAndNothingForANewUser()
        {
            Behind.Services();
            using (var service = new M4.FormulasService.Service())
            {
                Assert.Empty(Tickets(service.GetTickets("M4")));
                var ticket = new MemoryStream();
                new XmlSerializer(typeof(Ticket)).Serialize(ticket, new Ticket { Status = "Open" });

                Assert.Equal("1", service.SaveTicket("M4", ticket.ToArray(), false));

                var saved = Tickets(service.GetTickets("M4")).Single();
                Assert.Equal(1, saved.TicketId);
                Assert.Equal("Open", saved.Status);
            }
        }

        [Fact]
        public void LicenceServiceRefusesEveryKey()
        {
            Behind.Services();
            {
                var refusal = Assert.Throws<SoapException>(() => new M4.modulusfe.platform.Service().ValidateLicenseKey2("M4", "", new string('A', 47)));
                Assert.Contains("License key does not exist", refusal.Message);
            }
        }

        private class Callback : M4.DataServer.IWCFConnectionCallback
        {
            public readonly List<M4.DataServer.ResponseMessage> Messages = new List<M4.DataServer.ResponseMessage>();
            public void MessageOut(M4.DataServer.ResponseMessage message) { lock (Messages) Messages.Add(message); }
        }

        [Fact]
        public void DataServerAnswersHistoryFromTheBarFiles()
        {
            var bars = TempFolder();
            File.WriteAllText(Path.Combine(bars, "AAA.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1,2,0.5,1.5,100\n2024-01-03,1.5,3,1,2.5,200\n");
            var folder = Environment.GetEnvironmentVariable(LocalBarFiles.BarStore.FolderSetting);
            Environment.SetEnvironmentVariable(LocalBarFiles.BarStore.FolderSetting, bars);
            var host = WebServices.DataServer.Start(WebServices.Program.DataServerAddress);
            try
            {
                var callback = new Callback();
                var client = new M4.DataServer.WCFConnectionClient(new InstanceContext(callback));
                client.Login(new M4.DataServer.LoginRequest { Login = "user", Password = "password" });
                client.MessageIn(new M4.DataServer.HistoryRequest
                {
                    Selection = new M4.DataServer.HistoryParameters { Id = "h1", Symbol = new M4.DataServer.SymbolItem { Symbol = "AAA", DataFeed = "Local" }, BarsCount = 1 }
                });
                for (var i = 0; i < 100 && callback.Messages.Count == 0; i++) Thread.Sleep(50);

                var history = (M4.DataServer.HistoryResponse)callback.Messages.Single();
                Assert.Equal("h1", history.ID);
                Assert.Equal(2.5, history.Bars.Single().Close);
                client.Abort();
            }
            finally
            {
                host.Close();
                Environment.SetEnvironmentVariable(LocalBarFiles.BarStore.FolderSetting, folder);
            }
        }

        [Fact]
        public void TalnetorKeepsPostedPricesForTheConfiguredUserOnly()
        {
            Behind.Services();
            {
                var talnetor = TalnetorFactory.Build();
                talnetor.Url = TalnetorServer.TalnetorServer.DefaultUrl;
                Assert.True(talnetor.Connect("m4", "m4", CancellationToken.None).Result);
                talnetor.CreateAssePricetAsync(new AssetPrice { Symbol = "AAA", Date = new DateTime(2024, 1, 2), Price = 1.5 }, CancellationToken.None).Wait();

                var prices = talnetor.GetAssetPricesAsync(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), "AAA", CancellationToken.None).Result;

                Assert.Equal(1.5, prices.Single().Price);
                talnetor.Url = TalnetorServer.TalnetorServer.DefaultUrl;
                Assert.ThrowsAny<Exception>(() => talnetor.Connect("m4", "wrong", CancellationToken.None).Wait());
            }
        }
    }
}
