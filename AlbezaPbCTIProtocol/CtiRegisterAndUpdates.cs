/*
 * Protobuf-net contracts for the messages that register an extension with the CTI service and
 * report on its calls and on its device. Each class maps its properties to numbered wire fields.
 * Each class also keeps an extension object that holds any field it does not declare, so those
 * fields are written out again when the message is reserialized. Extensions, identifiers and
 * reasons travel as raw bytes, and no text encoding is applied here. These classes travel as
 * payloads inside the GenericCTIMessage envelope.
 */
using System;
using System.ComponentModel;
using ProtoBuf;


namespace AlbezaPbCTIProtocol {
	/// <summary>
	/// Sent by the CTI service to ask the client to take over the extension.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"Register")]
	public class Register : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		/// <summary>
		/// Field number 1 is this value's identity on the wire. The property and its Name can be
		/// renamed, but the number must match the peer's definition.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}
		/// <summary>
		/// Stays null until the serializer asks for it with createIfMissing true, which it does
		/// when it meets a field number this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reached only through IExtensible and is not a public
		/// member of Register.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Has the same single required field as Register under its own contract name; the envelope
	/// carries it in a field of its own.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"Unregister")]
	public class Unregister : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[global::System.Serializable, ProtoContract(Name=@"RegisterFailed")]
	public class RegisterFailed : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}

		private byte[] _reason;
		/// <summary>
		/// Tag 2 follows the extension's tag 1, and both are marked required, so both belong in
		/// every RegisterFailed message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"reason", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] reason {
			get { return _reason; }
			set { _reason = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// State of one call on the extension. extension, call_handle and state are required; the
	/// other fields are left off the wire while null or at their NULL value.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"CTICallUpdate")]
	public class CTICallUpdate : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}

		private byte[] _call_handle;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"call_handle", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] call_handle {
			get { return _call_handle; }
			set { _call_handle = value; }
		}

		private eCTICallState _state;
		/// <summary>
		/// TwosComplement writes the enum's number as a plain varint. Because the field is
		/// required, it is written even when it holds the enum's zero value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public eCTICallState state {
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		/// The initializer and the DefaultValue attribute must name the same value. The serializer
		/// leaves out a value equal to DefaultValue, and a reader that gets no field keeps the
		/// initializer, so a mismatch would turn one value into the other in transit.
		/// </summary>
		private eCTICallEvent _event = eCTICallEvent.CTICALLEVENT_NULL;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"event", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(eCTICallEvent.CTICALLEVENT_NULL)]
		public eCTICallEvent @event {
			get { return _event; }
			set { _event = value; }
		}

		private eCTICallReason _reason = eCTICallReason.CTICALLREASON_NULL;
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"reason", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(eCTICallReason.CTICALLREASON_NULL)]
		public eCTICallReason reason {
			get { return _reason; }
			set { _reason = value; }
		}

		private eCTICallOrigin _origin = eCTICallOrigin.CTICALLORIGIN_NULL;
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"origin", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(eCTICallOrigin.CTICALLORIGIN_NULL)]
		public eCTICallOrigin origin {
			get { return _origin; }
			set { _origin = value; }
		}

		/// <summary>
		/// Null as both initializer and DefaultValue means an absent identifier is simply not
		/// written, and a reader that receives none sees null.
		/// </summary>
		private byte[] _caller_id = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"caller_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] caller_id {
			get { return _caller_id; }
			set { _caller_id = value; }
		}

		private byte[] _called_id = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"called_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] called_id {
			get { return _called_id; }
			set { _called_id = value; }
		}

		private byte[] _connected_id = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"connected_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] connected_id {
			get { return _connected_id; }
			set { _connected_id = value; }
		}

		private byte[] _redirecting_id = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"redirecting_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] redirecting_id {
			get { return _redirecting_id; }
			set { _redirecting_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// State of the device behind the extension; every field is required.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"CTIDeviceUpdate")]
	public class CTIDeviceUpdate : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}

		private eCTIDeviceState _state;
		/// <summary>
		/// Required like the other device fields, so the state is written even when it is the
		/// enum's zero value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public eCTIDeviceState state {
			get { return _state; }
			set { _state = value; }
		}

		private eCTIDeviceEvent _event;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"event", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public eCTIDeviceEvent @event {
			get { return _event; }
			set { _event = value; }
		}

		private bool _forwarded;
		/// <summary>
		/// Required, so false is written just as true is, instead of being left off as a default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name=@"forwarded", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool forwarded {
			get { return _forwarded; }
			set { _forwarded = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
