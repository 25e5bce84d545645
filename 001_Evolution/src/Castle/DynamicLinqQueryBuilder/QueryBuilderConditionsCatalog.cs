/*
 * Turns a tree of FilterRule objects into parameterized WHERE clauses on a shared
 * SqlBuilderContext. ProcessFilter walks the tree to its leaves, GetConditionFrom maps each leaf's
 * Type string to a CLR type, and ResolveWhereCondition asks the Funq container for the
 * IWhereCondition<T> of that type. StringCondition handles string operators with LIKE patterns,
 * while ValueCondition<T> handles equal and not_equal for int, double, DateTime and bool. Each
 * emitted clause reads the context's counter once to build its parameter name, so names stay
 * distinct across the whole tree. The value is attached as a one-property ExpandoObject under that
 * name.
 */
using Castle.DynamicLinqQueryBuilder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using Evolution.Platform.Core.IoC.Funq;
using System.Collections;
using System.Globalization;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.RegularExpressions;
using DapperV2;

namespace Castle.DynamicLinqQueryBuilder
{
    public class QueryBuilderConditionsCatalog
    {
        #region atributos
        /// <summary>
        /// Holds one condition instance per value type; the condition classes keep no instance
        /// state, so one object serves every rule of that type.
        /// </summary>
        Container _container; // iOC                                        
        #endregion


        /// <summary>
        /// Registrations are by type only; int, double, DateTime and bool share the generic
        /// ValueCondition, so they get just equal and not_equal while strings get the wider
        /// operator set.
        /// </summary>
        public QueryBuilderConditionsCatalog()
        {
            _container = new Container(); // IoC 
            _container.Register<IWhereCondition<string>>(new StringCondition());
            _container.Register<IWhereCondition<int>>(new ValueCondition<int>());
            _container.Register<IWhereCondition<double>>(new ValueCondition<double>());
            _container.Register<IWhereCondition<DateTime>>(new ValueCondition<DateTime>());
            _container.Register<IWhereCondition<bool>>(new ValueCondition<bool>());
        }

        /// <summary>
        /// Walks the rule tree depth first; a rule with child rules emits nothing itself, and its
        /// rules join by its own Condition (OR puts them in the OR group); inclusive_or applies to a
        /// rule given alone.
        /// </summary>
        public void ProcessFilter(FilterRule rule,
                                  SqlBuilderContext builder,
                                  bool inclusive_or = false)
        {
            // A null child inside a Rules list is skipped the same way.
            if (rule == null)
                return;

            var rules = rule.Rules;
            // A non-empty Rules list makes this a group. Each child is passed the group's own
            // Condition, so the inclusive_or given for the group itself is not used here; an OR
            // group nested in an AND group still joins its children by OR.
            if (rules != null && rules.Any())
            {
                foreach (var group in rules)
                {
                    ProcessFilter(group,
                                  builder,
                                  rule.IsOrInclusive());
                }

                // Returning here keeps a group's own Field, Type and Operator from producing a
                // clause.
                return;
            }

            // Returns null when Field is null (an empty group) or no condition matches; such a
            // rule adds nothing.
            var condition = GetConditionFrom(rule);

            condition?.Apply(builder,
                            rule,
                            inclusive_or);
        }

        public IWhereCondition GetConditionFrom(FilterRule filter_rule)
        {
            if (filter_rule.Field != null)
            {
                Type target;
                // Matching is exact and case-sensitive, so "Integer" or a null Type throws; this
                // throw lies outside ResolveWhereCondition's catch and reaches the caller. "date"
                // and "datetime" both map to DateTime.
                switch (filter_rule.Type)
                {
                    case "integer":
                        target = typeof(int);
                        break;

                    case "double":
                        target = typeof(double);
                        break;

                    case "string":
                        target = typeof(string);
                        break;

                    case "date":
                    case "datetime":
                        target = typeof(DateTime);
                        break;

                    case "boolean":
                        target = typeof(bool);
                        break;

                    default:
                        throw new Exception(string.Format("Unexpected data type {0}", filter_rule.Type));
                }

                // An empty Field passes the null check and resolves by type alone; Apply then uses
                // the "noname" fallback as the column name.
                var where_condition = ResolveWhereCondition(target,
                                                            filter_rule.Field);

                return where_condition;
            }
            return null;
        }

        /// <summary>
        /// Closes IWhereCondition&lt;&gt; over the type; a registration named after the lowercased
        /// field is tried first, then the unnamed per-type one when that lookup yields null, e.g.
        /// Field "Price" tries "price" first.
        /// </summary>
        IWhereCondition ResolveWhereCondition(Type type, string field_name)
        {
            // this IoC return an object or where condition!

            var wheretype = typeof(IWhereCondition<>).MakeGenericType(type);

            object output = null;
            try
            {
                // we try to resolve , if we have alwais a where condition name based  , if not then resolve based on where + type!
                if (!string.IsNullOrEmpty(field_name))
                {
                    output = _container.TryResolveNamed(field_name.ToLower(), wheretype);
                }
                if (output == null)
                {
                    output = _container.TryResolve(wheretype);
                }


                // The 'as' cast gives null if the resolved object does not implement the
                // non-generic IWhereCondition.
                return output as IWhereCondition;

            }
            catch (Exception error)
            {
                // Any container error becomes null, which ProcessFilter treats as a rule that adds
                // no clause.
                return null;
            }
        }

        #region internal classes
        public class BaseCondition
        {
            /// <summary>
            /// \w+ anchored with \z admits only word characters (letters, digits, underscore) to
            /// the very end, with no trailing newline, because the name is formatted straight into
            /// the SQL text rather than bound.
            /// </summary>
            static readonly Regex FieldNamePattern = new Regex(@"^\w+\z");

            /// <summary>
            /// Builds a parameter bag with one property whose name is chosen at runtime, e.g.
            /// ("Name2", value) gives an object exposing Name2; a C# anonymous type cannot take a
            /// runtime property name.
            /// </summary>
            public static object AnonymousType(string property_name, object value)
            {
                dynamic anonymous_type = new ExpandoObject();
                var dictionary = (IDictionary<string, object>)anonymous_type;
                dictionary.Add(property_name, value);
                return anonymous_type;
            }

            /// <summary>
            /// Null or empty fails, but callers pass GetFieldName, which substitutes "noname" for
            /// those.
            /// </summary>
            public static bool IsSafeFieldName(string field_name)
            {
                return !string.IsNullOrEmpty(field_name) && FieldNamePattern.IsMatch(field_name);
            }
        }

        public class StringCondition : BaseCondition, IWhereCondition<string>
        {
            public void Apply(SqlBuilderContext builder,
                              FilterRule filterRule,
                              bool inclusive_rule_condition)
            {
                // A rule with no Operator adds no clause and is not checked further. The name
                // check comes before the operator switch, so a bad name throws even when the
                // operator is unknown too.
                if (string.IsNullOrEmpty(filterRule.Operator))
                {
                    return;
                }

                if (!IsSafeFieldName(filterRule.GetFieldName()))
                {
                    throw new Exception(string.Format("Invalid field name: {0}", filterRule.Field));
                }

                // ToLower makes matching case-insensitive, e.g. "Begins_With" works; any other
                // operator, such as "in", throws.
                switch (filterRule.Operator.ToLower())
                {
                    case "equal":
                        WhereEqual(builder, filterRule,
                                   inclusive_rule_condition);
                        break;

                    case "not_equal":
                        WhereNotEqual(builder, filterRule,
                                      inclusive_rule_condition);
                        break;

                    case "begins_with":
                        WhereBeginsWith(builder, filterRule,
                                        inclusive_rule_condition);
                        break;

                    case "not_begins_with":
                        WhereNotBeginsWith(builder, filterRule,
                                           inclusive_rule_condition);
                        break;

                    case "contains":
                        WhereContains(builder, filterRule,
                                      inclusive_rule_condition);
                        break;

                    default:
                        throw new Exception(string.Format("Unknown expression operator: {0}", filterRule.Operator));
                }
            }

            /// <summary>
            /// The value is bound as a DbString with IsAnsi true and IsFixedLength false, and
            /// Length is its character count, e.g. "abc" gives 3. With counter value 2 and Field
            /// "Name" the clause reads c.Name = ?Name2?: the real column goes into the SQL text,
            /// and the numbered name is both the placeholder and the expando property.
            /// </summary>
            void WhereEqual(SqlBuilderContext builder,
                            FilterRule rule,
                            bool inclusive_rule_condition)
            {
                var sql_parameter = rule.Value;
                var value = new DbString { Value = sql_parameter, Length = sql_parameter.Count(), IsFixedLength = false, IsAnsi = true };

                var field_name = rule.GetUniqueFieldName(builder.NextConditionId);
                var with_anonymous_type = AnonymousType(field_name, value);

                if (inclusive_rule_condition)
                {
                    // OR inclusion goes through OrWhere and anything else through Where; every
                    // Where method below branches the same way.
                    builder.SqlBuilder.OrWhere(string.Format("c.{0} = ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
                else
                {
                    builder.SqlBuilder.Where(string.Format("c.{0} = ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
            }

            /// <summary>
            /// Same binding as WhereEqual, with &lt;&gt; as the comparison.
            /// </summary>
            void WhereNotEqual(SqlBuilderContext builder,
                               FilterRule rule,
                               bool inclusive_rule_condition)
            {
                var sql_parameter = rule.Value;
                var value = new DbString { Value = sql_parameter, Length = sql_parameter.Count(), IsFixedLength = false, IsAnsi = true };

                var field_name = rule.GetUniqueFieldName(builder.NextConditionId);
                var with_anonymous_type = AnonymousType(field_name, value);
                if (inclusive_rule_condition)
                {
                    builder.SqlBuilder.OrWhere(string.Format("c.{0} <> ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
                else
                {
                    builder.SqlBuilder.Where(string.Format("c.{0} <> ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
            }

            void WhereBeginsWith(SqlBuilderContext builder,
                                 FilterRule rule,
                                 bool inclusive_rule_condition)
            {
                // Appending '%' makes a prefix pattern, e.g. "ab" becomes "ab%" with Length 3; a %
                // or _ inside Value is not escaped and keeps its LIKE meaning.
                var sql_parameter = rule.Value + '%';
                var value = new DbString { Value = sql_parameter, Length = sql_parameter.Count(), IsFixedLength = false, IsAnsi = true };

                var field_name = rule.GetUniqueFieldName(builder.NextConditionId);
                var with_anonymous_type = AnonymousType(field_name, value);
                if (inclusive_rule_condition)
                {
                    builder.SqlBuilder.OrWhere(string.Format("c.{0} like ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
                else
                {
                    builder.SqlBuilder.Where(string.Format("c.{0} like ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
            }

            /// <summary>
            /// NOT LIKE with the same prefix pattern keeps only values that do not start with
            /// Value.
            /// </summary>
            void WhereNotBeginsWith(SqlBuilderContext builder,
                                    FilterRule rule,
                                    bool inclusive_rule_condition)
            {
                var sql_parameter = rule.Value + '%';
                var value = new DbString { Value = sql_parameter, Length = sql_parameter.Count(), IsFixedLength = false, IsAnsi = true };

                var field_name = rule.GetUniqueFieldName(builder.NextConditionId);
                var with_anonymous_type = AnonymousType(field_name, value);
                if (inclusive_rule_condition)
                {
                    builder.SqlBuilder.OrWhere(string.Format("c.{0} not like ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
                else
                {
                    builder.SqlBuilder.Where(string.Format("c.{0} not like ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
            }

            void WhereContains(SqlBuilderContext builder,
                               FilterRule rule,
                               bool inclusive_rule_condition)
            {
                // Wrapping in '%' matches Value anywhere, e.g. "ab" becomes "%ab%" with Length 4;
                // char plus string is string concatenation in C#.
                var sql_parameter = '%' + rule.Value + '%';
                var value = new DbString { Value = sql_parameter, Length = sql_parameter.Count(), IsFixedLength = false, IsAnsi = true };

                var field_name = rule.GetUniqueFieldName(builder.NextConditionId);
                var with_anonymous_type = AnonymousType(field_name, value);
                if (inclusive_rule_condition)
                {
                    builder.SqlBuilder.OrWhere(string.Format("c.{0} like ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
                else
                {
                    builder.SqlBuilder.Where(string.Format("c.{0} like ?{1}?", rule.GetFieldName(), field_name), with_anonymous_type);
                }
            }
        }


        /// <summary>
        /// Equal and not_equal for the rules of a non-string type: the value is converted to T
        /// (invariant culture) and bound as a parameter.
        /// </summary>
        public class ValueCondition<T> : BaseCondition, IWhereCondition<T>
        {
            public void Apply(SqlBuilderContext builder,
                              FilterRule filterRule,
                              bool inclusive_rule_condition)
            {
                // As with strings, a missing Operator adds nothing, and the name check runs before
                // the operator switch.
                if (string.IsNullOrEmpty(filterRule.Operator))
                {
                    return;
                }

                if (!IsSafeFieldName(filterRule.GetFieldName()))
                {
                    throw new Exception(string.Format("Invalid field name: {0}", filterRule.Field));
                }

                string comparison;
                // Only two operators map, so begins_with or contains on an integer, double, date
                // or boolean rule throws.
                switch (filterRule.Operator.ToLower())
                {
                    case "equal":
                        comparison = "=";
                        break;

                    case "not_equal":
                        comparison = "<>";
                        break;

                    default:
                        throw new Exception(string.Format("Unknown expression operator: {0}", filterRule.Operator));
                }

                // Invariant culture makes "3.5" parse as 3.5 for double whatever the current
                // locale; bool accepts "true" or "True"; text that does not parse throws
                // FormatException out of Apply.
                var value = (T)Convert.ChangeType(filterRule.Value, typeof(T), CultureInfo.InvariantCulture);
                // The id is read only after conversion succeeds, so a failed conversion consumes
                // no number.
                var field_name = filterRule.GetUniqueFieldName(builder.NextConditionId);
                // E.g. Field "Qty", equal and id 4 give c.Qty = ?Qty4?.
                var where = string.Format("c.{0} {1} ?{2}?", filterRule.GetFieldName(), comparison, field_name);
                if (inclusive_rule_condition)
                {
                    builder.SqlBuilder.OrWhere(where, AnonymousType(field_name, value));
                }
                else
                {
                    builder.SqlBuilder.Where(where, AnonymousType(field_name, value));
                }
            }
        }

        #endregion
    }
}
