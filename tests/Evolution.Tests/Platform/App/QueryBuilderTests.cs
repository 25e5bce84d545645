using System.Collections.Generic;
using Castle.DynamicLinqQueryBuilder;
using Dapper;
using DapperV2.Builder;
using Xunit;

namespace Evolution.Tests.Platform.App
{
    public class QueryBuilderTests
    {
        /// <summary>
        /// Builds one leaf rule. The type defaults to "string", so only the typed test has to pass
        /// it.
        /// </summary>
        static FilterRule Rule(string field, string op, string value, string type = "string")
        {
            return new FilterRule { Field = field, Type = type, Operator = op, Value = value };
        }

        /// <summary>
        /// The like-based operators put the wildcard into the bound value, not into the SQL:
        /// "contains" on "abc" gives the clause "c.Name like ?Name2?" with the value "%abc%".
        /// </summary>
        [Theory]
        [InlineData("equal", "c.Name = ?Name2?", "abc")]
        [InlineData("not_equal", "c.Name <> ?Name2?", "abc")]
        [InlineData("begins_with", "c.Name like ?Name2?", "abc%")]
        [InlineData("not_begins_with", "c.Name not like ?Name2?", "abc%")]
        [InlineData("contains", "c.Name like ?Name2?", "%abc%")]
        public void A_string_rule_becomes_a_parameterised_where_clause(string op, string clause, string bound)
        {
            var builder = new SqlBuilder();
            // The template is added before ProcessFilter runs. Its placeholder is filled from the
            // clauses the builder has collected when RawSql is read.
            var template = builder.AddTemplate("select * from T c /**where**/");

            new QueryBuilderConditionsCatalog().ProcessFilter(Rule("Name", op, "abc"), new SqlBuilderContext(builder));

            // The placeholder becomes "WHERE " plus the clause plus a newline. The column carries
            // the alias c.
            Assert.Equal("select * from T c WHERE " + clause + "\n", template.RawSql);
            // String values are bound as DbString. The test checks that the value is ANSI and that
            // Length matches the bound text, for example 5 for "%abc%".
            var value = ((DynamicParameters)template.Parameters).Get<DbString>("Name2");
            Assert.Equal(bound, value.Value);
            Assert.True(value.IsAnsi);
            Assert.Equal(bound.Length, value.Length);
        }

        /// <summary>
        /// With AND the leaves are simply joined. With OR they are wrapped in spaced parentheses.
        /// </summary>
        [Theory]
        [InlineData(false, "WHERE c.A = ?A2? AND c.B like ?B3?\n")]
        [InlineData(true, "WHERE  ( c.A = ?A2? OR c.B like ?B3? ) \n")]
        public void A_group_of_rules_joins_its_leaves_by_its_own_condition_and_an_empty_group_adds_nothing(bool or, string where)
        {
            var builder = new SqlBuilder();
            var template = builder.AddTemplate("/**where**/");
            // The third child is an empty AND group. It must add neither a clause nor a parameter.
            var group = new FilterRule { Condition = or ? "OR" : "AND", Rules = new List<FilterRule> { Rule("A", "equal", "1"), Rule("B", "contains", "2"),
                new FilterRule { Condition = "AND", Rules = new List<FilterRule>() } } };

            new QueryBuilderConditionsCatalog().ProcessFilter(group, new SqlBuilderContext(builder));

            Assert.Equal(where, template.RawSql);
            // Only A2 and B3 exist, so the empty group did not use up a counter value.
            Assert.Equal(new[] { "A2", "B3" }, ((DynamicParameters)template.Parameters).ParameterNames);
        }

        [Fact]
        public void Integer_double_date_and_boolean_rules_bind_their_converted_values()
        {
            var builder = new SqlBuilder();
            var template = builder.AddTemplate("/**where**/");
            // Each value string is converted by the rule's Type (integer, double, date, boolean)
            // before binding.
            var group = new FilterRule { Condition = "AND", Rules = new List<FilterRule> { Rule("N", "equal", "42", "integer"),
                Rule("D", "not_equal", "1.5", "double"), Rule("T", "equal", "2026-12-14", "date"), Rule("B", "equal", "true", "boolean") } };

            new QueryBuilderConditionsCatalog().ProcessFilter(group, new SqlBuilderContext(builder));

            // The four leaves are numbered 2 to 5 in the order they appear.
            Assert.Equal("WHERE c.N = ?N2? AND c.D <> ?D3? AND c.T = ?T4? AND c.B = ?B5?\n", template.RawSql);
            var parameters = (DynamicParameters)template.Parameters;
            Assert.Equal(42, parameters.Get<int>("N2"));
            Assert.Equal(1.5, parameters.Get<double>("D3"));
            Assert.Equal(new System.DateTime(2026, 12, 14), parameters.Get<System.DateTime>("T4"));
            Assert.True(parameters.Get<bool>("B5"));
        }

        /// <summary>
        /// Refused cases are a field name carrying extra SQL text, an operator the catalog lacks,
        /// and a string-only operator on an integer rule.
        /// </summary>
        [Theory]
        [InlineData("Name; drop table T", "equal", "string")]
        [InlineData("Name", "between", "string")]
        [InlineData("N", "contains", "integer")]
        public void Unsafe_field_names_and_unknown_operators_are_refused(string field, string op, string type)
        {
            var builder = new SqlBuilder();
            // xUnit's Assert.Throws needs the exact type System.Exception; a subclass would fail
            // the test.
            Assert.Throws<System.Exception>(() =>
                new QueryBuilderConditionsCatalog().ProcessFilter(Rule(field, op, "x", type), new SqlBuilderContext(builder)));
            // A template added after the refused call renders empty, which shows the builder was
            // left without any WHERE clause.
            Assert.Equal("", builder.AddTemplate("/**where**/").RawSql);
        }
    }
}
