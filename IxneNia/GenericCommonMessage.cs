/*
 * Defines a top-level protobuf-net envelope: two required header fields, a MessageType value and a
 * build number, followed by seven optional payload fields with tags 4 to 10, each null until set.
 * The MessageType members line up by name with the payload properties, from CONNECTIONREQUEST to
 * CTIACTIONRESPONSE, and UNKNOWN (0) is the value an unset field holds. Tags jump from 2 to 4, so
 * a field numbered 3 on the wire lands in the extension object instead of a property.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"GenericCommonMessage")]
    public class GenericCommonMessage : IExtensible
    {
        /// <summary>
        /// With no initializer this starts at UNKNOWN, the zero member.
        /// </summary>
        private MessageType _message_type;

        /// <summary>
        /// IsRequired makes the serializer write this field even when it holds the default;
        /// TwosComplement selects plain varint encoding.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"message_type", DataFormat = DataFormat.TwosComplement)]
        public MessageType message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        /// <summary>
        /// Starts at 0 and, like message_type, is always written because it is required.
        /// </summary>
        private int _build;

        [ProtoMember(2, IsRequired = true, Name = @"build", DataFormat = DataFormat.TwosComplement)]
        public int build
        {
            get { return _build; }
            set { _build = value; }
        }

        private ConnectionResponse _connection_response = null;

        /// <summary>
        /// Optional with a null default: a null payload is left off the wire, and an absent one
        /// reads back as null.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"connection_response", DataFormat = DataFormat.Default)]
        public ConnectionResponse connection_response
        {
            get { return _connection_response; }
            set { _connection_response = value; }
        }

        private ConnectionInfo _connection_info = null;

        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"connection_info", DataFormat = DataFormat.Default)]
        public ConnectionInfo connection_info
        {
            get { return _connection_info; }
            set { _connection_info = value; }
        }

        private CustomMessage _custom_message = null;

        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"custom_message", DataFormat = DataFormat.Default)]
        public CustomMessage custom_message
        {
            get { return _custom_message; }
            set { _custom_message = value; }
        }

        private CustomMessageResponse _custom_message_response = null;

        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"custom_message_response", DataFormat = DataFormat.Default)]
        public CustomMessageResponse custom_message_response
        {
            get { return _custom_message_response; }
            set { _custom_message_response = value; }
        }

        private CTIAction _cti_action = null;

        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"cti_action", DataFormat = DataFormat.Default)]
        public CTIAction cti_action
        {
            get { return _cti_action; }
            set { _cti_action = value; }
        }

        private CTIActionResponse _cti_action_response = null;

        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"cti_action_response", DataFormat = DataFormat.Default)]
        public CTIActionResponse cti_action_response
        {
            get { return _cti_action_response; }
            set { _cti_action_response = value; }
        }

        private ConnectionRequest _connection_request = null;

        /// <summary>
        /// This field has the highest tag, 10, while CONNECTIONREQUEST is enum value 1; tags and
        /// enum values are independent.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name = @"connection_request", DataFormat = DataFormat.Default)]
        public ConnectionRequest connection_request
        {
            get { return _connection_request; }
            set { _connection_request = value; }
        }

        /// <summary>
        /// Holds fields with tags this contract does not map, so they survive a read-then-write
        /// round trip.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Each member's ProtoEnum Value fixes its number on the wire, so renaming a member does
        /// not change encoded messages.
        /// </summary>
        [ProtoContract(Name = @"MessageType")]
        public enum MessageType
        {
            [ProtoEnum(Name = @"UNKNOWN", Value = 0)] UNKNOWN = 0,
            [ProtoEnum(Name = @"CONNECTIONREQUEST", Value = 1)] CONNECTIONREQUEST = 1,
            [ProtoEnum(Name = @"CONNECTIONRESPONSE", Value = 2)] CONNECTIONRESPONSE = 2,
            [ProtoEnum(Name = @"CONNECTIONINFO", Value = 3)] CONNECTIONINFO = 3,
            [ProtoEnum(Name = @"CUSTOMMESSAGE", Value = 4)] CUSTOMMESSAGE = 4,
            [ProtoEnum(Name = @"CUSTOMMESSAGERESPONSE", Value = 5)] CUSTOMMESSAGERESPONSE = 5,
            [ProtoEnum(Name = @"CTIACTION", Value = 6)] CTIACTION = 6,
            [ProtoEnum(Name = @"CTIACTIONRESPONSE", Value = 7)] CTIACTIONRESPONSE = 7,
        }
    }
}
