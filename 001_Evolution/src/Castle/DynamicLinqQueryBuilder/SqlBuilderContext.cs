/*
 * Carries the SqlBuilder plus a counter shared across one filter tree; NextConditionId increments
 * before returning, so the first id is 2.
 */
using DapperV2.Builder;

namespace Castle.DynamicLinqQueryBuilder
{
    public class SqlBuilderContext
    {
        int _version;
        public int NextConditionId => ++_version;
        public SqlBuilder SqlBuilder { get; set; }

        public SqlBuilderContext(SqlBuilder builder)
        {
            _version = 1;
            this.SqlBuilder = builder;
        }
    }
}
