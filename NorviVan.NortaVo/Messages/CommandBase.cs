/*
 * Command payloads nested inside the EXECUTECOMMAND envelope. Every command writes its Name as an
 * XML attribute, and the pause command adds a reason ID written as CDATA.
 */
using System.Xml;
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    public class CommandBase
    {
        #region Private Fields
        
        private XmlDocument m_document = new XmlDocument();
        
        #endregion // Private Fields

        #region Public Properties

        [XmlAttribute]
        public string Name { get; set; }

        public XmlDocument Document
        {
            get
            {
                return m_document;
            }
        }

        #endregion // Public Properties
    }

    public class CommandPause : CommandBase
    {
        #region Private Fields

        private string m_strPauseReasonID;

        #endregion // Private Fields

        #region Public Properties

        /// <summary>
        /// Stores the ID as a plain string and builds a new CDATA section from it on each read.
        /// Assigning null stores an empty string.
        /// </summary>
        public XmlCDataSection PauseReasonID
        {
            get
            {
                return Document.CreateCDataSection(m_strPauseReasonID);
            }
            set
            {
                m_strPauseReasonID = null == value ? string.Empty : value.Value;
            }
        }

        #endregion // Public Properties
    }
}
