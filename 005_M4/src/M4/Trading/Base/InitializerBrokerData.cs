/*
 * Keeps one process-wide cache of Interactive Brokers sub-account aliases, allocation profiles and
 * groups, fetched from the connected IB feed. SetData awaits four requests in turn: aliases,
 * profiles, groups, then family codes. When asked to check, it compares the responses with the
 * cached lists through EqualData before replacing them. It then stores the new lists and stamps
 * each alias with its family code. If a check found a difference, UpdateData is raised with true
 * as the last step, so handlers read the refreshed lists.
 */
using M4.Common;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace M4.Trading.Base
{
        public sealed class InitializerBrokerData
        {

        private static InitializerBrokerData _instance;

        public ListOfGroups IBGroups { get; set; }

        public ListOfAllocationProfiles IBProfiles { get; set; }

        public ListOfAccountAliases IBAccounts { get; set; }

        public event Action<bool> UpdateData;

        /// <summary>
        /// Created on the first read with a plain null check. Later reads return the same object,
        /// so the cached lists and the captured feed list are shared by every caller.
        /// </summary>
        public static InitializerBrokerData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InitializerBrokerData();
                }

                return _instance;
            }
        }

        /// <summary>
        /// This initializer runs once, when the singleton is constructed. Feeds that connect later
        /// are not seen by SetData on this instance. frmMain.GInstance and its DataManager must
        /// already exist the first time Instance is read.
        /// </summary>
        private IDataFeed[] DataFeed = frmMain.GInstance.DataManager.GetFeeds().Where(n => n.Status == FeedStatus.Connected).ToArray();

        /// <summary>
        /// True only if every list has the same count and matches position by position, so the same
        /// items in another order count as a change. Profiles and groups are compared by name only.
        /// Lists not stored yet count as a change.
        /// </summary>
        private bool EqualData(ListOfAccountAliases SubAccounts, ListOfAllocationProfiles Profiles, ListOfGroups Groups, IBApi.FamilyCode[] Accounts)
        {

            if (IBAccounts == null || IBProfiles == null || IBGroups == null || SubAccounts.AccountAlias.Count != IBAccounts.AccountAlias.Count || Profiles.AllocationProfile.Count != IBProfiles.AllocationProfile.Count || Groups.Group.Count != IBGroups.Group.Count)
            {
                return false;
            }


            for (int i = 0; i < SubAccounts.AccountAlias.Count; i++)
            {

                // If the family codes come back as a single entry with AccountID "*", that one
                // code applies to every account. Otherwise the code is matched by account ID, and
                // an unmatched account gives null. For example, with Accounts = [{"*", "F1"}],
                // every alias is compared against "F1".
                var code = (Accounts.Length == 1 && Accounts[0].AccountID == "*") ? Accounts[0] : Accounts.FirstOrDefault(n => n.AccountID == SubAccounts.AccountAlias[i].account);

                // The stored FamilyId was written by the previous SetData using the same "*" rule,
                // so both sides are derived the same way.
                if (SubAccounts.AccountAlias[i].@alias != IBAccounts.AccountAlias[i].@alias || code?.FamilyCodeStr != IBAccounts.AccountAlias[i].FamilyId)
                {

                    return false;
                }

            }

            for (int i = 0; i < Profiles.AllocationProfile.Count; i++)
            {

                if (Profiles.AllocationProfile[i].name != IBProfiles.AllocationProfile[i].name)
                {
                    return false;
                }
            }

            for (int i = 0; i < Groups.Group.Count; i++)
            {

                if (Groups.Group[i].name != IBGroups.Group[i].name)
                {
                    return false;
                }

            }

            return true;

        }


        /// <summary>
        /// With Check false the cache is refreshed without raising UpdateData. With Check true and
        /// no cached lists yet, EqualData returns false, so the event is raised.
        /// </summary>
        public async Task SetData(Boolean Check = false)
        {
            Boolean Update = false;

            // Does nothing unless a connected Interactive Brokers feed was captured when the
            // singleton was built.
            if (DataFeed.FirstOrDefault(feed => feed is M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed) != null)
            {

                var SubAccounts = await M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance.RequestAliasAsync<ListOfAccountAliases>(Data_Feed.InteractiveBroker.enumEGP.Accounts);
                var Profiles = await M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance.RequestAliasAsync<ListOfAllocationProfiles>(Data_Feed.InteractiveBroker.enumEGP.Profiles);
                var Groups = await M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance.RequestAliasAsync<ListOfGroups>(Data_Feed.InteractiveBroker.enumEGP.Groups);

                var Accounts = await M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance.FamilyCodes();

                // This comparison must happen before the assignments below, because afterwards the
                // cache would already hold the new lists and EqualData would compare them with
                // themselves.
                if (Check && EqualData((ListOfAccountAliases)SubAccounts, (ListOfAllocationProfiles)Profiles, (ListOfGroups)Groups, Accounts) == false)
                {
                    Update = true;
                }

                // Each list replaces the cached one only when the response has the expected type.
                // Otherwise the previous list stays in place.
                if (SubAccounts is ListOfAccountAliases)
                {
                    IBAccounts = (ListOfAccountAliases)SubAccounts;
                }

                if (Profiles is ListOfAllocationProfiles)
                {
                    IBProfiles = (ListOfAllocationProfiles)Profiles;
                }

                if (Groups is ListOfGroups)
                {
                    IBGroups = (ListOfGroups)Groups;
                }

                // Family codes are written onto the cached alias objects, so they become part of
                // what EqualData compares on the next call.
                if (Accounts != null)
                {
                    if (Accounts.Length == 1 && Accounts[0].AccountID == "*")
                    {
                        foreach (var item in IBAccounts.AccountAlias)
                        {
                            item.FamilyId = Accounts[0].FamilyCodeStr;
                        }
                    }
                    else
                    {
                        // An alias whose account has no matching family code gets a null FamilyId.
                        for (int i = 0; i < IBAccounts.AccountAlias.Count; i++)
                            IBAccounts.AccountAlias[i].FamilyId = Accounts.FirstOrDefault(n => n.AccountID == IBAccounts.AccountAlias[i].account)?.FamilyCodeStr;
                    }

                }

                // Raised only after all three lists and the family codes are stored.
                if (Update)
                {
                    UpdateData(true);
                }

            }


        }
    }
}
