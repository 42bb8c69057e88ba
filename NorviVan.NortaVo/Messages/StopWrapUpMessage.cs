/*
 * Target type for STOPWRAPUP messages, carrying the UID attribute and the contact ID as text.
 */
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    [XmlMessageType(EMessageType.STOPWRAPUP)]
    public class StopWrapUpMessage : MessageBase
    {
        #region Public Properties

        public string ContactId { get; set; }

        #endregion // Public Properties
    }
}
