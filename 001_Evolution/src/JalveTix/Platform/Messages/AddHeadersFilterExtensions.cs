/*
 * Appends a stage to a filter chain that sends requests as messages with the given headers and
 * unwraps replies back to their bodies.
 */
namespace JalveTix.Platform.Messages {
	using ZALTEVAN.Core;
	using global::JalveTix.Types.Data.MsSql;

	public static class AddHeadersFilterExtensions {
		public static Filter<ReqIn,RepOut,Message<ReqOut>,Message<RepIn>> AddHeaders<ReqIn, RepOut, ReqOut, RepIn>(this Filter<ReqIn, RepOut, ReqOut, RepIn> filter, Metadata headers) {
			return filter.AndThen( new AddHeaders<ReqOut, RepIn>(headers) );
		}
	}
}
