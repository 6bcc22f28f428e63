using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Talnetor.Api;
using Talnetor.Api.Factory;
using Talnetor.Api.Interfaces;
using Talnetor.Api.Models;
using Xunit;
using static M4.Tests.Behind;

namespace M4.Tests
{
    // The Talnetor client (007) as TalnetorFactory gives it to the program, one test a job group
    //, against the stand-in the program reaches (stubs/TalnetorServer, which Behind
    // starts at the address of the program's settings; its user is m4 / m4).
    public class TalnetorTests
    {
        private static readonly CancellationToken None = CancellationToken.None;

        private static async Task<ITalnetor> Connected()
        {
            Behind.Services();
            var talnetor = TalnetorFactory.Build();
            talnetor.Url = TalnetorServer.TalnetorServer.DefaultUrl;
            Assert.True(await talnetor.Connect("m4", "m4", None));
            return talnetor;
        }

        // A wrong password is refused with the service's answer; the right one logs in, and
        // after Disconnect the calls go out without it.
        [Fact]
        public async Task SessionLogsInWithBasicAuthAndDisconnectDropsIt()
        {
            Behind.Services();
            var talnetor = TalnetorFactory.Build();
            talnetor.Url = TalnetorServer.TalnetorServer.DefaultUrl;
            var refused = await Assert.ThrowsAsync<TalnetorException>(() => talnetor.Connect("m4", "wrong", None));
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            Assert.Contains("denied", refused.ErrorMessage);

            Assert.True(await talnetor.Connect("m4", "m4", None));
            talnetor.Disconnect();
            await Assert.ThrowsAsync<TalnetorException>(() => talnetor.GetAdvisorsAsync(None));
        }

        // The country and calendar-code lists shipped beside 007, read in the program's
        // folder, where it runs; a list the back office holds comes whole, page after page.
        [Fact]
        public async Task ReferenceListsComeFromTheShippedFilesAndEveryPage()
        {
            var talnetor = await Connected();
            var folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(ITalnetor).Assembly.Location);
            try
            {
                Assert.Contains("Canada", talnetor.GetCountries());
                Assert.Contains("CA", talnetor.GetCalendarCodes());
            }
            finally { Environment.CurrentDirectory = folder; }

            for (var i = 0; i < 51; i++) // the service's pages hold 50
                Post("api/contact", new { Name = "Contact " + i });
            Assert.Equal(51, (await talnetor.GetContactsAsync(None)).Count);
        }

        // An asset created gets its id and is found by its symbol; its prices are read for a
        // date range and one is deleted by the asset's id and its date; an order is kept and read
        // for its trade date.
        [Fact]
        public async Task AssetPricesAreReadForARangeAndDeletedByTheAssetsId()
        {
            var talnetor = await Connected();
            var asset = await talnetor.CreateAssetAsync(new Asset { Symbol = "TSLA", Currency = "USD", LotSize = 1 }, None);
            Assert.Equal(asset.AssetId, (await talnetor.GetAssetsAsync("TSLA", None)).Single().AssetId);
            foreach (var day in new[] { 2, 3, 4 })
                await talnetor.CreateAssePricetAsync(new AssetPrice { Symbol = "TSLA", Date = new DateTime(2024, 1, day), Price = 200 + day }, None);
            Assert.Equal(new double?[] { 202, 203 }, (await talnetor.GetAssetPricesAsync(new DateTime(2024, 1, 1), new DateTime(2024, 1, 3), "TSLA", None)).Select(p => p.Price));

            Assert.True((await talnetor.DeleteAssetPriceAsync(asset.AssetId, new DateTime(2024, 1, 3).ToString("o"), None)).Success);
            Assert.Equal(new double?[] { 202, 204 }, (await talnetor.GetAssetPricesAsync(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), "TSLA", None)).Select(p => p.Price));

            var order = await talnetor.CreateAsseOrderAsync(new AssetOrder { AssetId = int.Parse(asset.AssetId), TradeDate = "2024-01-05" }, None);
            Assert.Equal(order.AssetOrderId, (await talnetor.GetAssetOrdersAsync(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), None)).Single().AssetOrderId);
        }

        // A transaction booked gets its id, is listed for its date and deleted by the id; a
        // spreadsheet is sent for import.
        [Fact]
        public async Task TransactionIsBookedListedAndDeleted()
        {
            var talnetor = await Connected();
            var booked = await talnetor.CreateTransactionAsync(new Transaction { Symbol = "MSFT", Quantity = 10, Price = 250.5, TransactionDate = new DateTime(2023, 3, 1) }, None);
            Assert.Equal(booked.TransactionId, (await talnetor.GetTransactionsAsync(new DateTime(2023, 3, 1), new DateTime(2023, 3, 31), None)).Single().TransactionId);
            Assert.True((await talnetor.DeleteTransactionAsync(booked.TransactionId, None)).Success);
            Assert.Empty(await talnetor.GetTransactionsAsync(new DateTime(2023, 3, 1), new DateTime(2023, 3, 31), None));

            var sheet = Path.GetTempFileName();
            File.WriteAllBytes(sheet, new byte[] { 0x50, 0x4B, 3, 4 });
            Assert.True((await talnetor.SendFileAsync(sheet, "Holdings", None)).Success);
        }

        // An investor created gets its id and is found by it, with the accounts the back
        // office holds for it.
        [Fact]
        public async Task InvestorIsFoundByItsIdWithItsAccounts()
        {
            var talnetor = await Connected();
            var investor = await talnetor.CreateInvestorAsync(new Investor { FirstName = "Ann", Currency = "EUR" }, None);
            Post("api/investoraccount", new { InvestorId = investor.Id, Code = "U7" });
            Post("api/investoraccount", new { InvestorId = investor.Id + 1, Code = "U8" });

            Assert.Equal("Ann EUR", (await talnetor.GetInvestorsAsync(investor.Id.ToString(), None)).Select(i => i.FirstName + " " + i.Currency).Single());
            Assert.Equal("U7", (await talnetor.GetInvestorAccountsAsync(investor.Id.ToString(), null, None)).Single().Code);
        }
    }
}
