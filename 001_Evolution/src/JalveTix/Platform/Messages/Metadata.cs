namespace JalveTix.Platform.Messages
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The string headers of a message. The activity id is kept under "evo-activity-id".
	/// </summary>
	public class Metadata : Dictionary<string, string>
	{
		public const string ActivityIdKey = "evo-activity-id";

		public Metadata()
		{
		}

		public Metadata( IDictionary<string, string> headers )
		{
			Merge( headers );
		}

		/// <summary>
		/// Copies the given headers in, replacing those of the same name.
		/// </summary>
		public Metadata Merge( IDictionary<string, string> headers )
		{
			if( headers != null )
			{
				foreach( var kv in headers )
				{
					this[ kv.Key ] = kv.Value;
				}
			}
			return this;
		}

		/// <summary>
		/// Guid.Empty when the header is absent or not a Guid.
		/// </summary>
		public Guid GetActivityId()
		{
			string value;
			Guid id;
			return TryGetValue( ActivityIdKey, out value ) && Guid.TryParse( value, out id ) ? id : Guid.Empty;
		}

		public void SetActivityId( Guid activityId )
		{
			this[ ActivityIdKey ] = activityId.ToString();
		}
	}
}
