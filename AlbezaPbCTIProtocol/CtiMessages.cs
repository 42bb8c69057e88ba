/*
 * Declares the protobuf-net wire contracts for a CTI protocol: seven message classes, each
 * carrying byte-array fields or a list of device records, plus the enums for call and device
 * events, states, origins, reasons and a build number. A field's tag number in ProtoMember or
 * ProtoEnum, not its name or position, identifies it on the wire, so changing a number breaks
 * compatibility with peers built against the old contract. Required fields are plain arrays. Each
 * optional field pairs a null-defaulting array with a Specified flag and ShouldSerialize/Reset
 * methods, all of which read or clear that same backing field. Every message class also keeps an
 * extension object for the fields it does not declare.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using IxneNia;
using ProtoBuf;


// Message definitions:
namespace AlbezaPbCTIProtocol {
	/// <summary>
	/// Carries one required field, tag 1, and one optional field, tag 2; a sender that leaves
	/// provider_id null sends only the extension.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"RegisterOk")]
	public class RegisterOk : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		/// <summary>
		/// IsRequired=true makes protobuf-net write tag 1 even when the value is the type default,
		/// unlike the optional members below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}
		
		/// <summary>
		/// Null is the absent state for this optional field; there is no separate presence flag.
		/// </summary>
		private byte[] _provider_id = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"provider_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] provider_id {
			// Both branches of the conditional yield the field, so the getter simply returns the
			// stored array, null included.
			get { return (_provider_id == null) ? null : _provider_id; }
			set { _provider_id = value; }
		}
		/// <summary>
		/// Browsable(false) hides the flag from property grids, and XmlIgnore stops XmlSerializer
		/// writing it as an element of its own; it is only a view of whether _provider_id is null.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool provider_idSpecified {
			get { return (_provider_id == null) ? false : true; }
			// Assigning true to a null field copies the property onto itself, so the field stays
			// null and the flag reads false again. Presence comes only from assigning an array;
			// assigning false discards any stored array.
			set { if(value && _provider_id == null) _provider_id = provider_id; if(!value) _provider_id = null; }
		}
		/// <summary>
		/// The ShouldSerialize naming pattern lets the serializer skip tag 2 when it returns false,
		/// so a null provider_id is left out of the output.
		/// </summary>
		private bool ShouldSerializeprovider_id() { return provider_idSpecified; }
		/// <summary>
		/// Reset clears through the Specified setter, which sets the backing array to null.
		/// </summary>
		private void Resetprovider_id() { provider_idSpecified = false; }
		/// <summary>
		/// Holds tags received on the wire that this class does not declare, so they can be written
		/// back out when the object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this on read and write; Extensible.GetExtensionObject creates the
		/// store lazily only when createIfMissing is true, so a message with no unknown fields
		/// keeps it null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[global::System.Serializable, ProtoContract(Name=@"Mark")]
	public class Mark : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Mark has a single required payload, tag 1, and no optional fields.
		/// </summary>
		private byte[] _message;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"message", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] message {
			get { return _message; }
			set { _message = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Only error_code, tag 1, is required; extension, provider_id and message are optional tags 2
	/// to 4, each absent while its array is null.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"CTIError")]
	public class CTIError : global::ProtoBuf.IExtensible {
		private byte[] _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"error_code", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] error_code {
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		private byte[] _extension = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return (_extension == null) ? null : _extension; }
			set { _extension = value; }
		}
		/// <summary>
		/// Attribute order differs from the sibling flags but has no effect; the flag behaves like
		/// every other Specified property here.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool extensionSpecified {
			get { return (_extension == null) ? false : true; }
			// Same pattern as the other flags: setting true cannot create an array, and setting
			// false nulls _extension so tag 2 is dropped on the next write.
			set { if(value && _extension == null) _extension = extension; if(!value) _extension = null; }
		}
		private bool ShouldSerializeextension() { return extensionSpecified; }
		private void Resetextension() { extensionSpecified = false; }
		
		private byte[] _provider_id = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"provider_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] provider_id {
			get { return (_provider_id == null) ? null : _provider_id; }
			set { _provider_id = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool provider_idSpecified {
			get { return (_provider_id == null) ? false : true; }
			set { if(value && _provider_id == null) _provider_id = provider_id; if(!value) _provider_id = null; }
		}
		private bool ShouldSerializeprovider_id() { return provider_idSpecified; }
		private void Resetprovider_id() { provider_idSpecified = false; }
		
		/// <summary>
		/// Tag 4 is unrelated to Mark.message's tag 1; each contract numbers its own fields.
		/// </summary>
		private byte[] _message = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] message {
			get { return (_message == null) ? null : _message; }
			set { _message = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool messageSpecified {
			get { return (_message == null) ? false : true; }
			// Assigning false here removes the text from a CTIError before it is sent, with no
			// effect on the required error_code.
			set { if(value && _message == null) _message = message; if(!value) _message = null; }
		}
		private bool ShouldSerializemessage() { return messageSpecified; }
		private void Resetmessage() { messageSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Pairs a required extension, tag 1, with an optional provider, tag 2; leaving provider null
	/// sends the message with tag 1 alone.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"ChangeProvider")]
	public class ChangeProvider : global::ProtoBuf.IExtensible {
		private byte[] _extension;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"extension", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return _extension; }
			set { _extension = value; }
		}
		
		private byte[] _provider = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"provider", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] provider {
			get { return (_provider == null) ? null : _provider; }
			set { _provider = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool providerSpecified {
			get { return (_provider == null) ? false : true; }
			// As elsewhere, this flag only reports whether _provider is null or clears it.
			set { if(value && _provider == null) _provider = provider; if(!value) _provider = null; }
		}
		private bool ShouldSerializeprovider() { return providerSpecified; }
		private void Resetprovider() { providerSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// A single-member enum whose value 301 is fixed on the wire by ProtoEnum.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"BuildNumber")]
	public enum BuildNumber
	{

		[global::ProtoBuf.ProtoEnum(Name = @"BUILD_NUMBER", Value = 301)]
		BUILD_NUMBER = 301
	}
	/// <summary>
	/// Call events are numbered apart from eCTICallState: DIALTONE is 1 here but 2 in the state
	/// enum, CONNECTED is 6 here but 7 there, so an integer cast between the two picks the wrong
	/// member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eCTICallEvent")]
	public enum eCTICallEvent
	{

		/// <summary>
		/// Zero is the default for an enum field, so a call event never set reads as
		/// CTICALLEVENT_NULL.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_NULL", Value = 0)]
		CTICALLEVENT_NULL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_DIALTONE", Value = 1)]
		CTICALLEVENT_DIALTONE = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_DIALING", Value = 2)]
		CTICALLEVENT_DIALING = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_RINGBACK", Value = 3)]
		CTICALLEVENT_RINGBACK = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_OFFERING", Value = 4)]
		CTICALLEVENT_OFFERING = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_BUSY", Value = 5)]
		CTICALLEVENT_BUSY = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_CONNECTED", Value = 6)]
		CTICALLEVENT_CONNECTED = 6,
		/// <summary>
		/// Values 7 to 10 are transfer and conference events that have no member of the same name
		/// in eCTICallState.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_OTHERPARTYTRANSFER", Value = 7)]
		CTICALLEVENT_OTHERPARTYTRANSFER = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_INTERAGENTTRANSFER", Value = 8)]
		CTICALLEVENT_INTERAGENTTRANSFER = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_CONF_ATTACH", Value = 9)]
		CTICALLEVENT_CONF_ATTACH = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_CONF_DETACH", Value = 10)]
		CTICALLEVENT_CONF_DETACH = 10,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_ONHOLD", Value = 11)]
		CTICALLEVENT_ONHOLD = 11,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_UNHOLD", Value = 12)]
		CTICALLEVENT_UNHOLD = 12,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_SETUPTRANSFER", Value = 13)]
		CTICALLEVENT_SETUPTRANSFER = 13,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_RETRIEVE", Value = 14)]
		CTICALLEVENT_RETRIEVE = 14,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_DISCONNECTED", Value = 15)]
		CTICALLEVENT_DISCONNECTED = 15,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLEVENT_IDLE", Value = 16)]
		CTICALLEVENT_IDLE = 16
	}
	/// <summary>
	/// Origin values run 0 to 5; 0 is the unset default.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eCTICallOrigin")]
	public enum eCTICallOrigin
	{

		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLORIGIN_NULL", Value = 0)]
		CTICALLORIGIN_NULL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLORIGIN_EXTERNAL", Value = 1)]
		CTICALLORIGIN_EXTERNAL = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLORIGIN_INBOUND", Value = 2)]
		CTICALLORIGIN_INBOUND = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLORIGIN_INTERNAL", Value = 3)]
		CTICALLORIGIN_INTERNAL = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLORIGIN_OUTBOUND", Value = 4)]
		CTICALLORIGIN_OUTBOUND = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLORIGIN_CONFERENCE", Value = 5)]
		CTICALLORIGIN_CONFERENCE = 5
	}
	/// <summary>
	/// Reason values run 0 to 10 with 0 as the unset default; the wire carries only the number, so
	/// reordering members changes meaning for the other side.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eCTICallReason")]
	public enum eCTICallReason
	{

		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_NULL", Value = 0)]
		CTICALLREASON_NULL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_DIRECT", Value = 1)]
		CTICALLREASON_DIRECT = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_FORWARD", Value = 2)]
		CTICALLREASON_FORWARD = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_INTRUDE", Value = 3)]
		CTICALLREASON_INTRUDE = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_PARKED", Value = 4)]
		CTICALLREASON_PARKED = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_PICKUP", Value = 5)]
		CTICALLREASON_PICKUP = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_REDIRECT", Value = 6)]
		CTICALLREASON_REDIRECT = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_REMINDER", Value = 7)]
		CTICALLREASON_REMINDER = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_TRANSFER", Value = 8)]
		CTICALLREASON_TRANSFER = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_UNPARK", Value = 9)]
		CTICALLREASON_UNPARK = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLREASON_CAMPEDON", Value = 10)]
		CTICALLREASON_CAMPEDON = 10
	}
	/// <summary>
	/// States include NEWCALL, CONFERENCE and ONHOLDPENDTRANS, which have no matching event, so
	/// from DIALTONE onward each state number is one higher than the event of the same name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eCTICallState")]
	public enum eCTICallState
	{

		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_NULL", Value = 0)]
		CTICALLSTATE_NULL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_NEWCALL", Value = 1)]
		CTICALLSTATE_NEWCALL = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_DIALTONE", Value = 2)]
		CTICALLSTATE_DIALTONE = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_DIALING", Value = 3)]
		CTICALLSTATE_DIALING = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_RINGBACK", Value = 4)]
		CTICALLSTATE_RINGBACK = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_OFFERING", Value = 5)]
		CTICALLSTATE_OFFERING = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_BUSY", Value = 6)]
		CTICALLSTATE_BUSY = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_CONNECTED", Value = 7)]
		CTICALLSTATE_CONNECTED = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_CONFERENCE", Value = 8)]
		CTICALLSTATE_CONFERENCE = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_ONHOLD", Value = 9)]
		CTICALLSTATE_ONHOLD = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_ONHOLDPENDTRANS", Value = 10)]
		CTICALLSTATE_ONHOLDPENDTRANS = 10,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_DISCONNECTED", Value = 11)]
		CTICALLSTATE_DISCONNECTED = 11,
		[global::ProtoBuf.ProtoEnum(Name = @"CTICALLSTATE_IDLE", Value = 12)]
		CTICALLSTATE_IDLE = 12
	}
	/// <summary>
	/// Values 0 to 4 match eCTIDeviceState by name and number, so a cast between the two enums is
	/// exact for those; 5 to 8 exist only as events and have no state member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eCTIDeviceEvent")]
	public enum eCTIDeviceEvent
	{

		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_NULL", Value = 0)]
		CTIDEVEVENT_NULL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_ONHOOK", Value = 1)]
		CTIDEVEVENT_ONHOOK = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_RINGING", Value = 2)]
		CTIDEVEVENT_RINGING = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_BUSY", Value = 3)]
		CTIDEVEVENT_BUSY = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_OUT_OF_SERVICE", Value = 4)]
		CTIDEVEVENT_OUT_OF_SERVICE = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_NBR_CALLS_CHANGED", Value = 5)]
		CTIDEVEVENT_NBR_CALLS_CHANGED = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_FORWARDED", Value = 6)]
		CTIDEVEVENT_FORWARDED = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_UNFORWARDED", Value = 7)]
		CTIDEVEVENT_UNFORWARDED = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVEVENT_ACTIONS_CHANGED", Value = 8)]
		CTIDEVEVENT_ACTIONS_CHANGED = 8
	}
	/// <summary>
	/// Only five states, 0 to 4, each with the same number as the device event of the same name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eCTIDeviceState")]
	public enum eCTIDeviceState
	{

		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVSTATE_NULL", Value = 0)]
		CTIDEVSTATE_NULL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVSTATE_ONHOOK", Value = 1)]
		CTIDEVSTATE_ONHOOK = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVSTATE_RINGING", Value = 2)]
		CTIDEVSTATE_RINGING = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVSTATE_BUSY", Value = 3)]
		CTIDEVSTATE_BUSY = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CTIDEVSTATE_OUT_OF_SERVICE", Value = 4)]
		CTIDEVSTATE_OUT_OF_SERVICE = 4
	}
	/// <summary>
	/// Tags 1 and 2 are optional and tag 3 is required, so the smallest valid message carries only
	/// the message payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CTICustomMessage")]
	public class CTICustomMessage : global::ProtoBuf.IExtensible {
		
		private byte[] _extension = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] extension {
			get { return (_extension == null) ? null : _extension; }
			set { _extension = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool extensionSpecified {
			get { return (_extension == null) ? false : true; }
			set { if(value && _extension == null) _extension = extension; if(!value) _extension = null; }
		}
		private bool ShouldSerializeextension() { return extensionSpecified; }
		private void Resetextension() { extensionSpecified = false; }
		
		/// <summary>
		/// Optional tag 2; a null call_handle keeps the message from naming a call.
		/// </summary>
		private byte[] _call_handle = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"call_handle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] call_handle {
			get { return (_call_handle == null) ? null : _call_handle; }
			set { _call_handle = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool call_handleSpecified {
			get { return (_call_handle == null) ? false : true; }
			set { if(value && _call_handle == null) _call_handle = call_handle; if(!value) _call_handle = null; }
		}
		private bool ShouldSerializecall_handle() { return call_handleSpecified; }
		private void Resetcall_handle() { call_handleSpecified = false; }
		/// <summary>
		/// Declared after tags 1 and 2 yet marked required; the tag number, not the position in the
		/// class, places the field on the wire.
		/// </summary>
		private byte[] _message;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"message", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] message {
			get { return _message; }
			set { _message = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Lists the device records to add; an empty list is written as no tag 1 at all.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"AddDevices")]
	public class AddDevices : global::ProtoBuf.IExtensible {
		/// <summary>
		/// The list is created once per object and exposed without a setter, so callers and the
		/// deserializer add into this instance rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IxneNia.CTIDeviceInfo> _devices = new global::System.Collections.Generic.List<IxneNia.CTIDeviceInfo>();
		/// <summary>
		/// No IsRequired: a repeated field has zero or more entries, and each CTIDeviceInfo is
		/// written as its own tag 1 item in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"devices", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IxneNia.CTIDeviceInfo> devices {
			get { return _devices; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Same shape and tag as AddDevices; only the contract name differs.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"RemoveDevices")]
	public class RemoveDevices : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Readonly for the same reason as in AddDevices: items are appended to this instance,
		/// never swapped out.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IxneNia.CTIDeviceInfo> _devices = new global::System.Collections.Generic.List<IxneNia.CTIDeviceInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"devices", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IxneNia.CTIDeviceInfo> devices {
			get { return _devices; }
		}

		/// <summary>
		/// Keeps undeclared tags so they survive a read and write round trip through this message.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
