/*
 * Target type for CONTACTINFORMATION messages. Every field, including the times, is kept as raw
 * text from a child element of the same name, and absent elements leave the property null.
 */
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    [XmlMessageType(EMessageType.CONTACTINFORMATION)]
    public class ContactInformationMessage : MessageBase
    {
        #region Public Properties

        public string ContactId { get; set; }
        public string QueueId { get; set; }
        public string QueueName { get; set; }
        public string ContactType { get; set; }
        public string Status { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string WaitTime { get; set; }
        public string AcceptTime { get; set; }

        #endregion // Public Properties
    }
}
