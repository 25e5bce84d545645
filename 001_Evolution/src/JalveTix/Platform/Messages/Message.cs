/*
 * Represents a message as a body plus a metadata map. CreateMessage clones or creates the headers,
 * runs the checking constructor, then SetCommonHeaders fills in any missing standard keys and
 * always clears the activity id; the non-generic Message class forwards to it so T can be
 * inferred.
 */
namespace JalveTix.Platform.Messages
{
	using global::Evolution.Platform.Core;
	using global::JalveTix.Types.Data.MsSql;
	using global::Evolution.Platform.Core.Extensions;
	using System;
	using System.Collections.Generic;

	public class
	Message<T>
	:
	IHaveActivityId
	{		
		/// <summary>
		/// Leaves Metadata empty; none of the common headers are set on this path.
		/// </summary>
		public Message()
		{
			Metadata = new Metadata();
			Body = default(T);
		}

		public
		Message( T body, Dictionary<string, string> headers )
		{
			if( headers == null )
			{
				throw new ArgumentNullException( "headers" );
			}

			// For a value-type T this comparison is always false, so only reference-type bodies
			// are rejected.
			if( body == null )
			{
				throw new ArgumentNullException( "body" );
			}

			Metadata = new Metadata();
			Metadata.Merge( headers );
			Body = body;
		}

		public Metadata Metadata { get; set; }
		public T Body { get; set; }

		public static Message<T> CreateMessage( T request, Dictionary<string, string> optionalHeaders = null )
		{
			var headers = CreateHeaders( optionalHeaders );

			var outbound = new Message<T>( request, headers );
			outbound.SetCommonHeaders();

			return outbound;
		}

		/// <summary>
		/// Creates or clones headers to include in a message.
		/// </summary>
		public static Dictionary<string, string> CreateHeaders( Dictionary<string, string> optionalHeaders )
		{
			if( optionalHeaders == null )
			{
				return new Dictionary<string, string>();
			}
			else
			{
				// Returns a clone instead of the caller's own dictionary.
				return optionalHeaders.Clone();
			}
		}

		/// <summary>
		/// Sets the common headers that are not already present.
		/// The activity id is always reset to an empty value.
		/// </summary>
		public void SetCommonHeaders(  )
		{
			var now = DateTime.Now;
			var headers = Metadata;			

			// Keys already present win, so a message built from another message's metadata, as Map
			// and Invoke do, keeps that message's type name, start time, machine and id even when
			// its body type changes.
			if( headers.ContainsKey( "evo-msg-type" ) == false )
			{
				headers[ "evo-msg-type" ] = typeof( T ).FullName;
			}

			if( headers.ContainsKey( "evo-starttime" ) == false )
			{
				headers[ "evo-starttime" ] = now.ToString( "O" );
			}

			if( headers.ContainsKey( "rbs2-audit-machine" ) == false )
			{
				headers[ "rbs2-audit-machine" ] = Environment.MachineName;
			}

			if( headers.ContainsKey( "evo-msg-id" ) == false )
			{
				headers[ "evo-msg-id" ] = Guid.NewGuid().ToString();
			}

			// A value carried in the supplied headers is lost here, so callers that need an
			// activity id must set it after creation, for example with SetCurrentActivityId.
			headers[ "evo-activity-id" ] = Guid.Empty.ToString();
		}

        public Guid GetActivityId()
        {
			return Metadata.GetActivityId();
        }

        public void SetActivityId(Guid activity_id)
        {
			Metadata.SetActivityId(activity_id);
        }
    }

	public static class Message {
		/// <summary>
		/// Sugar method to avoid need to write generic types, to pass optional headers
		/// </summary>
		public static Message<T> CreateMessage<T>( T commandMessage, Dictionary<string,string> optionalHeaders = null) {
			return Message<T>.CreateMessage(commandMessage, optionalHeaders);
		}
	}
}
