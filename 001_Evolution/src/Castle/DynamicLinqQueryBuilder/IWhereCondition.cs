namespace Castle.DynamicLinqQueryBuilder
{
    /// <summary>
    /// Turns one filter rule into a where clause on the builder; inclusive puts it in the OR group.
    /// </summary>
    public interface IWhereCondition
    {
        void Apply(SqlBuilderContext builder, FilterRule filterRule, bool inclusive_rule_condition);
    }

    /// <summary>
    /// A where condition for rules whose data type maps to T.
    /// </summary>
    public interface IWhereCondition<T> : IWhereCondition
    {
    }
}
