/*
 * Turns a stream response into an observable: an error in the DTO becomes a failing observable,
 * otherwise its events are replayed.
 */
using System;
using System.Reactive.Linq;
using Evolution.Platform.Core.IoC.Funq;

namespace Evolution.Platform.Streams
{
	
	// ------
		public
	 // ----------------------------------------
	static class StreamResponseDTOExtensions
	 // ----------------------------------------
	{		
		public static	
		 
		 // ------------------------------
		 IObservable<DataWireFormat> 
		 // ------------------------------
		 GetObservable( this StreamResponseDTO dto, Container catalog)
		 // ------------------------------
		 {
		 	// Any non-null Error fails the stream, whether or not Exception is filled. Null parts
		 	// show as "exception" and "empty", e.g. a null message gives "Stream error X, empty".
		 	if( dto.Error!=null )
		 	{
		 		var error_info = dto.Error;
		 		if (!string.IsNullOrEmpty(error_info.Exception))
		 		{
 				return Observable.Throw<DataWireFormat>(
		 				new Exception(
		 					string.Format("Stream error {0}, {1}",
		 						error_info.Exception ??"exception",
		 						error_info.Message   ??"empty")
		 				));
		 		} 
		 		
		 		return Observable.Throw<DataWireFormat>(
		 				new Exception(
		 					string.Format("Stream error {0}, {1}",
		 						error_info.Exception ??"exception",
		 						error_info.Message   ??"empty")
		 				));
		 		
		 	}

		 	return dto.Events.ToObservable();
		 }
	}
}
