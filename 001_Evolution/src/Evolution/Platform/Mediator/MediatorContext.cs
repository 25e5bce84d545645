/*
 * Holds a mediator reference and a string-keyed bag of values, with extensions that read, write
 * and list those values as strings.
 */
using System.Collections.Generic;
using System.Linq;


namespace Evolution.Platform.Mediator
{
	
	// ------                                     COMMENTS                                     ------
		public
	 // --------------------------------------------------------------
	 class MediatorContext : IMediatorContext
	 // --------------------------------------------------------------
	 {
		public  IMediator					Mediator { get; protected set; }		
		

		public 	Dictionary<string, object>	Data { get; set; }

		public
		  
		 // -------------------------------
		 MediatorContext(IMediator mediator)
		 // -------------------------------
		{
			Mediator = mediator;
			// Data starts empty, so GetData returns an empty string until SetData has stored the
			// key.
			Data     = new Dictionary<string, object>();
		}
	                
	 }


	// ------                                     COMMENTS                                     ------
		public
	 // --------------------------------------------------------------
	 static class MediatorContextExtensions
	 // --------------------------------------------------------------
	 {
	 	
	 	public
		  
		 // -------------------------------
		 static string GetData( this IMediatorContext me, string name)
		 // -------------------------------
		 {

		 	// A missing key yields string.Empty; a key stored with a null value throws
		 	// NullReferenceException on ToString.
		 	if ( me.Data.ContainsKey(name))
		 	{
		 		return me.Data[name].ToString();
		 	}
		 	return string.Empty;
		}
		
	 	public
		  
		 // -------------------------------
		 static void SetData( this IMediatorContext me, string name, string value)
		 // -------------------------------
		 {
		 	// The indexer adds a new key or replaces an existing value without error.
		 	me.Data[name] = value;
		}
		
	 	public
		  
		 // -------------------------------
		 static string[] DumpData( this IMediatorContext me)
		 // -------------------------------
		 {
		 	// Each entry becomes "key: value", e.g. "user: 42"; the order follows the dictionary's
		 	// enumeration.
		 	return me.Data.Keys.Select(k=>string.Format("{0}: {1}", k, me.Data[k].ToString())).ToArray() ;
		}
		
	                
	 }



	
}
