/*
 * Target type for UPDATEAGENTSTATUS. A StatusDetails element marked xsi:nil reads as null, and
 * that value becomes the service's stored pause reason.
 */
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    [XmlMessageType(EMessageType.UPDATEAGENTSTATUS)]
    public class UpdateAgentStatusMessage : MessageBase
    {
        #region Public Properties

        public string AgentStatus { get; set; }
        [XmlElement(IsNullable = true)]
        public string StatusDetails { get; set; }

        #endregion // Public Properties
    }
}
