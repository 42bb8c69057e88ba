/*
 * Exception type whose three public constructors each write an error-level ('E') entry through
 * AlbezaLogNET10.Log, tagged "VLB" and this file's name, as they are created; the serialization
 * constructor writes no entry.
 */
using System;
using System.Runtime.Serialization;
using AlbezaLogNET10;

namespace NorviVan.CTIServiceAdapter
{
    /// <summary>
    /// Represents an Exception so that is is serialized.
    /// </summary>
    [Serializable()]
	public class CTIServiceException: System.Exception
	{
		public CTIServiceException( )
		{
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIServiceException.cs", 'E', "Unknown communication exception occured.");
		}

        public CTIServiceException(string message)
            : base(message)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIServiceException.cs", 'E', message);
        }

		public CTIServiceException( string message, Exception innerException)
            : base(message, innerException)
		{
         // With an inner exception, its message is joined to this one after a colon; otherwise
         // only this message is logged.
         if (innerException != null)
         {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIServiceException.cs", 'E', message + ":" + innerException.Message);
         }
         else
         {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIServiceException.cs", 'E', message);
         }
		}

        /// <summary>
        /// Rebuilds state from serialized data without logging, so deserializing adds no log entry.
        /// </summary>
        protected CTIServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Nothing to do
        }

	}
}
