/*
 * Defines protobuf-net contracts for a message protocol: enums whose numbers go on the wire, and
 * message classes whose properties map to fixed field tags. The serializer reads the ProtoContract
 * and ProtoMember attributes to link each property to its tag. For each optional field it calls
 * the ShouldSerialize method, which reads the matching Specified property, so a field left null is
 * not written. Text and identifiers are kept as raw byte arrays, so the code that fills them
 * chooses the encoding. Messages nest: CustomerData holds a CustomerRemarks, which holds a list of
 * CustomerRemarkData. Every class keeps an extension object, so fields with tags it does not
 * declare survive a read followed by a write.
 */
namespace IxneNia
{
    #region ENUMS
    /// <summary>
    /// Holds one member whose wire value is fixed at 114 by the ProtoEnum Value. The number written
    /// is the declared Value, not the member's position, so reordering members does not change it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BuildNumber")]
    public enum BuildNumber
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILD_NUMBER", Value = 114)]
        BUILD_NUMBER = 114
    }
        
    /// <summary>
    /// The Value in each ProtoEnum is the number that goes on the wire, so renumbering a member
    /// changes what peers decode. New members at 19 or above leave the existing numbers as they
    /// are.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"eCTIAction")]
    public enum eCTIAction
    {
            
        /// <summary>
        /// This zero member is also what an unassigned eCTIAction holds, and what
        /// CTIActionResponse.action returns when its field is absent.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_NULL", Value = 0)]
        CTIACTION_NULL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_DIAL", Value = 1)]
        CTIACTION_DIAL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_GENERATEDIGITS", Value = 2)]
        CTIACTION_GENERATEDIGITS = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_ANSWER", Value = 3)]
        CTIACTION_ANSWER = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_BLINDTRANSFER", Value = 4)]
        CTIACTION_BLINDTRANSFER = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_COMPLETETRANSFER", Value = 5)]
        CTIACTION_COMPLETETRANSFER = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_THREEPARTYCONF", Value = 6)]
        CTIACTION_THREEPARTYCONF = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_MERGE", Value = 7)]
        CTIACTION_MERGE = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_HANGUP", Value = 8)]
        CTIACTION_HANGUP = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_HOLD", Value = 9)]
        CTIACTION_HOLD = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_DEFLECT", Value = 10)]
        CTIACTION_DEFLECT = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_SETUPTRANSFER", Value = 11)]
        CTIACTION_SETUPTRANSFER = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_SWAP", Value = 12)]
        CTIACTION_SWAP = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_UNHOLD", Value = 13)]
        CTIACTION_UNHOLD = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_PICKUP", Value = 14)]
        CTIACTION_PICKUP = 14,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_MUTE", Value = 15)]
        CTIACTION_MUTE = 15,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_UNMUTE", Value = 16)]
        CTIACTION_UNMUTE = 16,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_SILENTMONITOR", Value = 17)]
        CTIACTION_SILENTMONITOR = 17,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIACTION_SETDEVICESTATE", Value = 18)]
        CTIACTION_SETDEVICESTATE = 18
    }
        
    /// <summary>
    /// Zero is the NULL member, so a field of this type that was never assigned reads as
    /// CTIPROVIDERSTATUS_NULL.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"eCTIProviderStatus")]
    public enum eCTIProviderStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIPROVIDERSTATUS_NULL", Value = 0)]
        CTIPROVIDERSTATUS_NULL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIPROVIDERSTATUS_LOCKED", Value = 1)]
        CTIPROVIDERSTATUS_LOCKED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CTIPROVIDERSTATUS_OPEN", Value = 2)]
        CTIPROVIDERSTATUS_OPEN = 2
    }
        
    /// <summary>
    /// As in the other zero-based enums here, 0 is the NULL member, so a default-initialized value
    /// needs no mapping.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"eCTIPickupType")]
    public enum eCTIPickupType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"PICKUPTYPE_NULL", Value = 0)]
        PICKUPTYPE_NULL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PICKUPTYPE_GROUP", Value = 1)]
        PICKUPTYPE_GROUP = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PICKUPTYPE_TAKEOVER", Value = 2)]
        PICKUPTYPE_TAKEOVER = 2
    }
        
    /// <summary>
    /// Numbering starts at 1, so default(eCampaignHistoryAction) is 0, and 0 matches none of the
    /// named members. A switch that lists only the named members will not match a value that was
    /// never assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"eCampaignHistoryAction")]
    public enum eCampaignHistoryAction
    {
            
        /// <summary>
        /// UNKNOWN is 1, the lowest named value. The zero-based enums in this file use a zero
        /// member for their empty state instead.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_UNKNOWN", Value = 1)]
        CAMPAIGNHISTORYACTION_UNKNOWN = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_CALL", Value = 2)]
        CAMPAIGNHISTORYACTION_CALL = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_REACH", Value = 3)]
        CAMPAIGNHISTORYACTION_REACH = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_RESCHEDULE", Value = 4)]
        CAMPAIGNHISTORYACTION_RESCHEDULE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_CANCEL", Value = 5)]
        CAMPAIGNHISTORYACTION_CANCEL = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_REQUEUE", Value = 6)]
        CAMPAIGNHISTORYACTION_REQUEUE = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_NOACTION", Value = 7)]
        CAMPAIGNHISTORYACTION_NOACTION = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_BLACKLIST", Value = 8)]
        CAMPAIGNHISTORYACTION_BLACKLIST = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_INVALID", Value = 9)]
        CAMPAIGNHISTORYACTION_INVALID = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_BUSY", Value = 10)]
        CAMPAIGNHISTORYACTION_BUSY = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_NOANSWER", Value = 11)]
        CAMPAIGNHISTORYACTION_NOANSWER = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_FAX", Value = 12)]
        CAMPAIGNHISTORYACTION_FAX = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_VOICEMAIL", Value = 13)]
        CAMPAIGNHISTORYACTION_VOICEMAIL = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_LEGAL", Value = 14)]
        CAMPAIGNHISTORYACTION_LEGAL = 14,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_ERROR", Value = 15)]
        CAMPAIGNHISTORYACTION_ERROR = 15,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_DISCONNECT", Value = 16)]
        CAMPAIGNHISTORYACTION_DISCONNECT = 16,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_LOST", Value = 17)]
        CAMPAIGNHISTORYACTION_LOST = 17,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_DROPPED", Value = 18)]
        CAMPAIGNHISTORYACTION_DROPPED = 18,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_DELETED", Value = 19)]
        CAMPAIGNHISTORYACTION_DELETED = 19,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CAMPAIGNHISTORYACTION_DEFERRED", Value = 20)]
        CAMPAIGNHISTORYACTION_DEFERRED = 20
    }
        
    /// <summary>
    /// Values run from 0 to 5. UNKNOWN takes 0, so a status that was never set reads as unknown,
    /// not as logged off.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"eAgentStatus")]
    public enum eAgentStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"AGENTSTATUS_UNKNOWN", Value = 0)]
        AGENTSTATUS_UNKNOWN = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"AGENTSTATUS_LOGGEDOFF", Value = 1)]
        AGENTSTATUS_LOGGEDOFF = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"AGENTSTATUS_FREE", Value = 2)]
        AGENTSTATUS_FREE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"AGENTSTATUS_BUSY", Value = 3)]
        AGENTSTATUS_BUSY = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"AGENTSTATUS_PAUSE", Value = 4)]
        AGENTSTATUS_PAUSE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"AGENTSTATUS_INACTIVE", Value = 5)]
        AGENTSTATUS_INACTIVE = 5
    }
        
    /// <summary>
    /// Carries no ProtoContract or ProtoEnum attributes, so this code does not bind its names to
    /// the proto schema. Its members are plain consecutive numbers from 0 to 11.
    /// </summary>
    public enum EAlbezaProtocol
    {
      /// <summary>
      /// PROTOCOL_UNKNOWN is what an uninitialized EAlbezaProtocol holds.
      /// </summary>
      PROTOCOL_UNKNOWN = 0,
      PROTOCOL_COMMON = 1,
      PROTOCOL_AUTO_UPDATE = 2,
      PROTOCOL_CLIENT = 3,
      PROTOCOL_CTI = 4,
      PROTOCOL_DIALER = 5,
      PROTOCOL_GENERAL = 6,
      PROTOCOL_MONITORING = 7,
      PROTOCOL_ROUTING = 8,
      PROTOCOL_MESSAGING = 9,
      PROTOCOL_WDS_PROVIDER = 10,
      PROTOCOL_WDS_CLIENT = 11,
    }
  
    #endregion
    
    //Message Classes
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CTIActionResponse")]
    public class CTIActionResponse : global::ProtoBuf.IExtensible
    {
        private byte[] _request_id;
        private byte[] _extension;
        /// <summary>
        /// Nullable, so the class can tell "never set" apart from an explicit CTIACTION_NULL. The
        /// byte[] fields use null for the same purpose.
        /// </summary>
        private eCTIAction? _action;
        /// <summary>
        /// Not nullable, because response_code is required and always has a value, 0 by default.
        /// </summary>
        private int _response_code;
        private byte[] _response_text;
        /// <summary>
        /// Created only when needed through Extensible.GetExtensionObject. It holds fields read
        /// from the wire whose tags this class does not declare, so they can be written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        /// <summary>
        /// The serializer builds an empty instance with this constructor and then assigns each
        /// decoded field through the property setters.
        /// </summary>
        public CTIActionResponse() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire, so changing 1 here breaks
        /// messages exchanged with peers. Required means the serializer always writes this field.
        /// The bytes are stored as given, with no decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        
        /// <summary>
        /// Optional field with tag 2. It is present exactly when the array is non-null, as
        /// extensionSpecified reports.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] extension
        {
            get { return _extension; }
            set { _extension = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool extensionSpecified
        {
            // Presence comes from the field itself, not from a separate flag. Assigning null to
            // extension and setting extensionSpecified to false have the same effect.
            get { return _extension != null; }
            set {
                // Acts only when the requested state differs from the current one: true while the
                // field is null, or false while it is set. False stores null. True reads the
                // extension getter, which returns that same null, so the field stays absent until
                // an array is assigned.
                if (value == (_extension == null))
                {
                    _extension = value ? @extension : (byte[])null;
                }
            }
        }
        /// <summary>
        /// The serializer calls this to decide whether to write tag 2. When _extension is null,
        /// nothing is written for the field.
        /// </summary>
        private bool ShouldSerializeextension() { return extensionSpecified; }
        /// <summary>
        /// Resets through extensionSpecified = false, which sets the array to null.
        /// </summary>
        private void Resetextension() { extensionSpecified = false; }
        
        /// <summary>
        /// TwosComplement writes the enum number as a plain varint, and the eCTIAction values 0 to
        /// 18 each fit in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eCTIAction action
        {
            // An absent action reads as CTIACTION_NULL (0). To tell "absent" from an explicit
            // CTIACTION_NULL, check actionSpecified.
            get { return _action ?? eCTIAction.CTIACTION_NULL; }
            set { _action = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool actionSpecified
        {
            get { return _action != null; }
            set {
                // Worked case: with _action null, setting actionSpecified to true reads action,
                // which returns CTIACTION_NULL, and stores it. The field is now present with value
                // 0. Setting it back to false stores null.
                if (value == (_action == null))
                {
                    _action = value ? action : (eCTIAction?)null;
                }
            }
        }
        /// <summary>
        /// The test is on null, not on the value, so an explicitly assigned CTIACTION_NULL is still
        /// written as 0.
        /// </summary>
        private bool ShouldSerializeaction() { return actionSpecified; }
        private void Resetaction() { actionSpecified = false; }
        
        /// <summary>
        /// Required, so the value is written even when it is 0. Encoded as a TwosComplement varint:
        /// 0 takes one byte after the tag, 200 takes two, and -1 takes ten because an int32 is
        /// sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int response_code
        {
            get { return _response_code; }
            set { _response_code = value; }
        }
        
        /// <summary>
        /// Optional bytes with tag 5. Null means absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"response_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] response_text
        {
            get { return _response_text; }
            set { _response_text = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool response_textSpecified
        {
            get { return _response_text != null; }
            set {
                if (value == (_response_text == null))
                {
                    // Same pattern as extensionSpecified: setting true while _response_text is
                    // null leaves it null, because the getter returns that null.
                    _response_text = value ? response_text : (byte[])null;
                }
            }
        }
        private bool ShouldSerializeresponse_text() { return response_textSpecified; }
        private void Resetresponse_text() { response_textSpecified = false; }
        #endregion
        #region Implementation of IExtensible
        /// <summary>
        /// An explicit interface implementation, so it can be called only through an IExtensible
        /// reference. With createIfMissing false and no stored unknown fields, it returns without
        /// allocating.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RegisterForWdsParam")]
    public class RegisterForWdsParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created with the object, so names is never null. The reader adds decoded
        /// entries to this same list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _names = new global::System.Collections.Generic.List<byte[]>();
        private byte[] _instance_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public RegisterForWdsParam() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// Required tag 1, written on every message. The bytes pass through without conversion.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }
        
        /// <summary>
        /// A repeated field with no setter: callers fill it through names.Add. Each element is
        /// written as its own tag-2 entry in list order. Duplicates stay separate entries, and an
        /// empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> names
        {
            get { return _names; }
        }
        #endregion
  
        #region Implementation of IExtensible
        /// <summary>
        /// Keeps unknown tags in the same way as CTIActionResponse.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
            
    /// <summary>
    /// Uses the same tags and types as RegisterForWdsParam (required bytes at 1, repeated bytes at
    /// 2). The encoded bytes do not name the message type, so the bytes of one decode cleanly as
    /// the other, and only the contract type the receiver picks tells them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnregisterForWdsParam")]
    public class UnregisterForWdsParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same never-null list as in RegisterForWdsParam, filled through names.Add.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _names = new global::System.Collections.Generic.List<byte[]>();
        private byte[] _instance_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public UnregisterForWdsParam() {}
        #endregion
        
        #region Properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }
        
        /// <summary>
        /// Repeated tag 2. Each entry is written in list order, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> names
        {
            get { return _names; }
        }
        #endregion
  
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    /// <summary>
    /// names moves to tag 3 and clear_all takes tag 2. The layout therefore differs from the
    /// register and unregister messages, and its bytes do not line up with theirs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClearWdsParam")]
    public class ClearWdsParam : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<byte[]> _names = new global::System.Collections.Generic.List<byte[]>();
        private byte[] _instance_id;
        /// <summary>
        /// A plain bool. Because the field is required, the false it starts with is still sent.
        /// </summary>
        private bool _clear_all;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public ClearWdsParam() {}
        #endregion
        
        #region Properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }
        
        /// <summary>
        /// Required bool, written even when false, as a one-byte varint 0 after the tag. True is
        /// the single byte 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"clear_all", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool clear_all
        {
            get { return _clear_all; }
            set { _clear_all = value; }
        }
        
        /// <summary>
        /// Repeated tag 3. An empty list writes nothing, and entries keep their list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> names
        {
            get { return _names; }
        }
        #endregion
  
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WdsParamValueUpdate")]
    public class WdsParamValueUpdate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Each WdsParam element is written as a length-delimited sub-message under tag
        /// 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WdsParam> _wdsparams = new global::System.Collections.Generic.List<WdsParam>();
        private byte[] _instance_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public WdsParamValueUpdate() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// Required tag 1, sent on every update.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }
        
        /// <summary>
        /// Fill through wdsparams.Add. Decoding appends each sub-message as a new element in wire
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"wdsparams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WdsParam> wdsparams
        {
            get { return _wdsparams; }
        }
        #endregion
  
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomerRemarkData")]
    public class CustomerRemarkData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so it keeps a non-nullable int: 0 is a real value here, not "absent".
        /// </summary>
        private int _remark_id;
        private byte[] _date_time;
        /// <summary>
        /// Nullable to track presence, unlike remark_id. The user_id property hides this by
        /// returning 0 when the field is null.
        /// </summary>
        private int? _user_id;
        private byte[] _user_name;
        private byte[] _remark;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public CustomerRemarkData() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// TwosComplement varint: 1 takes one byte, 300 takes two, and any negative id takes ten
        /// because int32 is sign-extended.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"remark_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remark_id
        {
            get { return _remark_id; }
            set { _remark_id = value; }
        }
        
        /// <summary>
        /// Optional bytes with tag 2. The byte layout of the timestamp is not set by this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"date_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] date_time
        {
            get { return _date_time; }
            set { _date_time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool date_timeSpecified
        {
            get { return _date_time != null; }
            set {
                if (value == (_date_time == null))
                {
                    _date_time = value ? date_time : (byte[])null;
                }
            }
        }
        private bool ShouldSerializedate_time() { return date_timeSpecified; }
        private void Resetdate_time() { date_timeSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_id
        {
            // An absent id reads as 0, the same as an explicit 0. Check user_idSpecified to tell
            // them apart.
            get { return _user_id ?? default(int); }
            set { _user_id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool user_idSpecified
        {
            get { return _user_id != null; }
            set {
                // With _user_id null, setting user_idSpecified to true stores user_id, which
                // returns 0, so the field becomes present with value 0. False stores null.
                if (value == (_user_id == null))
                {
                    _user_id = value ? user_id : (int?)null;
                }
            }
        }
        /// <summary>
        /// Written only when _user_id is non-null, so an explicit 0 is still sent.
        /// </summary>
        private bool ShouldSerializeuser_id() { return user_idSpecified; }
        private void Resetuser_id() { user_idSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool user_nameSpecified
        {
            get { return _user_name != null; }
            set {
                if (value == (_user_name == null))
                {
                    _user_name = value ? user_name : (byte[])null;
                }
            }
        }
        private bool ShouldSerializeuser_name() { return user_nameSpecified; }
        private void Resetuser_name() { user_nameSpecified = false; }
        
        /// <summary>
        /// Optional tag 5. The remark text stays raw bytes, with no encoding applied here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool remarkSpecified
        {
            get { return _remark != null; }
            set {
                if (value == (_remark == null))
                {
                    _remark = value ? remark : (byte[])null;
                }
            }
        }
        private bool ShouldSerializeremark() { return remarkSpecified; }
        private void Resetremark() { remarkSpecified = false; }
        #endregion
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomerRemarks")]
    public class CustomerRemarks : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Each CustomerRemarkData is written as a length-delimited sub-message under
        /// tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CustomerRemarkData> _remarks = new global::System.Collections.Generic.List<CustomerRemarkData>();
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public CustomerRemarks() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// The only field of the message. List order is preserved through a round trip, and an
        /// empty list makes the encoded message empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"remarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CustomerRemarkData> remarks
        {
            get { return _remarks; }
        }
        #endregion
  
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    /// <summary>
    /// Tags 1 to 5 have the same types and formats as in CustomerRemarkData, so the bytes of one
    /// decode into the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContactRemarkData")]
    public class ContactRemarkData : global::ProtoBuf.IExtensible
    {
        private int _remark_id;
        private byte[] _date_time;
        /// <summary>
        /// Nullable for presence tracking, the same as in CustomerRemarkData.
        /// </summary>
        private int? _user_id;
        private byte[] _user_name;
        private byte[] _remark;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public ContactRemarkData() {}
        #endregion
        
        #region Properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"remark_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remark_id
        {
            get { return _remark_id; }
            set { _remark_id = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"date_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] date_time
        {
            get { return _date_time; }
            set { _date_time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool date_timeSpecified
        {
            get { return _date_time != null; }
            set {
                if (value == (_date_time == null))
                {
                    _date_time = value ? date_time : (byte[])null;
                }
            }
        }
        private bool ShouldSerializedate_time() { return date_timeSpecified; }
        private void Resetdate_time() { date_timeSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_id
        {
            // An absent id reads as 0. Use user_idSpecified to tell that apart from a stored 0.
            get { return _user_id ?? default(int); }
            set { _user_id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool user_idSpecified
        {
            get { return _user_id != null; }
            set {
                // Worked case: with the field null, setting true stores 0 and makes it present.
                // Setting false clears it.
                if (value == (_user_id == null))
                {
                    _user_id = value ? user_id : (int?)null;
                }
            }
        }
        private bool ShouldSerializeuser_id() { return user_idSpecified; }
        private void Resetuser_id() { user_idSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool user_nameSpecified
        {
            get { return _user_name != null; }
            set {
                if (value == (_user_name == null))
                {
                    _user_name = value ? user_name : (byte[])null;
                }
            }
        }
        private bool ShouldSerializeuser_name() { return user_nameSpecified; }
        private void Resetuser_name() { user_nameSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool remarkSpecified
        {
            get { return _remark != null; }
            set {
                if (value == (_remark == null))
                {
                    _remark = value ? remark : (byte[])null;
                }
            }
        }
        private bool ShouldSerializeremark() { return remarkSpecified; }
        private void Resetremark() { remarkSpecified = false; }
        #endregion
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContactRemarks")]
    public class ContactRemarks : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Each ContactRemarkData is written as a sub-message under tag 1, matching the
        /// layout of CustomerRemarks.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ContactRemarkData> _remarks = new global::System.Collections.Generic.List<ContactRemarkData>();
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public ContactRemarks() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// Append through remarks.Add. Decoding adds elements to this list in wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"remarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ContactRemarkData> remarks
        {
            get { return _remarks; }
        }
        #endregion
  
        #region Implementation of IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
        

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomerData")]
    public class CustomerData : global::ProtoBuf.IExtensible
    {
        private byte[] _customer_id;
        private byte[] _customer_info;
        /// <summary>
        /// A nested message held by reference. Null means absent, and no Specified pair is
        /// generated for it.
        /// </summary>
        private CustomerRemarks _customer_remarks;
        private global::ProtoBuf.IExtension extensionObject;
        
        #region Constructor
        public CustomerData() {}
        #endregion
        
        #region Properties
        /// <summary>
        /// Required tag 1, written on every CustomerData message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"customer_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] customer_id
        {
            get { return _customer_id; }
            set { _customer_id = value; }
        }
        
        /// <summary>
        /// Optional tag 2. Present exactly when the array is non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"customer_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] customer_info
        {
            get { return _customer_info; }
            set { _customer_info = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool customer_infoSpecified
        {
            get { return _customer_info != null; }
            set {
                if (value == (_customer_info == null))
                {
                    // Setting customer_infoSpecified to true while the array is null leaves it
                    // null, because the getter returns that null.
                    _customer_info = value ? customer_info : (byte[])null;
                }
            }
        }
        private bool ShouldSerializecustomer_info() { return customer_infoSpecified; }
        private void Resetcustomer_info() { customer_infoSpecified = false; }
        
        /// <summary>
        /// DefaultValue(null) marks null as the default, so a null customer_remarks is not written.
        /// When set, it is written as a length-delimited sub-message under tag 3 that holds its own
        /// tag-1 remark entries.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"customer_remarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CustomerRemarks customer_remarks
        {
            get { return _customer_remarks; }
            set { _customer_remarks = value; }
        }
        #endregion
  
        #region Implementation of IExtensible
        /// <summary>
        /// Stores tags this class does not declare, the same as the other messages here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}
