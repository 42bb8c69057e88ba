/*
 * Wraps each CTI protocol payload in one envelope message that has a required type and a build
 * number. Nothing in the class ties message_type to the payload property that is set. A sender
 * must keep the two in step, and a reader must check the payload it expects for null before using
 * it. Unknown fields, including payload fields that a newer peer adds, are kept in the extension
 * object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;


namespace AlbezaPbCTIProtocol {
	/// <summary>
	/// Envelope of every CTI protocol message; message_type says which one of the optional payload
	/// fields is set. Payload fields are null by default and only non-null ones reach the wire.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"GenericCTIMessage")]
	public class GenericCTIMessage : global::ProtoBuf.IExtensible {
		private MessageType _message_type;
		/// <summary>
		/// Required, so it is always written, even as 0, which names no MessageType member.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"message_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public MessageType message_type {
			get { return _message_type; }
			set { _message_type = value; }
		}

		private int _build;
		/// <summary>
		/// Required and written even when zero; as a TwosComplement varint, a negative build would
		/// take ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"build", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int build {
			get { return _build; }
			set { _build = value; }
		}

		private Register _register = null;
		/// <summary>
		/// The payload field numbers are offset from MessageType: REGISTER is 1, but its payload is
		/// field 3. Every payload's tag is its MessageType value plus 2, from register (1, field 3)
		/// through cti_call_update (6, field 8) to change_provider (9, field 11).
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"register", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Register register {
			get { return _register; }
			set { _register = value; }
		}

		private Unregister _unregister = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"unregister", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Unregister unregister {
			get { return _unregister; }
			set { _unregister = value; }
		}

		private RegisterFailed _register_failed = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"register_failed", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public RegisterFailed register_failed {
			get { return _register_failed; }
			set { _register_failed = value; }
		}

		private RegisterOk _register_ok = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"register_ok", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public RegisterOk register_ok {
			get { return _register_ok; }
			set { _register_ok = value; }
		}

		private Mark _mark = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"mark", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Mark mark {
			get { return _mark; }
			set { _mark = value; }
		}

		private CTICallUpdate _cti_call_update = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"cti_call_update", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CTICallUpdate cti_call_update {
			get { return _cti_call_update; }
			set { _cti_call_update = value; }
		}

		private CTIDeviceUpdate _cti_device_update = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"cti_device_update", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CTIDeviceUpdate cti_device_update {
			get { return _cti_device_update; }
			set { _cti_device_update = value; }
		}

		private CTIError _cti_error = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"cti_error", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CTIError cti_error {
			get { return _cti_error; }
			set { _cti_error = value; }
		}

		private ChangeProvider _change_provider = null;
		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"change_provider", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ChangeProvider change_provider {
			get { return _change_provider; }
			set { _change_provider = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Nested in the envelope, so other code names it GenericCTIMessage.MessageType. It has no
		/// zero member, so a new envelope's message_type matches none of the names until it is set.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"MessageType")]
		public enum MessageType
		{

			/// <summary>
			/// The Name and Value in each ProtoEnum repeat the member's name and number, and a
			/// change to one must be made to both.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"REGISTER", Value = 1)]
			REGISTER = 1,
			[global::ProtoBuf.ProtoEnum(Name = @"UNREGISTER", Value = 2)]
			UNREGISTER = 2,
			[global::ProtoBuf.ProtoEnum(Name = @"REGISTER_FAILED", Value = 3)]
			REGISTER_FAILED = 3,
			[global::ProtoBuf.ProtoEnum(Name = @"REGISTER_OK", Value = 4)]
			REGISTER_OK = 4,
			[global::ProtoBuf.ProtoEnum(Name = @"MARK", Value = 5)]
			MARK = 5,
			[global::ProtoBuf.ProtoEnum(Name = @"CTI_CALL_UPDATE", Value = 6)]
			CTI_CALL_UPDATE = 6,
			[global::ProtoBuf.ProtoEnum(Name = @"CTI_DEVICE_UPDATE", Value = 7)]
			CTI_DEVICE_UPDATE = 7,
			[global::ProtoBuf.ProtoEnum(Name = @"CTI_ERROR", Value = 8)]
			CTI_ERROR = 8,
			/// <summary>
			/// The last member, numbered 9, whose payload sits in field 11.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"CHANGE_PROVIDER", Value = 9)]
			CHANGE_PROVIDER = 9
		}
	}
}
