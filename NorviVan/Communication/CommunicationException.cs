/*
 * Exception for communication failures that writes a log entry through AlbezaLogNET10 whenever it
 * is constructed, so an entry appears even if the exception is never thrown. The serialization
 * constructor is the one path that writes no entry.
 */
using System;
using AlbezaLogNET10;
using System.Runtime.Serialization;

namespace NorviVan.Communication
{
	#region CommunicationException
    [Serializable]
    public class CommunicationException : Exception
    {
        public CommunicationException()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB","CommunicationException.cs",'E', "Unknown communication exception occured.");
        }
         public CommunicationException(string message)
             : base(message)
         {
             AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationException.cs", 'E', message);
         }
        public CommunicationException(string message, Exception innerException)
            : base(message, innerException)
         {
             // A null inner exception falls back to logging the message alone; otherwise the two
             // messages are joined with a colon.
             if (innerException != null)
             {
                 AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationException.cs", 'E', message + ":" + innerException.Message);
             }
             else
             {
                 AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationException.cs", 'E', message);
             }
         }
        /// <summary>
        /// Rebuilds state on deserialization without logging, so restoring does not add a second
        /// entry.
        /// </summary>
        protected CommunicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
	#endregion
}
