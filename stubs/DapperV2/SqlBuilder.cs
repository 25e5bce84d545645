// Stands in for the outside DapperV2 library's SqlBuilder (no registry serves it): a template whose
// /**where**/ mark is replaced by the clauses added with Where (joined by AND) and OrWhere (one OR group),
// with their parameters gathered in Dapper's DynamicParameters. Only the members the callers use.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Dapper;

namespace DapperV2.Builder
{
    public class SqlBuilder
    {
        private static readonly Regex UnusedMarks = new Regex(@"\/\*\*.+?\*\*\/", RegexOptions.Compiled | RegexOptions.Multiline);

        private readonly Dictionary<string, List<Clause>> _data = new Dictionary<string, List<Clause>>();
        private int _seq;

        private class Clause
        {
            public string Sql;
            public object Parameters;
            public bool IsInclusive;
        }

        public class Template
        {
            private readonly string _sql;
            private readonly SqlBuilder _builder;
            private readonly object _initParams;
            private int _dataSeq = -1;
            private string _rawSql;
            private object _parameters;

            public Template(SqlBuilder builder, string sql, object parameters)
            {
                _initParams = parameters;
                _sql = sql;
                _builder = builder;
            }

            // Resolved on each read after the builder changed, so clauses added after AddTemplate count.
            private void ResolveSql()
            {
                if (_dataSeq == _builder._seq) return;

                var p = new DynamicParameters(_initParams);
                var sql = _sql;
                foreach (var pair in _builder._data)
                {
                    sql = sql.Replace("/**" + pair.Key + "**/", ResolveClauses(pair.Value, p));
                }
                _rawSql = UnusedMarks.Replace(sql, "");
                _parameters = p;
                _dataSeq = _builder._seq;
            }

            private static string ResolveClauses(List<Clause> clauses, DynamicParameters p)
            {
                foreach (var clause in clauses)
                {
                    if (clause.Parameters != null) p.AddDynamicParams(clause.Parameters);
                }

                // All identical Where clauses are kept here. When an OrWhere group exists,
                // Dapper's SqlBuilder joins the parts with Union, so a repeated clause appears
                // only once there.
                var parts = clauses.Where(c => !c.IsInclusive).Select(c => c.Sql).ToList();
                if (clauses.Any(c => c.IsInclusive))
                {
                    parts.Add(" ( " + string.Join(" OR ", clauses.Where(c => c.IsInclusive).Select(c => c.Sql)) + " ) ");
                }
                return "WHERE " + string.Join(" AND ", parts) + "\n";
            }

            public string RawSql
            {
                get { ResolveSql(); return _rawSql; }
            }

            public object Parameters
            {
                get { ResolveSql(); return _parameters; }
            }
        }

        public Template AddTemplate(string sql, object parameters = null)
        {
            return new Template(this, sql, parameters);
        }

        public SqlBuilder Where(string sql, object parameters = null)
        {
            return AddClause("where", sql, parameters, false);
        }

        public SqlBuilder OrWhere(string sql, object parameters = null)
        {
            return AddClause("where", sql, parameters, true);
        }

        private SqlBuilder AddClause(string name, string sql, object parameters, bool isInclusive)
        {
            List<Clause> clauses;
            if (!_data.TryGetValue(name, out clauses))
            {
                clauses = new List<Clause>();
                _data[name] = clauses;
            }
            clauses.Add(new Clause { Sql = sql, Parameters = parameters, IsInclusive = isInclusive });
            _seq++;
            return this;
        }
    }
}
