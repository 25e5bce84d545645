/*
 * Holds one comparison: an entity name, an expression-tree operator such as ExpressionType.Equal,
 * and the value to compare, kept as a string.
 */
using System.Linq.Expressions;


namespace Evolution.Platform.Services
{
    public class Rule
    {
        public string Entity { get; set; }
        public ExpressionType Operator { get; set; }
        public string Value { get; set; }



        /// <summary>
        /// Leaves Entity and Value null and Operator at ExpressionType.Add, the enum's zero value.
        /// </summary>
        public Rule()
        { }

        public Rule(string comparisonPredicate, ExpressionType comparisonOperator, string comparisonValue)
        {
            Entity = comparisonPredicate;
            Operator = comparisonOperator;
            Value = comparisonValue;
        }
    }
}
