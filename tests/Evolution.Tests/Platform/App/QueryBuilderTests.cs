using System.Collections.Generic;
using Castle.DynamicLinqQueryBuilder;
using Dapper;
using DapperV2.Builder;
using Xunit;

namespace Evolution.Tests.Platform.App
{
    public class QueryBuilderTests
    {
        static FilterRule Rule(string field, string op, string value)
        {
            return new FilterRule { Field = field, Type = "string", Operator = op, Value = value };
        }

        [Theory]
        [InlineData("equal", "c.Name = ?Name2?", "abc")]
        [InlineData("not_equal", "c.Name <> ?Name2?", "abc")]
        [InlineData("begins_with", "c.Name like ?Name2?", "abc%")]
        [InlineData("not_begins_with", "c.Name not like ?Name2?", "abc%")]
        [InlineData("contains", "c.Name like ?Name2?", "%abc%")]
        public void A_string_rule_becomes_a_parameterised_where_clause(string op, string clause, string bound)
        {
            var builder = new SqlBuilder();
            var template = builder.AddTemplate("select * from T c /**where**/");

            new QueryBuilderConditionsCatalog().ProcessFilter(Rule("Name", op, "abc"), new SqlBuilderContext(builder));

            Assert.Equal("select * from T c WHERE " + clause + "\n", template.RawSql);
            var value = ((DynamicParameters)template.Parameters).Get<DbString>("Name2");
            Assert.Equal(bound, value.Value);
            Assert.True(value.IsAnsi);
            Assert.Equal(bound.Length, value.Length);
        }

        [Theory]
        [InlineData(false, "WHERE c.A = ?A2? AND c.B like ?B3?\n")]
        [InlineData(true, "WHERE  ( c.A = ?A2? OR c.B like ?B3? ) \n")]
        public void A_group_of_rules_joins_its_leaves_with_AND_or_OR(bool inclusive_or, string where)
        {
            var builder = new SqlBuilder();
            var template = builder.AddTemplate("/**where**/");
            var group = new FilterRule { Condition = inclusive_or ? "OR" : "AND", Rules = new List<FilterRule> { Rule("A", "equal", "1"), Rule("B", "contains", "2") } };

            new QueryBuilderConditionsCatalog().ProcessFilter(group, new SqlBuilderContext(builder), inclusive_or);

            Assert.Equal(where, template.RawSql);
            Assert.Equal(new[] { "A2", "B3" }, ((DynamicParameters)template.Parameters).ParameterNames);
        }

        [Theory]
        [InlineData("Name; drop table T", "equal")]
        [InlineData("Name", "between")]
        public void Unsafe_field_names_and_unknown_operators_are_refused(string field, string op)
        {
            var builder = new SqlBuilder();
            Assert.ThrowsAny<System.Exception>(() =>
                new QueryBuilderConditionsCatalog().ProcessFilter(Rule(field, op, "x"), new SqlBuilderContext(builder)));
            Assert.Equal("", builder.AddTemplate("/**where**/").RawSql);
        }
    }
}
