/*
 * Wraps a bare request in a message carrying the given metadata plus common headers, sends it to a
 * message-level service, and hands back only the reply body.
 */
namespace JalveTix.Platform.Messages {
	using ZALTEVAN.Core;
	using global::JalveTix.Types.Data.MsSql;
	using System;
	using System.Threading.Tasks;

	public class AddHeaders<T, R>: Filter<T, R, Message<T>, Message<R>>, IDisposable {
		Metadata _metadata;

		public AddHeaders(Metadata headers) {
			this._metadata = headers;
		}

		public Task<R> Apply(T req, ZALTEVAN.Core.IService<Message<T>, Message<R>> service) {
			var request = Message<T>.CreateMessage(req, this._metadata );
			var response = service.Apply(request).Then(m => m.Body);
			return response;
		}

		public void Dispose() {

        }
	}
}
