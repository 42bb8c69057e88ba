/*
 * Derives from XmlRootAttribute, so placing it on a message class makes XmlSerializer use the enum
 * name as the root element. For example, EMessageType.STOPWRAPUP gives <STOPWRAPUP>, which is the
 * name HandleEvents parses back into the enum.
 */
using System;
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XmlMessageTypeAttribute : XmlRootAttribute
    {
        #region Private Fields

        private EMessageType m_eMessageType;

        #endregion // Private Fields

        #region Public Properties

        public EMessageType MessageType
        {
            get
            {
                return m_eMessageType;
            }
        }

        #endregion // Public Properties

        #region Constructors

        public XmlMessageTypeAttribute(EMessageType messageType)
        {
            m_eMessageType = messageType;
            ElementName = messageType.ToString();
        }

        #endregion // Constructors
    }
}
