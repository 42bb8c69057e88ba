/*
 * Defines the numeric codes that protobuf-net uses for the enum fields of the IxneNia messages.
 * Each enum carries a ProtoContract name, and each member carries a ProtoEnum name and value.
 * Every ProtoEnum value is equal to the C# value of its member, so a cast to int gives the exact
 * number that goes onto the wire. Binary protobuf encodes only that number and never the name.
 * Renaming a C# member therefore leaves encoded data readable, but changing a number changes what
 * every peer decodes. No two enums share a numbering scheme, so a value has meaning only with its
 * own enum type.
 */
namespace IxneNia {
    using ProtoBuf;


    /// <summary>
    /// The numbering starts at 1 and there is no member for 0. default(eChangeInteractionReason),
    /// which a new field or array slot holds in C#, is therefore the unnamed value 0 and not
    /// UNDEFINED. Code that switches over this enum needs a default branch to handle that case.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eChangeInteractionReason")]
    public enum eChangeInteractionReason
    {
            
        /// <summary>
        /// The catch-all member sits at 1 here, while enums such as eConnectionType put their
        /// UNKNOWN member at 0. Checks for the "no reason" case have to compare against this member
        /// and not against 0.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_UNDEFINED", Value=1)]
        CHANGEINTERACTIONREASON_UNDEFINED = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_IVRCONFLICT", Value=2)]
        CHANGEINTERACTIONREASON_IVRCONFLICT = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_PREDNOIVR", Value=3)]
        CHANGEINTERACTIONREASON_PREDNOIVR = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_MODUSCONFLICT", Value=4)]
        CHANGEINTERACTIONREASON_MODUSCONFLICT = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_NOTCONNECTED", Value=5)]
        CHANGEINTERACTIONREASON_NOTCONNECTED = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_BYADMIN", Value=6)]
        CHANGEINTERACTIONREASON_BYADMIN = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_BYAGENT", Value=7)]
        CHANGEINTERACTIONREASON_BYAGENT = 7,
            
        /// <summary>
        /// The highest code is 8. Protobuf writes enum values as varints, and a varint below 128
        /// takes one byte, so any member here costs one byte on the wire plus its field tag.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHANGEINTERACTIONREASON_REGISTEREXTENSIONFAILED", Value=8)]
        CHANGEINTERACTIONREASON_REGISTEREXTENSIONFAILED = 8,
    }
    
    /// <summary>
    /// Four states are numbered 1 to 4 with no member for 0. As with eChangeInteractionReason, a C#
    /// default of 0 matches none of these names.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eCoachingStatus")]
    public enum eCoachingStatus
    {
            
        /// <summary>
        /// NONE is 1, not 0, so a field that was never assigned in C# still holds 0 and does not
        /// equal COACHING_STATUS_NONE. Code that tests for "not coaching" has to decide how to
        /// treat that unnamed 0.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"COACHING_STATUS_NONE", Value=1)]
        COACHING_STATUS_NONE = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"COACHING_STATUS_LISTENING", Value=2)]
        COACHING_STATUS_LISTENING = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"COACHING_STATUS_WHISPERING", Value=3)]
        COACHING_STATUS_WHISPERING = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"COACHING_STATUS_COACHING", Value=4)]
        COACHING_STATUS_COACHING = 4,
    }
    
    /// <summary>
    /// The members run from 0 to 8 without gaps, and UNKNOWN takes 0. In this enum the C# default
    /// and the named fallback are the same value.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eConnectionType")]
    public enum eConnectionType
    {
            
        /// <summary>
        /// This member is the value that an uninitialised eConnectionType field holds, because the
        /// C# default for every enum is 0.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_UNKNOWN", Value=0)]
        CONNECTION_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_PROVIDER", Value=1)]
        CONNECTION_PROVIDER = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_CLIENT", Value=2)]
        CONNECTION_CLIENT = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_MONITOR", Value=3)]
        CONNECTION_MONITOR = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_DASHBOARD", Value=4)]
        CONNECTION_DASHBOARD = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_CTI", Value=5)]
        CONNECTION_CTI = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_AUTOUPDATE", Value=6)]
        CONNECTION_AUTOUPDATE = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_REC", Value=7)]
        CONNECTION_REC = 7,
            
        /// <summary>
        /// The highest code is 8. A new connection kind would need the next free number, 9, so that
        /// no existing value takes on a second meaning.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONNECTION_PRIMARY", Value=8)]
        CONNECTION_PRIMARY = 8,
    }
    
    /// <summary>
    /// Three codes from 0 to 2. An unset field reads as CHPCONDITION_UNKNOWN, and 1 and 2 are the
    /// only other values that carry a name.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eContactHandlingPageCondition")]
    public enum eContactHandlingPageCondition
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHPCONDITION_UNKNOWN", Value=0)]
        CHPCONDITION_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHPCONDITION_ALWAYS", Value=1)]
        CHPCONDITION_ALWAYS = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CHPCONDITION_ONACCEPT", Value=2)]
        CHPCONDITION_ONACCEPT = 2,
    }
    
    /// <summary>
    /// Thirteen states are numbered 0 to 12 without gaps, with UNKNOWN at 0 as the default. The
    /// numbers are fixed codes and are not an order of steps. Comparisons such as "status &gt;
    /// CONTACTSTATUS_WAITING" would rest on this numbering and not on any sequence that the code
    /// enforces.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eContactStatus")]
    public enum eContactStatus
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_UNKNOWN", Value=0)]
        CONTACTSTATUS_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_CONNECT", Value=1)]
        CONTACTSTATUS_CONNECT = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_WAITING", Value=2)]
        CONTACTSTATUS_WAITING = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_TRANSFER", Value=3)]
        CONTACTSTATUS_TRANSFER = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_DISCONNECT", Value=4)]
        CONTACTSTATUS_DISCONNECT = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_SENDING", Value=5)]
        CONTACTSTATUS_SENDING = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_SENDINGFAILED", Value=6)]
        CONTACTSTATUS_SENDINGFAILED = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_RINGING", Value=7)]
        CONTACTSTATUS_RINGING = 7,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_DIALING", Value=8)]
        CONTACTSTATUS_DIALING = 8,
            
        /// <summary>
        /// For example, a message that carries CONTACTSTATUS_WRAPUP stores the varint 9 as one
        /// byte, and the receiver maps 9 back to this member through the matching ProtoEnum value.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_WRAPUP", Value=9)]
        CONTACTSTATUS_WRAPUP = 9,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_CONVERSATION", Value=10)]
        CONTACTSTATUS_CONVERSATION = 10,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_THRESHOLD", Value=11)]
        CONTACTSTATUS_THRESHOLD = 11,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTSTATUS_IDLE", Value=12)]
        CONTACTSTATUS_IDLE = 12,
    }
    
    /// <summary>
    /// Thirty-seven members are numbered 1 to 37 without gaps, and there is no member for 0. Names
    /// that look like those in eProviderContactType have different numbers here. A plain integer
    /// cast between the two enums changes the meaning and does not convert it.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eContactType")]
    public enum eContactType
    {
            
        /// <summary>
        /// NONE is 1, so the C# default of 0 for this enum is an unnamed value and is not
        /// CONTACTTYPE_NONE.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_NONE", Value=1)]
        CONTACTTYPE_NONE = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCININTERN", Value=2)]
        CONTACTTYPE_CCININTERN = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCINEXTERN", Value=3)]
        CONTACTTYPE_CCINEXTERN = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_ININTERN", Value=4)]
        CONTACTTYPE_ININTERN = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_INEXTERN", Value=5)]
        CONTACTTYPE_INEXTERN = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_OUTINTERN", Value=6)]
        CONTACTTYPE_OUTINTERN = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_OUTEXTERN", Value=7)]
        CONTACTTYPE_OUTEXTERN = 7,
            
        /// <summary>
        /// This member is 8 here, while PROVIDERCONTACTTYPE_CCEMAILIN is 3. Casting the int 8 to
        /// eProviderContactType gives PROVIDERCONTACTTYPE_CCCHATOUTINTERNBYAGENT. Casting 3 the
        /// other way gives CONTACTTYPE_CCINEXTERN. Any mapping between the two enums has to go
        /// member by member.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCEMAILIN", Value=8)]
        CONTACTTYPE_CCEMAILIN = 8,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTINTERNBYAGENT", Value=9)]
        CONTACTTYPE_CCOUTINTERNBYAGENT = 9,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTEXTERNBYAGENT", Value=10)]
        CONTACTTYPE_CCOUTEXTERNBYAGENT = 10,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTINTERNBYCAMPAIGN", Value=11)]
        CONTACTTYPE_CCOUTINTERNBYCAMPAIGN = 11,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTEXTERNBYCAMPAIGN", Value=12)]
        CONTACTTYPE_CCOUTEXTERNBYCAMPAIGN = 12,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCFAXININTERNAL", Value=13)]
        CONTACTTYPE_CCFAXININTERNAL = 13,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCFAXINEXTERNAL", Value=14)]
        CONTACTTYPE_CCFAXINEXTERNAL = 14,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_FAXOUTINTERNAL", Value=15)]
        CONTACTTYPE_FAXOUTINTERNAL = 15,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_FAXOUTEXTERNAL", Value=16)]
        CONTACTTYPE_FAXOUTEXTERNAL = 16,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCFAXOUTINTERNALBYAGENT", Value=17)]
        CONTACTTYPE_CCFAXOUTINTERNALBYAGENT = 17,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCFAXOUTEXTERNALBYAGENT", Value=18)]
        CONTACTTYPE_CCFAXOUTEXTERNALBYAGENT = 18,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_FAXININTERNAL", Value=19)]
        CONTACTTYPE_FAXININTERNAL = 19,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_FAXINEXTERNAL", Value=20)]
        CONTACTTYPE_FAXINEXTERNAL = 20,
            
        /// <summary>
        /// CONTACTTYPE_IVRCALL is 21, but the member with the same suffix in eProviderContactType
        /// is 15. Again, only an explicit mapping keeps the meaning across the two enums.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_IVRCALL", Value=21)]
        CONTACTTYPE_IVRCALL = 21,
            
        /// <summary>
        /// This member is 22 here, and the provider-side PROVIDERCONTACTTYPE_CCCHATINEXTERN is 6.
        /// The spellings also differ: this one ends in EXTERNAL and that one in EXTERN. Searching
        /// by the shared stem finds both.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCCHATINEXTERNAL", Value=22)]
        CONTACTTYPE_CCCHATINEXTERNAL = 22,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCCHATININTERNAL", Value=23)]
        CONTACTTYPE_CCCHATININTERNAL = 23,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCCHATOUTINTERNALBYAGENT", Value=24)]
        CONTACTTYPE_CCCHATOUTINTERNALBYAGENT = 24,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CHATININTERNAL", Value=25)]
        CONTACTTYPE_CHATININTERNAL = 25,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CHATOUTINTERNAL", Value=26)]
        CONTACTTYPE_CHATOUTINTERNAL = 26,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTEXTERNPREVIEWCAMPAIGN", Value=27)]
        CONTACTTYPE_CCOUTEXTERNPREVIEWCAMPAIGN = 27,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOBJECT", Value=28)]
        CONTACTTYPE_CCOBJECT = 28,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTEXTERNPREDICTIVECAMPAIGN", Value=29)]
        CONTACTTYPE_CCOUTEXTERNPREDICTIVECAMPAIGN = 29,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTEXTERNPROGRESSIVECAMPAIGN", Value=30)]
        CONTACTTYPE_CCOUTEXTERNPROGRESSIVECAMPAIGN = 30,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTEXTERNPOWERCAMPAIGN", Value=31)]
        CONTACTTYPE_CCOUTEXTERNPOWERCAMPAIGN = 31,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTINTERNPREVIEWCAMPAIGN", Value=32)]
        CONTACTTYPE_CCOUTINTERNPREVIEWCAMPAIGN = 32,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTINTERNPREDICTIVECAMPAIGN", Value=33)]
        CONTACTTYPE_CCOUTINTERNPREDICTIVECAMPAIGN = 33,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTINTERNPROGRESSIVECAMPAIGN", Value=34)]
        CONTACTTYPE_CCOUTINTERNPROGRESSIVECAMPAIGN = 34,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_CCOUTINTERNPOWERCAMPAIGN", Value=35)]
        CONTACTTYPE_CCOUTINTERNPOWERCAMPAIGN = 35,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_EMAILOUTDIRECT", Value=36)]
        CONTACTTYPE_EMAILOUTDIRECT = 36,
            
        /// <summary>
        /// The highest code is 37. A new contact type would take 38 so that the existing 1 to 37
        /// keep their meaning for data that is already stored or in transit.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"CONTACTTYPE_EMAILOUTDIRECTCC", Value=37)]
        CONTACTTYPE_EMAILOUTDIRECTCC = 37,
    }
    
    /// <summary>
    /// Four codes from 0 to 3, with UNKNOWN at 0 as the default value. DIAL_TYPE_OVER_IVR and
    /// DIAL_TYPE_BY_IVR are separate codes, 2 and 3, so the two have to be told apart by number.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eDialType")]
    public enum eDialType
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"DIAL_TYPE_UNKNOWN", Value=0)]
        DIAL_TYPE_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"DIAL_TYPE_TAPI", Value=1)]
        DIAL_TYPE_TAPI = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"DIAL_TYPE_OVER_IVR", Value=2)]
        DIAL_TYPE_OVER_IVR = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"DIAL_TYPE_BY_IVR", Value=3)]
        DIAL_TYPE_BY_IVR = 3,
    }
    
    /// <summary>
    /// Eight kinds numbered 0 to 7, with UNKNOWN at 0. Each member is a single value, since nothing
    /// here marks the enum as flags. An interaction therefore carries exactly one of these kinds,
    /// and the values cannot be combined bitwise.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eInteraction")]
    public enum eInteraction
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_UNKNOWN", Value=0)]
        INTERACTION_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_INBOUND_CALL", Value=1)]
        INTERACTION_INBOUND_CALL = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_OUTBOUND_CALL", Value=2)]
        INTERACTION_OUTBOUND_CALL = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_INBOUND_EMAIL", Value=3)]
        INTERACTION_INBOUND_EMAIL = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_INBOUND_FAX", Value=4)]
        INTERACTION_INBOUND_FAX = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_INBOUND_CHAT", Value=5)]
        INTERACTION_INBOUND_CHAT = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_INBOUND_OBJECT", Value=6)]
        INTERACTION_INBOUND_OBJECT = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"INTERACTION_DIRECT_FAX", Value=7)]
        INTERACTION_DIRECT_FAX = 7,
    }
    
    /// <summary>
    /// Twenty codes numbered 0 to 19 without gaps, with UNKNOWN at 0. The codes are independent of
    /// eConnectionType. For example, MODULE_CTI is 5 and CONNECTION_CTI is also 5, but MODULE_REC
    /// is 19 while CONNECTION_REC is 7.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eModuleType")]
    public enum eModuleType
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_UNKNOWN", Value=0)]
        MODULE_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_AGENT", Value=1)]
        MODULE_AGENT = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_IVR", Value=2)]
        MODULE_IVR = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_ERM", Value=3)]
        MODULE_ERM = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_WCS", Value=4)]
        MODULE_WCS = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_CTI", Value=5)]
        MODULE_CTI = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_CC", Value=6)]
        MODULE_CC = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_DIALER", Value=7)]
        MODULE_DIALER = 7,
            
        /// <summary>
        /// MODULE_LIC is 8, which is the same number as CONNECTION_PRIMARY in eConnectionType.
        /// Reading a module code through the wrong enum therefore gives a valid but unrelated name
        /// and raises no error.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_LIC", Value=8)]
        MODULE_LIC = 8,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_DS", Value=9)]
        MODULE_DS = 9,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_VXML", Value=10)]
        MODULE_VXML = 10,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_WEBCLIENT", Value=11)]
        MODULE_WEBCLIENT = 11,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_WEB", Value=12)]
        MODULE_WEB = 12,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_WDS", Value=13)]
        MODULE_WDS = 13,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_SIPPHONE", Value=14)]
        MODULE_SIPPHONE = 14,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_VLB", Value=15)]
        MODULE_VLB = 15,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_PLUGIN", Value=16)]
        MODULE_PLUGIN = 16,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_SDK", Value=17)]
        MODULE_SDK = 17,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_THIRDPARTY", Value=18)]
        MODULE_THIRDPARTY = 18,
            
        /// <summary>
        /// The highest code is 19. A new module kind would take 20 so that stored or transmitted
        /// module codes keep their meaning.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"MODULE_REC", Value=19)]
        MODULE_REC = 19,
    }
    
    /// <summary>
    /// Eleven results numbered 0 to 10, with UNKNOWN at 0 as the default. SUCCESS is 1, so a field
    /// that was never set is told apart from a successful call by its 0.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eOutboundCallResult")]
    public enum eOutboundCallResult
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_UNKNOWN", Value=0)]
        OUTBOUNDCALLRESULT_UNKNOWN = 0,
            
        /// <summary>
        /// A result of 1 on the wire decodes to this member. Any other number from 2 to 10 names
        /// one of the outcomes listed below.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_SUCCESS", Value=1)]
        OUTBOUNDCALLRESULT_SUCCESS = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_BUSY", Value=2)]
        OUTBOUNDCALLRESULT_BUSY = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_NOANSWER", Value=3)]
        OUTBOUNDCALLRESULT_NOANSWER = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_INVALIDNUMBER", Value=4)]
        OUTBOUNDCALLRESULT_INVALIDNUMBER = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_ERROR", Value=5)]
        OUTBOUNDCALLRESULT_ERROR = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_VOICEMAIL", Value=6)]
        OUTBOUNDCALLRESULT_VOICEMAIL = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_FAX", Value=7)]
        OUTBOUNDCALLRESULT_FAX = 7,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_CALLBACK", Value=8)]
        OUTBOUNDCALLRESULT_CALLBACK = 8,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_BLACKLIST", Value=9)]
        OUTBOUNDCALLRESULT_BLACKLIST = 9,
            
        /// <summary>
        /// The highest code is 10, so every result fits in a one-byte varint, as every value in
        /// these enums does, since none goes above 37.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"OUTBOUNDCALLRESULT_DISCONNECTED", Value=10)]
        OUTBOUNDCALLRESULT_DISCONNECTED = 10,
    }
    
    /// <summary>
    /// Fifteen members numbered 1 to 15 with no member for 0, so a C# default of 0 is unnamed.
    /// Values overlap in range with eContactType, but the member at each number differs.
    /// Conversions between the two enums need a table or a switch, not a cast.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eProviderContactType")]
    public enum eProviderContactType
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_NONE", Value=1)]
        PROVIDERCONTACTTYPE_NONE = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCCALLIN", Value=2)]
        PROVIDERCONTACTTYPE_CCCALLIN = 2,
            
        /// <summary>
        /// This member is 3 here, while CONTACTTYPE_CCEMAILIN is 8 in eContactType. Under a plain
        /// cast, 3 from eContactType would read as this member even though it names
        /// CONTACTTYPE_CCINEXTERN there.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCEMAILIN", Value=3)]
        PROVIDERCONTACTTYPE_CCEMAILIN = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCFAXIN", Value=4)]
        PROVIDERCONTACTTYPE_CCFAXIN = 4,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_FAXIN", Value=5)]
        PROVIDERCONTACTTYPE_FAXIN = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCCHATINEXTERN", Value=6)]
        PROVIDERCONTACTTYPE_CCCHATINEXTERN = 6,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCCHATININTERN", Value=7)]
        PROVIDERCONTACTTYPE_CCCHATININTERN = 7,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCCHATOUTINTERNBYAGENT", Value=8)]
        PROVIDERCONTACTTYPE_CCCHATOUTINTERNBYAGENT = 8,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CHATININTERN", Value=9)]
        PROVIDERCONTACTTYPE_CHATININTERN = 9,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CHATOUTINTERN", Value=10)]
        PROVIDERCONTACTTYPE_CHATOUTINTERN = 10,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCOUTPREVIEWCAMPAIGN", Value=11)]
        PROVIDERCONTACTTYPE_CCOUTPREVIEWCAMPAIGN = 11,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCOUTPROGRESSIVECAMPAIGN", Value=12)]
        PROVIDERCONTACTTYPE_CCOUTPROGRESSIVECAMPAIGN = 12,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCOUTPREDICTIVECAMPAIGN", Value=13)]
        PROVIDERCONTACTTYPE_CCOUTPREDICTIVECAMPAIGN = 13,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_CCOBJECTIN", Value=14)]
        PROVIDERCONTACTTYPE_CCOBJECTIN = 14,
            
        /// <summary>
        /// The highest provider code is 15. CONTACTTYPE_IVRCALL is 21 and has no counterpart at
        /// that number here, because this enum stops at 15.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"PROVIDERCONTACTTYPE_IVRCALL", Value=15)]
        PROVIDERCONTACTTYPE_IVRCALL = 15,
    }
    
    /// <summary>
    /// Seven codes numbered 0 to 6, with UNKNOWN at 0 as the default. Each member names one
    /// calculation as a single value. Only code that reads this enum decides what is computed; the
    /// enum itself holds no logic.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eWdsCalculationType")]
    public enum eWdsCalculationType
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_UNKNOWN", Value=0)]
        WDS_CALC_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_FIXED", Value=1)]
        WDS_CALC_FIXED = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_MIN", Value=2)]
        WDS_CALC_MIN = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_MAX", Value=3)]
        WDS_CALC_MAX = 3,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_AVG", Value=4)]
        WDS_CALC_AVG = 4,
            
        /// <summary>
        /// WDS_CALC_WAVG is 5 and WDS_CALC_AVG is 4. They are separate codes, so a reader that
        /// handles one does not handle the other.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_WAVG", Value=5)]
        WDS_CALC_WAVG = 5,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_CALC_SUM", Value=6)]
        WDS_CALC_SUM = 6,
    }

    /// <summary>
    /// Five codes numbered 0 to 4, with UNKNOWN at 0 as the default. Each member names one type of
    /// value, so a reader can choose a parse path by switching on this number.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name=@"eWdsDataType")]
    public enum eWdsDataType
    {
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_DATATYPE_UNKNOWN", Value=0)]
        WDS_DATATYPE_UNKNOWN = 0,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_DATATYPE_INTEGER", Value=1)]
        WDS_DATATYPE_INTEGER = 1,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_DATATYPE_FLOAT", Value=2)]
        WDS_DATATYPE_FLOAT = 2,
            
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_DATATYPE_DATETIME", Value=3)]
        WDS_DATATYPE_DATETIME = 3,
            
        /// <summary>
        /// The highest code is 4. A new data type would take 5 so that the meaning of codes 0 to 4
        /// stays fixed.
        /// </summary>
        [ProtoBuf.ProtoEnumAttribute(Name=@"WDS_DATATYPE_STRING", Value=4)]
        WDS_DATATYPE_STRING = 4,
    }

}
