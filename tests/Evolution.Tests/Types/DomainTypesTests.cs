/*
 * Covers domain event hashing, aggregate event raising, typed identifiers, combined specifications
 * and phone number parsing. The nested Renamed event and Account aggregate form a small test
 * aggregate. Calling Rename goes through RaiseEvent, which calls Apply, increments Version and
 * queues the event as pending until ClearPendingEvents. MakeHash is checked for strings and for
 * longs across the whole long range.
 */
using System;
using JalveTix.Customers;
using JalveTix.Types;
using PhoneNumber = JalveTix.Customers.PhoneNumber;
using JalveTix.Types.Aggregates;
using JalveTix.Types.Event;
using JalveTix.Types.Specifications;
using JalveTix.Types.TZ;
using Xunit;

namespace Evolution.Tests.Types
{
    public class DomainTypesTests
    {
        [Fact]
        public void MakeHash_sums_the_last_three_ascii_codes_modulo_256()
        {
            // "dc-123" ends in '1','2','3', whose ASCII codes 49, 50 and 51 sum to 150, below 256.
            // The empty string hashes to 0, and the long 300 gives 300 % 256 = 44.
            Assert.Equal((51 + 50 + 49) % 256, DomainEventBase.MakeHash("dc-123"));
            Assert.Equal(0, DomainEventBase.MakeHash(""));
            Assert.Equal(300 % 256, DomainEventBase.MakeHash(300L));
        }

        public class Renamed : DomainEvent<Account>
        {
            /// <summary>
            /// The event's hash comes from MakeHash of its own id, so for "dc-123" it is 150.
            /// </summary>
            public Renamed(string id, string name) { Identifier = id; Hash = MakeHash(id); Name = name; }
            public string Name { get; set; }
        }

        /// <summary>
        /// The test aggregate has a fixed Identifier, and its Apply handler for Renamed is the only
        /// place Name is set.
        /// </summary>
        public class Account : AggregateBase, IEmit<Renamed>
        {
            public string Name { get; private set; }
            public override object Identifier { get { return "dc-123"; } }
            public void Rename(string name) { RaiseEvent(new Renamed("dc-123", name)); }
            public void Apply(Renamed e) { Name = e.Name; }
        }

        [Fact]
        public void RaiseEvent_applies_the_event_and_keeps_it_pending()
        {
            var account = new Account();
            account.Rename("Ann");

            Assert.Equal("Ann", account.Name);
            // Version is 1 after a single raised event.
            Assert.Equal(1, account.Version);
            var pending = Assert.Single(account.GetPendingEvents());
            var evt = Assert.IsType<Renamed>(pending);
            Assert.Equal("dc-123", evt.Identifier);
            // 150 is the string hash worked out in the first test.
            Assert.Equal(150, evt.Hash);
            account.ClearPendingEvents();
            Assert.Empty(account.GetPendingEvents());
        }

        [Theory]
        [InlineData(-5L, 5)]
        [InlineData(long.MinValue, 0)]
        [InlineData((1L << 32) + 7, 7)]
        public void MakeHash_of_any_long_stays_in_0_to_255(long id, int hash)
        {
            Assert.Equal(hash, DomainEventBase.MakeHash(id));
        }

        [Fact]
        public void Identifiers_convert_and_compare_by_value_within_their_type()
        {
            // The conversion from long is an explicit cast, and the conversion back to long is
            // implicit.
            var user = (Identifier<UserId>)42L;
            long raw = user;
            Assert.Equal(42L, raw);
            Assert.Equal((Identifier<UserId>)42, user);
            // The same value under another type parameter is not equal, so a user id 42 never
            // equals a resource id 42.
            Assert.False(user.Equals((object)(Identifier<ResourceId>)42L));

            Identifier<Campaign, long> campaign = 7L;
            Assert.Equal(7L, campaign.Value());
            Assert.True(campaign.Equals((Identifier<Campaign, long>)7L));
            // CompareTo takes a raw long: 7 against 8 gives a negative result.
            Assert.True(campaign.CompareTo(8L) < 0);
            // A CampaignId is another runtime type: equal by value, not as an object.
            var campaignId = new CampaignId();
            Assert.True(campaignId.Equals((Identifier<Campaign, long>)0L));
            Assert.False(campaignId.Equals((object)(Identifier<Campaign, long>)0L));

            // TZShift_Id compares by value, Equals with null is false, and ToString prints the
            // bare number.
            Assert.Equal(new TZShift_Id(5), new TZShift_Id(5));
            Assert.NotEqual(new TZShift_Id(5), new TZShift_Id(6));
            Assert.False(new TZShift_Id(5).Equals((TZShift_Id)null));
            Assert.Equal("5", new TZShift_Id(5).ToString());
        }

        [Fact]
        public void Specification_and_or_combine_predicates()
        {
            var positive = new Specification<int>(x => x > 0);
            var even = new Specification<int>(x => x % 2 == 0);
            // & requires both predicates and | either: 4 passes both, 3 fails the even test, and
            // -2 passes | through evenness alone.
            Assert.True((positive & even).IsSatisfiedBy(4));
            Assert.False((positive & even).IsSatisfiedBy(3));
            Assert.True((positive | even).IsSatisfiedBy(-2));
            Assert.False((positive | even).IsSatisfiedBy(-3));
        }

        [Fact]
        public void PhoneNumber_keeps_digits_or_rejects()
        {
            // The lenient parse keeps only the digits, and input with no digits gives null.
            // Passing false as the second argument makes the dash a reason to reject.
            Assert.Equal("915551234", PhoneNumber.TryCreateFrom("(91) 555-12.34").Value);
            Assert.Null(PhoneNumber.TryCreateFrom("no digits"));
            Assert.Null(PhoneNumber.TryCreateFrom("91-555", false));
        }
    }
}
