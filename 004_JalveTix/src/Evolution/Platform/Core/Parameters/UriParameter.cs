/*
 * Parse turns text into a UriParameter holding an absolute System.Uri. Any failure from the Uri
 * constructor, such as null or relative text, becomes an ArgumentOutOfRangeException named
 * "uri-parameter".
 */
namespace Evolution.Platform.Core.Parameters
{
    using System;

    /// <summary>
    /// Common implementation for parameters that are System.Uri-valued.
    /// </summary>
    public class UriParameter : Parameter<Uri>
    {
        public new static UriParameter Parse(string value)
        {
            try
            {
                Uri u = new Uri(value);
                UriParameter p = new UriParameter();
                p._value = u;
                return p;
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("uri-parameter");
            }
        }
    }

}
