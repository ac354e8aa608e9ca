using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Lute;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Lute wallets: purchases credit a member's wallet for a module (made by his first purchase for
    /// it), the wallet lists, passbook and purchase list show them, and a wallet's lutes can be
    /// offered for sale.
    /// </summary>
    public class LuteTests
    {
        private readonly CMService _Service = new CMService();

        private CommonServiceResponse<string> Buy(string Token, float Lutes, long WalletId = 0, int ModuleType = 0, string Payment = null, float Amount = 5f)
        {
            // Each call gets a fresh payment token unless one is given, because reusing a token is
            // refused with code 114.
            return _Service.BuyLute(With(Token, new BuyLuteViewModel { TransactionToken = Payment ?? "pay-" + Guid.NewGuid().ToString("N"), WalletId = WalletId,
                LuteCount = Lutes, TransactionAmount = Amount, TransactionType = 1, ModuleType = ModuleType, ModuleId = 7, Notes = "Card" }));
        }

        private List<LuteWalletViewModel> Wallets(string Token)
        {
            return _Service.GetLuteWalletTotal(With(Token, 0)).Result_value;
        }

        private CommonPagingResultContainer<List<LuteTransactionsViewModel>> Purchases(string Token, long WalletId, long TransactionId = 0)
        {
            return _Service.GetLuteWalletTransactionsList(With(Token, new CommonPagingFilterRequest<LutePassbookRequestViewModel>
            { PageIndex = 1, Filter = new LutePassbookRequestViewModel { WalletId = WalletId, TransactionId = TransactionId } })).Result_value;
        }

        private CommonPagingResultContainer<List<BeatsPassbookViewModel>> Passbook(string Token, long WalletId, int PageIndex)
        {
            return _Service.GetPatronageLutePassbookDetail(With(Token, new CommonPagingFilterRequest<LutePassbookRequestViewModel>
            { PageIndex = PageIndex, Filter = new LutePassbookRequestViewModel { LuteId = WalletId } })).Result_value;
        }

        private CommonServiceResponse<string> Sell(string Token, long WalletId)
        {
            return _Service.SellLuteInquiry(With(Token, new SellLuteInquiryViewModel { LuteWalletId = WalletId, Description = "Cash out please" }));
        }

        [Fact]
        public void BuyLuteCreditsTheMembersWalletForTheModule()
        {
            var _User = Accounts.SignedIn(_Service);

            CommonServiceResponse<string> _First = Buy(_User.Token, 20f);
            // The first purchase, with WalletId 0, creates the member's wallet, so exactly one
            // wallet exists here.
            long _Personal = Wallets(_User.Token).Single().WalletId;
            Buy(_User.Token, 5.5f, _Personal);
            // A purchase for another module with WalletId 0 opens a second wallet instead of
            // adding to the first.
            Buy(_User.Token, 3f, 0, (int)CMModules.PATRONAGE);
            List<LuteWalletViewModel> _Wallets = Wallets(_User.Token);

            Assert.True(long.Parse(_First.Result_value) > 0);
            Assert.Equal(new[] { "Personal", "Patronage" }, _Wallets.Select(w => w.WalletName));
            Assert.Equal(new[] { 1L, 12L }, _Wallets.Select(w => w.WalletModuleId));
            // 20 + 5.5 = 25.5 lands in the Personal wallet, while the 3 lutes stay in the
            // Patronage wallet.
            Assert.Equal(new[] { 25.5f, 3f }, _Wallets.Select(w => w.WalletBalance));
            Assert.All(_Wallets, w => Assert.Equal(_User.UserId, w.UserId));
        }

        [Fact]
        public void TheTransactionsListShowsAWalletsPurchasesAsRecorded()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _First = long.Parse(Buy(_User.Token, 10f, Amount: 4.99f).Result_value);
            long _Wallet = Wallets(_User.Token).Single().WalletId;
            long _Second = long.Parse(Buy(_User.Token, 2f, _Wallet).Result_value);

            CommonPagingResultContainer<List<LuteTransactionsViewModel>> _All = Purchases(_User.Token, _Wallet);
            LuteTransactionsViewModel _One = Purchases(_User.Token, _Wallet, _First).SearchResult.Single();

            // The list is newest first, so the second purchase comes before the first.
            Assert.Equal(new[] { _Second, _First }, _All.SearchResult.Select(t => t.TransactionId));
            Assert.Equal(2, _All.TotalRecords);
            Assert.Equal(10f, _One.LuteCount);
            Assert.Equal(4.99f, _One.TransactionAmount);
            Assert.Equal(1, _One.TransactionType);
            Assert.Equal(7, _One.ModuleId);
            // Buy never sets SubModuleId, so it keeps its default of 0.
            Assert.Equal(0, _One.SubModuleId);
            Assert.Equal("Card", _One.Notes);
            // Another member passing this wallet's id gets an empty list.
            Assert.Empty(Purchases(_Other.Token, _Wallet).SearchResult);
        }

        [Fact]
        public void ThePassbookPagesTheWalletsEntriesWithItsBalance()
        {
            var _User = Accounts.SignedIn(_Service);
            for (int i = 1; i <= 11; i++)
            {
                // This makes eleven purchases of 1 to 11 lutes, all into the one wallet the first
                // call creates.
                Buy(_User.Token, i);
            }
            long _Wallet = Wallets(_User.Token).Single().WalletId;

            CommonPagingResultContainer<List<BeatsPassbookViewModel>> _Page1 = Passbook(_User.Token, _Wallet, 1);
            CommonPagingResultContainer<List<BeatsPassbookViewModel>> _Page2 = Passbook(_User.Token, _Wallet, 2);

            // The page size is 10 and entries run newest first, so page 1 starts with the 11-lute
            // purchase.
            Assert.Equal(10, _Page1.SearchResult.Count);
            Assert.Equal(11f, _Page1.SearchResult.First().Beats);
            Assert.Equal(2, _Page1.SearchResult.First().BeatType);
            Assert.Equal("Bought 11 lutes.", _Page1.SearchResult.First().BeatDescription);
            Assert.Equal("Lute Purchase", _Page1.SearchResult.First().ModuleName);
            // Page 2 holds only the oldest entry, the 1-lute purchase.
            Assert.Equal(1f, _Page2.SearchResult.Single().Beats);
            Assert.Equal(11, _Page2.LatestCount);
            // The balance is 1 + 2 + … + 11 = 66.
            Assert.Equal(66d, _Page2.LuteBalance);
            // A different member reading this wallet's passbook sees no entries.
            Assert.Equal(0, Passbook(Accounts.SignedIn(_Service).Token, _Wallet, 1).LatestCount);
        }

        [Fact]
        public void PurchasesThatACheckRefusesCreditNothing()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            string _Payment = "pay-" + Guid.NewGuid().ToString("N");
            Buy(_Other.Token, 1f);
            long _OthersWallet = Wallets(_Other.Token).Single().WalletId;

            // A payment token of only whitespace is refused.
            Assert.Equal(102, Buy(_User.Token, 1f, Payment: " ").Error_value.ErrorCode);
            // Zero lutes and a zero amount are both refused with code 112.
            Assert.Equal(112, Buy(_User.Token, 0f).Error_value.ErrorCode);
            Assert.Equal(112, Buy(_User.Token, 1f, Amount: 0f).Error_value.ErrorCode);
            Assert.Equal(103, Buy(_User.Token, 1f, _OthersWallet).Error_value.ErrorCode);
            // A purchase for the BAND module is refused with the same code as a blank token.
            Assert.Equal(102, Buy(_User.Token, 1f, 0, (int)CMModules.BAND).Error_value.ErrorCode);
            Assert.Equal(1, Buy(_User.Token, 1f, Payment: _Payment).Result);
            Assert.Equal(114, Buy(_User.Token, 1f, Payment: _Payment).Error_value.ErrorCode);
            // Only the one accepted purchase is credited; the refused calls left both balances
            // unchanged.
            Assert.Equal(1f, Wallets(_User.Token).Single().WalletBalance);
            Assert.Equal(1f, Wallets(_Other.Token).Single().WalletBalance);
        }

        [Fact]
        public void SellLuteInquiryIsRecordedAndConfirmedByMail()
        {
            var _User = Accounts.SignedIn(_Service);
            Buy(_User.Token, 8f);
            long _Wallet = Wallets(_User.Token).Single().WalletId;

            CommonServiceResponse<string> _Enquiry = Sell(_User.Token, _Wallet);
            // The mail folder may hold mails of other members, so the match is narrowed to this
            // member's user name and the subject text.
            string _Mail = new DirectoryInfo("/tmp/privoro-mail").GetFiles("*.eml").Select(f => File.ReadAllText(f.FullName))
                .Single(m => m.Contains(_User.UserName) && m.Contains("Sell Lute"));

            Assert.True(long.Parse(_Enquiry.Result_value) > 0);
            Assert.Contains("\"Personal wallet\" (enquiry no. " + _Enquiry.Result_value + ")", _Mail);
            Assert.Contains("Cash out please", _Mail);
        }

        /// <summary>
        /// Only a wallet of one's own (that holds lutes) with no open enquiry can be offered.
        /// </summary>
        [Fact]
        public void SellLuteInquiryIsRefusedForAForeignMissingOrAlreadyOfferedWallet()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            Buy(_User.Token, 8f);
            long _Wallet = Wallets(_User.Token).Single().WalletId;

            Assert.Equal(101, Sell(_Other.Token, _Wallet).Error_value.ErrorCode);
            // The first offer is accepted; a second offer on the same wallet while the enquiry is
            // open returns 0 rather than an error code.
            Assert.Equal(1, Sell(_User.Token, _Wallet).Result);
            Assert.Equal(0, Sell(_User.Token, _Wallet).Result);
            // Wallet id 0 is refused the same way.
            Assert.Equal(0, Sell(_User.Token, 0).Result);
        }
    }
}
