/*
 * Target type for UPDATEPAUSEREASONS: a list of <PauseReason> items plus a default reason ID. A
 * non-numeric DefaultPauseReasonId makes deserialization fail with a NortaVoException.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    [XmlMessageType(EMessageType.UPDATEPAUSEREASONS)]
    public class UpdatePauseReasonsMessage : MessageBase
    {
        #region Public Properties

        public Collection<PauseReason> PauseReasons { get; set; }
        public int DefaultPauseReasonId { get; set; }

        #endregion // Public Properties

        #region Public Methods
        #endregion // Public Methods
    }

    /// <summary>
    /// Items are read from PauseReasonId and PauseReasonName children. AgentPauseReason shares this
    /// element name but uses different children.
    /// </summary>
    [XmlType("PauseReason")]
    public class PauseReason
    {
        #region Public Properties

        public int PauseReasonId { get; set; }
        public string PauseReasonName { get; set; }

        #endregion // Public Properties

        #region Public Methods
        #endregion // Public Methods
    }
}
