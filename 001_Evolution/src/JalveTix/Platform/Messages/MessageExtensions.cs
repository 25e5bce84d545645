/*
 * Adds helpers for building, reading and chaining messages. CorrelationId, ActivityId and
 * BodyTypeName fall back to null, Guid.Empty or an empty string when their key is missing. The
 * mapping helpers run a function or service on a body and wrap the result with CreateMessage using
 * the source metadata, so headers are carried forward but the activity id is cleared each time;
 * the message-to-message AndThen and Apply overloads instead return the service's reply unchanged.
 */
namespace JalveTix.Platform.Messages {

	using global::Evolution.Platform.Core;
	using global::JalveTix.Types.Data.MsSql;
	using ZALTEVAN.Core;
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	public static class MessageExtensions {
		/// <summary>
		/// Wraps the bare request with CreateMessage, so the sent message gets fresh common headers
		/// and an empty activity id.
		/// </summary>
		public static Task<Message<R>> SendMessage<T, R>( this ZALTEVAN.Core.IService<Message<T>, Message<R>> service, T request, Dictionary<string, string> optionalHeaders = null )
		where T : new()
		where R : new() {

			var reqmsg = Message<T>.CreateMessage( request, optionalHeaders );
			return service.Apply( reqmsg );
		}

		public static string CorrelationId<T>( this Message<T> me ) {
			if( !me.Metadata.ContainsKey( "evo-corr-id" ) ) {
				return null;
			}
			return me.Metadata[ "evo-corr-id" ];
		}

		public static Guid ActivityId<T>( this Message<T> me ) {
			Guid empty = Guid.Empty;

			if( !me.Metadata.ContainsKey( "evo-activity-id" ) ) {
				return Guid.Empty;
			}

			// A present but unparsable value, such as an empty string, also yields Guid.Empty.
			if( !Guid.TryParse( me.Metadata[ "evo-activity-id" ], out empty ) ) {
				return Guid.Empty;
			}

			return empty;
		}

		public static string BodyTypeName<T>( this Message<T> me ) {
			return me.Metadata.ContainsKey( "evo-msg-type" ) ? me.Metadata[ "evo-msg-type" ] : string.Empty;
		}

        public static void SetUserName(this Metadata metadata, string userName)
        {
            // Only the first user name set on a metadata map is kept; later calls do nothing.
            if (!metadata.ContainsKey("evo-login"))
            {
                metadata["evo-login"] = userName;
            }
        }

        public static Metadata SetCorrelationIdFrom(this Metadata metadata, string correlation)
        {
            // Unlike SetUserName, this overwrites any existing correlation id.
            metadata["evo-corr-id"] = correlation;
            return metadata;
        }

        public static Message<T> SetCorrelationIdFrom<T>(this Message<T> message, string correlation)
        {
            SetCorrelationIdFrom(message.Metadata, correlation);
            return message;
        }

        public static Message<T> SetCorrelationIdFrom<T>(this Message<T> message, IHaveCorrelationIdGetter correlation)
        {
            SetCorrelationIdFrom(message, correlation.CorrelationId);
            return message;
        }

        public static Task<Message<R>> Invoke<T, R>( this Message<T> request, Func<T, Task<R>> function )
		{
			// The reply's metadata starts from the request's, for example its evo-corr-id and
			// evo-msg-id, so a reply can be matched to its request.
			return function( request.Body ).Then( r => Message<R>.CreateMessage( r, request.Metadata ) );
		}

		public static Message<R> Invoke<T, R>( this Message<T> request, Func<T, R> function )
		{
			return Message<R>.CreateMessage( function( request.Body ), request.Metadata );
		}

        public static Metadata SetActivityIdFrom(this Metadata metadata, Guid activityId)
        {
            metadata.SetActivityId(activityId);
            return metadata;
        }

        public static Metadata SetActivityIdFrom(this Metadata metadata, IHaveActivityIdGetter activityId)
        {
            return SetActivityIdFrom(metadata, activityId.GetActivityId());
        }

        public static Message<T> SetCurrentActivityId<T>(this Message<T> message)
        {
            // Takes the ambient activity id from CorrelationIdManager; this has to run after
            // CreateMessage, which resets the header.
            var activity_id = CorrelationIdManager.GetOrCreateCurrentActivityId();
            SetActivityIdFrom(message.Metadata, activity_id);
            return message;
        }

        public static Message<T> AsMessage<T>( T item, Dictionary<string,string> optionalHeaders = null) 
		{
			return Message<T>.CreateMessage(item, optionalHeaders);
		}

		public static async Task<Message<R>> Apply<T, R>( this Message<T> item, IService<T, R> service ) {
			var newbody = await service.Apply(item.Body);
			return Message<R>.CreateMessage( newbody, item.Metadata);
		}

		/// <summary>
		/// map runs on the body before the service sees it; the reply keeps the original metadata.
		/// </summary>
		public static async Task<Message<R>> Apply<T, T2, R>( this Message<T> item, Func<T,T2> map, IService<T2, R> service ) {
			var newbody = await service.Apply(map(item.Body));
			return Message<R>.CreateMessage( newbody, item.Metadata);
		}

		public static Message<R> Map<T,R>( this Message<T> item, Func<T, R> map_function)
		{
			return Message.CreateMessage( map_function( item.Body ), item.Metadata );
		}

		public static async Task<Message<R>> MapAsync<T,R>( this Task<Message<T>> item, Func<T, R> map_function) {
			var body = await item;
			return Message.CreateMessage( map_function( body.Body), body.Metadata );
		}

		/// <summary>
		/// Waits for the earlier message, then returns whatever message the service produces,
		/// without copying headers from the first.
		/// </summary>
		public static async Task<Message<R>> AndThen<T, R>( this Task<Message<T>> item, IService<Message<T>, Message<R>> service ) {
			var body = await item;
			var res = await service.Apply( body );
			return res;
		}

		public static async Task<Message<R>> Apply<T, R>( this Message<T> item, IService<Message<T>, Message<R>> service ) {
			var res = await service.Apply( item );
			return res;
		}

		public static async Task<Message<R>> AndThen<T, R>( this Task<Message<T>> previous, Func<Message<T>, Task<Message<R>>> service ) {
			var body = await previous;
			var response = await service(body);
			return response;
		}
	}
}
