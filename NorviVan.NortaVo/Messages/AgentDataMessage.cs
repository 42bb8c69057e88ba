/*
 * Types read from an AGENTDATA message, which carries the agent's pause reasons and a default
 * reason ID. MessageBase gives every incoming message a UID taken from an XML attribute.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    public class MessageBase
    {
        #region Public Properties

        [XmlAttribute]
        public string UID { get; set; }

        #endregion // Public Properties
    }

    [XmlMessageType(EMessageType.AGENTDATA)]
    public class AgentDataMessage : MessageBase
    {
        #region Public Properties

        public Collection<AgentPauseReason> PauseReasons { get; set; }
        public int DefaultPauseReasonId { get; set; }

        #endregion // Public Properties

        #region Public Methods
        #endregion // Public Methods
    }

    /// <summary>
    /// Each collection item comes from a &lt;PauseReason&gt; element with ID and Name children.
    /// PauseReason uses the same element name with different children.
    /// </summary>
    [XmlType("PauseReason")]
    public class AgentPauseReason
    {
        #region Public Properties

        public int ID { get; set; }
        public string Name { get; set; }

        #endregion // Public Properties

        #region Public Methods
        #endregion // Public Methods
    }
}
