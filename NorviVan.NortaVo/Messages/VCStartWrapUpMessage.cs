/*
 * Target type for STARTWRAPUP. Time is kept as text, and WrapupAlmostFinished reads as null when
 * its element is marked xsi:nil.
 */
using System.Xml.Serialization;

namespace NorviVan.NortaVo.Messages
{
    [XmlMessageType(EMessageType.STARTWRAPUP)]
    public class VCStartWrapUpMessage : MessageBase
    {
        #region Public Properties

        public string ContactId { get; set; }
        public string Time { get; set; }
        [XmlElement(IsNullable = true)]
        public string WrapupAlmostFinished { get; set; }

        #endregion // Public Properties
    }
}
