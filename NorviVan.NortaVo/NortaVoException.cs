/*
 * Library exception that writes an error log entry as soon as it is constructed, whether or not it
 * is thrown. With an inner exception, the entry is the message, a colon, and the inner exception's
 * message. The serialization constructor logs nothing.
 */
using System;
using System.Runtime.Serialization;
using AlbezaLogNET10;

namespace NorviVan.NortaVo
{
    [Serializable()]
    public class NortaVoException : Exception
    {
        #region Constructors

        public NortaVoException()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "NortaVoException.cs", 'E', "Unknown communication exception occured.");
        }

        public NortaVoException(string message)
            : base(message)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "NortaVoException.cs", 'E', message);
        }
        
        public NortaVoException(string message, Exception innerException)
            : base(message, innerException)
        {
            if (innerException != null )
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "NortaVoException.cs", 'E', message + ":" + innerException.Message);
            else
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "NortaVoException.cs", 'E', message);                
        }

        protected NortaVoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion // Constructors
    }
}
