/*
 * Tests the UserDelegation and UserFilter data classes against the shared database. Each test
 * makes new users through Db.NewUser, whose names are unique, so the rows it adds can't clash with
 * rows from other tests or earlier runs and are not cleaned up. Filters are added through
 * AddFilter, which fills every column with fixed values and returns the new filter's id for the
 * lookups, updates, copies and deletes that follow.
 */
using System;
using System.Linq;
using BLayerCommon;
using Xunit;

namespace ExpressApproval.Tests.BLayerCommon
{
    [Collection("Database")]
    public class DelegationTests
    {
        readonly UserDelegation delegations = new UserDelegation();

        /// <summary>
        /// Two calls for the same pair leave one row, carrying the flags of the second call: the
        /// third argument is RequiresNotifications, the fourth RequiresSummary.
        /// </summary>
        [Fact]
        public void AddDelegationInsertsANewPairAndUpdatesTheFlagsOfAKnownOne()
        {
            int a = Db.NewUser().UserId, b = Db.NewUser().UserId;
            delegations.AddDelegation(a, b, true, false);
            delegations.AddDelegation(a, b, false, true);
            var row = delegations.GetByPrimaryUserId(a).Single();
            Assert.Equal(b, row.DelegateUserId);
            Assert.False(row.RequiresNotifications);
            Assert.True(row.RequiresSummary);
            Assert.True(row.DateModified >= row.DateCreated);
        }

        [Fact]
        public void Lookups()
        {
            int a = Db.NewUser().UserId, b = Db.NewUser().UserId;
            delegations.AddDelegation(a, b, true, true);
            int id = delegations.GetByDelegatedUserId(b).Single().UserDelegationId;
            Assert.Equal(a, delegations.GetByUserDelegationId(id).PrimaryUserId);
            Assert.Contains(delegations.GetList(), r => r.UserDelegationId == id);
            // An unknown id throws a plain Exception, not a subtype, because Assert.Throws matches
            // the exact type.
            Assert.Throws<Exception>(() => delegations.GetByUserDelegationId(-1));
        }

        [Fact]
        public void Deletes()
        {
            // Sets up a chain of delegations: a to b, c to a, and b to c.
            int a = Db.NewUser().UserId, b = Db.NewUser().UserId, c = Db.NewUser().UserId;
            delegations.AddDelegation(a, b, true, true);
            delegations.AddDelegation(c, a, true, true);
            delegations.AddDelegation(b, c, true, true);
            delegations.DeleteByUserDelegationId(delegations.GetByPrimaryUserId(b).Single().UserDelegationId);
            Assert.Empty(delegations.GetByPrimaryUserId(b));
            // Removes a's delegations on both sides: a to b, where a is primary, and c to a, where
            // a is the delegate.
            delegations.DeleteAllReferencedByUserId(a);
            Assert.Empty(delegations.GetByPrimaryUserId(a));
            Assert.Empty(delegations.GetByDelegatedUserId(a));
        }
    }

    [Collection("Database")]
    public class UserFilterTests
    {
        readonly UserFilter filters = new UserFilter();

        /// <summary>
        /// Inserts a filter with AmountFrom 10, a null AmountTo and FilterRangeId 1. It returns the
        /// id of the last row for the user, which assumes GetByUserId lists the newest filter last.
        /// </summary>
        static int AddFilter(int userId, string releaseCode)
        {
            new UserFilter().Insert(userId, releaseCode, "RG", "1000", "1999", "P01", "P09", "NB", "NB", "PL01", "PL02", "CC1", "CC2", "BA1", "BA2",
                "PC1", "PC2", "O1", "O2", "GL1", "GL2", "WBS1", "WBS2", "K", "K", "V100", "V200", 10m, null, 1, "tester",
                "TR1", "TR2", "MG1", "MG2", "UP", "PREQ");
            return new UserFilter().GetByUserId(userId).Last().UserFilterId;
        }

        [Fact]
        public void InsertStoresEachArgumentInItsColumn()
        {
            int user = Db.NewUser().UserId;
            var row = filters.GetByUserFilterId(AddFilter(user, "R1"));
            // AmountTo was passed as null, so IsAmountToNull is expected to be true.
            Assert.Equal(new object[] { user, "R1", "1000", "V100", "V200", 10m, true, 1, "tester", "TR2", "MG1", "UP", "PREQ" },
                new object[] { row.UserId, row.ReleaseCode, row.PurchOrgFrom, row.VendorFrom, row.VendorTo, row.AmountFrom, row.IsAmountToNull(),
                    row.FilterRangeId, row.CreatedBy, row.TrackingNoTo, row.MaterialGrpFrom, row.UnloadingPoint, row.PreqName });
            Assert.Contains(filters.GetUserList(), r => r.UserFilterId == row.UserFilterId);
            // The seeded data holds two filter ranges.
            Assert.Equal(2, UserFilter.FilterRangeList.Count);
        }

        [Fact]
        public void UpdateWritesTheChangedRow()
        {
            int user = Db.NewUser().UserId;
            var row = filters.GetByUserFilterId(AddFilter(user, "R1"));
            row.PurchOrgFrom = "2000";
            row.AmountTo = 50m;
            // An empty result means the update passed with no validation messages.
            Assert.Empty(filters.Update(row));
            var stored = filters.GetByUserFilterId(row.UserFilterId);
            Assert.Equal("2000", stored.PurchOrgFrom);
            Assert.Equal(50m, stored.AmountTo);
        }

        [Fact]
        public void CopyByUserFilterIdAddsASecondFilterForTheSameUser()
        {
            int user = Db.NewUser().UserId;
            filters.CopyByUserFilterId(AddFilter(user, "R1"));
            var rows = filters.GetByUserId(user);
            Assert.Equal(2, rows.Count);
            // The copy keeps the null AmountTo as well as the text columns.
            Assert.True(rows.All(r => r.ReleaseCode == "R1" && r.VendorTo == "V200" && r.IsAmountToNull()));
        }

        [Fact]
        public void CopyUserFiltersAddsOrReplaces()
        {
            int from = Db.NewUser().UserId, to = Db.NewUser().UserId;
            AddFilter(from, "R1");
            AddFilter(from, "R2");
            AddFilter(to, "OWN");
            // With false the source filters are added after the user's own filters. With true, on
            // the next call, they replace them, leaving only R1 and R2.
            UserFilter.CopyUserFilters(from, to, false);
            Assert.Equal(new[] { "OWN", "R1", "R2" }, filters.GetByUserId(to).Select(r => r.ReleaseCode));
            UserFilter.CopyUserFilters(from, to, true);
            Assert.Equal(new[] { "R1", "R2" }, filters.GetByUserId(to).Select(r => r.ReleaseCode));
        }

        [Fact]
        public void Deletes()
        {
            int user = Db.NewUser().UserId;
            int first = AddFilter(user, "R1");
            AddFilter(user, "R2");
            filters.DeleteByUserFilterId(first);
            Assert.Equal("R2", filters.GetByUserId(user).Single().ReleaseCode);
            filters.DeleteByUserId(user);
            Assert.Empty(filters.GetByUserId(user));
        }
    }
}
