/*
 * A plain data holder for one filter rule. Rules nests child FilterRule instances, so the class
 * can describe a tree of rules. Every member is a settable string except that list.
 */
namespace Castle.DynamicLinqQueryBuilder
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class FilterRule
    {
        public global::System.String Condition { get; set; }
        public global::System.String Field { get; set; }
        public global::System.String Id { get; set; }
        public global::System.String Input { get; set; }
        public global::System.String Operator { get; set; }
        public global::System.Collections.Generic.List<FilterRule> Rules { get; set; }
        public global::System.String Type { get; set; }
        public global::System.String Value { get; set; }
    }
}
