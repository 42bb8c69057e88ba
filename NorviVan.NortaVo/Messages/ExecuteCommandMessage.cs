/*
 * Outgoing envelope serialized under the root element EXECUTECOMMAND. It holds the UID as CDATA
 * and nests the command inside a CommandValue element.
 */
using System.Xml;
using System.Xml.Serialization;


namespace NorviVan.NortaVo.Messages
{
    [XmlMessageType(EMessageType.EXECUTECOMMAND)]
    public class VCExecuteCommandMessage<TCommand>
    {
        #region Private Fields

        private XmlDocument m_document = new XmlDocument();
        private string m_strCommandId;

        #endregion // Private Fields

        #region Public Properties

        /// <summary>
        /// Follows the same pattern as CommandPause.PauseReasonID: a null assignment stores an
        /// empty string, and each read creates a fresh CDATA section from the stored text.
        /// </summary>
        public XmlCDataSection CommandId
        {
            get
            {
                return m_document.CreateCDataSection(m_strCommandId);
            }
            set
            {
                m_strCommandId = null == value ? string.Empty : value.Value;
            }
        }

        public VCCommand<TCommand> CommandValue { get; set; }

        #endregion // Public Properties
    }

    public class VCCommand<TCommand>
    {
        #region Public Properties

        public TCommand Command { get; set; }

        #endregion // Public Properties
    }
}
