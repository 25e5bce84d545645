using JalveTix.Customers;
using JalveTix.Types.Event;
using JalveTix.Types.Specifications;
using Xunit;

namespace Evolution.Tests.Types
{
    public class DomainTypesTests
    {
        [Fact]
        public void MakeHash_sums_the_last_three_ascii_codes_modulo_256()
        {
            Assert.Equal((51 + 50 + 49) % 256, DomainEventBase.MakeHash("dc-123"));
            Assert.Equal(0, DomainEventBase.MakeHash(""));
            Assert.Equal(300 % 256, DomainEventBase.MakeHash(300L));
        }

        [Fact]
        public void Specification_and_or_combine_predicates()
        {
            var positive = new Specification<int>(x => x > 0);
            var even = new Specification<int>(x => x % 2 == 0);
            Assert.True((positive & even).IsSatisfiedBy(4));
            Assert.False((positive & even).IsSatisfiedBy(3));
            Assert.True((positive | even).IsSatisfiedBy(-2));
            Assert.False((positive | even).IsSatisfiedBy(-3));
        }

        [Fact]
        public void PhoneNumber_keeps_digits_or_rejects()
        {
            Assert.Equal("915551234", PhoneNumber.TryCreateFrom("(91) 555-12.34").Value);
            Assert.Null(PhoneNumber.TryCreateFrom("no digits"));
            Assert.Null(PhoneNumber.TryCreateFrom("91-555", false));
        }
    }
}
