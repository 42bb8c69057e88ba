/*
 * Holds one contact's id, type, type group, current status and From/To values as publicly settable
 * properties, all filled by a single constructor.
 */
namespace NorviVan.NortaVo
{
    public class MelmeviaContact
    {
        
        public string ContactId { get; set; }
        
        public EContactType ContactType { get; set; }

        /// <summary>
        /// Type and group are stored independently, and nothing checks that they agree.
        /// </summary>
        public EContactTypeGroup ContactTypeGroup { get; set; }

        public EContactStatus CurrentStatus { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MelmeviaContact(string strContactId, 
                              EContactType eContactType, 
                              EContactTypeGroup eContactTypeGroup,
                              EContactStatus eCurrentStatus,
                              string strFrom,
                              string strTo)
        {
            // Arguments are copied unchecked, so null strings are kept as given.
            ContactId = strContactId;
            ContactType = eContactType;
            ContactTypeGroup = eContactTypeGroup;
            CurrentStatus = eCurrentStatus;
            From = strFrom;
            To = strTo;
        }
    }
}
