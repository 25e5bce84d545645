/*
 * Declares a key and value pair attribute that may appear several times on one class; ToString
 * renders it as "key: value".
 */
namespace JalveTix.Platform.Messages {
	using System;

#pragma warning disable 1591

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public class MetaAttribute : Attribute {


		readonly string key;
		readonly string value;

		public MetaAttribute( string key, string value ) {
			this.key = key;
			this.value = value;
		}

		public string Key {
			get { return key; }
		}

		public string Value {
			get { return value; }
		}

		public override string ToString() {
			return string.Format( "{0}: {1}", key, value );
		}
	}
}
