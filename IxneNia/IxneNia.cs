/*
 * Defines protocol buffer message contracts through protobuf-net attributes: a routed message
 * envelope with source and destination addresses and its reply, a call-control action with many
 * optional parameters, a connection handshake request, response and listing, and two small data
 * records. Each class only holds data. protobuf-net reads the ProtoMember tag numbers and data
 * formats to turn instances into bytes and back, so the wire layout comes from those numbers, not
 * from property names or the order of declaration. Optional fields pair with a Specified property
 * and with ShouldSerialize and Reset methods that the serializer finds by name. Every class keeps
 * its own extension slot, and text-like values travel as raw byte arrays whose encoding both ends
 * must agree on.
 */
namespace IxneNia
{
  #region Messages

  #region CustomMessage
  /// <summary>
  /// Envelope that carries an opaque payload from one module address to another. session_id is
  /// optional, while source, destination and message are marked required in the contract, so
  /// senders are expected to fill all three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomMessage")]
  public class CustomMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null array means the field is absent. An empty array is still present, because
    /// ShouldSerializesession_id tests only for null, so it goes on the wire as a zero-length
    /// field.
    /// </summary>
    private byte[] _session_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] session_id
    {
      get { return _session_id; }
      set { _session_id = value; }
    }
    /// <summary>
    /// Presence flag derived from the array itself. It is hidden from designers and from XML
    /// serialization so that it is not treated as data in its own right.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool session_idSpecified
    {
      get { return session_id != null; }
      // The setter acts only when the requested state differs from the current one: value ==
      // (session_id == null) holds for false-while-set and for true-while-null. Setting false
      // while an array is held clears it to null. Setting true while null assigns the current null
      // back, so the field is marked present by assigning an array to session_id.
      set { if (value == (session_id == null)) session_id = value ? this.session_id : null; }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize plus the member name to decide whether to write a member,
    /// so a null session_id is skipped and tag 1 does not appear in the output.
    /// </summary>
    private bool ShouldSerializesession_id() { return session_idSpecified; }
    /// <summary>
    /// Reset plus the member name is the component-model convention for restoring a default. Here
    /// it clears the array through the Specified setter.
    /// </summary>
    private void Resetsession_id() { session_idSpecified = false; }

    private CustomMessage.Source _source;
    /// <summary>
    /// Required nested message at tag 2. Source and Destination are separate classes with the same
    /// type tag but different rules for id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CustomMessage.Source source
    {
      get { return _source; }
      set { _source = value; }
    }

    private CustomMessage.Destination _destination;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CustomMessage.Destination destination
    {
      get { return _destination; }
      set { _destination = value; }
    }

    private byte[] _message;
    /// <summary>
    /// The payload bytes are not interpreted by this class. Their meaning is left to whichever
    /// module the destination names.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] message
    {
      get { return _message; }
      set { _message = value; }
    }
        /// <summary>
        /// Sender address. Both the module type and the id are required here, whereas Destination
        /// makes id optional.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Source")]
    public class Source : global::ProtoBuf.IExtensible
    {

      private eModuleType _type;
      /// <summary>
      /// The enum goes on the wire as a varint in two's complement form. A small non-negative value
      /// takes one byte for the value, while a negative one such as -1 would take ten.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public eModuleType type
      {
        get { return _type; }
        set { _type = value; }
      }

      private byte[] _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] id
      {
        get { return _id; }
        set { _id = value; }
      }
        /// <summary>
        /// Stores any fields read from the wire that this contract has no member for, so they can
        /// be written back out when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation. The library helper creates the extension store
        /// lazily when createIfMissing is true; when it is false, it returns whatever the field
        /// already holds.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Recipient address. Module type and username are required, but id may be left out. When id is
    /// null, ShouldSerializeid returns false and tag 2 is not written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Destination")]
    public class Destination : global::ProtoBuf.IExtensible
    {

      private eModuleType _type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public eModuleType type
      {
        get { return _type; }
        set { _type = value; }
      }

      private byte[] _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// Same null-based presence test as session_id, so an empty id array still counts as present.
      /// </summary>
      [global::System.ComponentModel.Browsable(false)]
      [global::System.Xml.Serialization.XmlIgnore]
      public bool idSpecified
      {
        get { return id != null; }
        // Same rule as the other byte-array Specified setters: false clears id, and true keeps
        // whatever id already holds.
        set { if (value == (id == null)) id = value ? this.id : null; }
      }
      private bool ShouldSerializeid() { return idSpecified; }
      private void Resetid() { idSpecified = false; }

      private byte[] _username;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] username
      {
        get { return _username; }
        set { _username = value; }
      }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Extension store for the outer envelope. Source and Destination keep their own, so unknown
    /// fields are kept at the nesting level where they were read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region CustomMessageResponse
  /// <summary>
  /// Reply that pairs a request identifier and a session identifier with a numeric result and its
  /// text. All four fields are marked required, and none of them has a Specified pair.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomMessageResponse")]
  public class CustomMessageResponse : global::ProtoBuf.IExtensible
  {

    private byte[] _request_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] request_id
    {
      get { return _request_id; }
      set { _request_id = value; }
    }

    private byte[] _session_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] session_id
    {
      get { return _session_id; }
      set { _session_id = value; }
    }

    private int _result_code;
    /// <summary>
    /// result_code uses the two's complement varint form. Negative codes are allowed but cost ten
    /// bytes for the value, while zero costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result_code
    {
      get { return _result_code; }
      set { _result_code = value; }
    }

    private byte[] _result_text;
    /// <summary>
    /// result_text is raw bytes, so a reader must decode it with the same text encoding the sender
    /// used.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"result_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] result_text
    {
      get { return _result_text; }
      set { _result_text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region CTIAction
  /// <summary>
  /// Call-control command. Only action is required; parameters 2 to 11 are optional and written
  /// only when set, so a single message type can carry the inputs of whichever action is chosen.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CTIAction")]
  public class CTIAction : global::ProtoBuf.IExtensible
  {

    private eCTIAction _action;
    /// <summary>
    /// Required varint-encoded enum at tag 1. The action's value decides which of the optional
    /// members a receiver reads.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eCTIAction action
    {
      get { return _action; }
      set { _action = value; }
    }

    private byte[] _request_id;
    /// <summary>
    /// Optional identifier at tag 2. Unlike CustomMessageResponse.request_id, it may be left null,
    /// in which case ShouldSerializerequest_id skips it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] request_id
    {
      get { return _request_id; }
      set { _request_id = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool request_idSpecified
    {
      get { return request_id != null; }
      set { if (value == (request_id == null)) request_id = value ? this.request_id : null; }
    }
    private bool ShouldSerializerequest_id() { return request_idSpecified; }
    private void Resetrequest_id() { request_idSpecified = false; }

    private byte[] _extension;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] extension
    {
      get { return _extension; }
      set { _extension = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool extensionSpecified
    {
      get { return extension != null; }
      set { if (value == (extension == null)) extension = value ? this.extension : null; }
    }
    private bool ShouldSerializeextension() { return extensionSpecified; }
    private void Resetextension() { extensionSpecified = false; }

    private byte[] _active_call_handle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"active_call_handle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] active_call_handle
    {
      get { return _active_call_handle; }
      set { _active_call_handle = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool active_call_handleSpecified
    {
      get { return active_call_handle != null; }
      set { if (value == (active_call_handle == null)) active_call_handle = value ? this.active_call_handle : null; }
    }
    private bool ShouldSerializeactive_call_handle() { return active_call_handleSpecified; }
    private void Resetactive_call_handle() { active_call_handleSpecified = false; }

    private byte[] _destination;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] destination
    {
      get { return _destination; }
      set { _destination = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool destinationSpecified
    {
      get { return destination != null; }
      set { if (value == (destination == null)) destination = value ? this.destination : null; }
    }
    private bool ShouldSerializedestination() { return destinationSpecified; }
    private void Resetdestination() { destinationSpecified = false; }

    /// <summary>
    /// A nullable backing field separates never-set from an explicit false. The public bool hides
    /// this and reads false in both cases, so format_numberSpecified is the way to tell them apart.
    /// </summary>
    private bool? _format_number;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"format_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool format_number
    {
      // Reading an unset flag yields false without storing anything, so the field stays
      // unspecified and is not written.
      get { return _format_number ?? false; }
      set { _format_number = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool format_numberSpecified
    {
      get { return _format_number != null; }
      // Unlike the byte-array flags, setting true while unset stores the getter's fallback:
      // _format_number goes from null to false, which then counts as specified and is written as
      // false. Setting false while set returns it to null.
      set { if (value == (_format_number == null)) _format_number = value ? this.format_number : (bool?)null; }
    }
    private bool ShouldSerializeformat_number() { return format_numberSpecified; }
    private void Resetformat_number() { format_numberSpecified = false; }

    private byte[] _calling_party_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"calling_party_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] calling_party_id
    {
      get { return _calling_party_id; }
      set { _calling_party_id = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool calling_party_idSpecified
    {
      get { return calling_party_id != null; }
      set { if (value == (calling_party_id == null)) calling_party_id = value ? this.calling_party_id : null; }
    }
    private bool ShouldSerializecalling_party_id() { return calling_party_idSpecified; }
    private void Resetcalling_party_id() { calling_party_idSpecified = false; }

    private byte[] _digits;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"digits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] digits
    {
      get { return _digits; }
      set { _digits = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool digitsSpecified
    {
      get { return digits != null; }
      set { if (value == (digits == null)) digits = value ? this.digits : null; }
    }
    private bool ShouldSerializedigits() { return digitsSpecified; }
    private void Resetdigits() { digitsSpecified = false; }

    private byte[] _held_call_handle;
    /// <summary>
    /// Optional like active_call_handle, with the same null-based presence and Specified behaviour.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"held_call_handle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] held_call_handle
    {
      get { return _held_call_handle; }
      set { _held_call_handle = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool held_call_handleSpecified
    {
      get { return held_call_handle != null; }
      set { if (value == (held_call_handle == null)) held_call_handle = value ? this.held_call_handle : null; }
    }
    private bool ShouldSerializeheld_call_handle() { return held_call_handleSpecified; }
    private void Resetheld_call_handle() { held_call_handleSpecified = false; }

    /// <summary>
    /// Nullable enum backing field, so an unset pickup type can be told apart from an explicitly
    /// chosen one.
    /// </summary>
    private eCTIPickupType? _pickup_type;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pickup_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eCTIPickupType pickup_type
    {
      // When unset, the getter falls back to eCTIPickupType.PICKUPTYPE_NULL without storing it, so
      // reading this does not make the field present.
      get { return _pickup_type ?? eCTIPickupType.PICKUPTYPE_NULL; }
      set { _pickup_type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pickup_typeSpecified
    {
      get { return _pickup_type != null; }
      // Setting true while unset stores PICKUPTYPE_NULL explicitly, which then counts as specified
      // and is written at tag 10. Setting false while set clears it back to null.
      set { if (value == (_pickup_type == null)) _pickup_type = value ? this.pickup_type : (eCTIPickupType?)null; }
    }
    private bool ShouldSerializepickup_type() { return pickup_typeSpecified; }
    private void Resetpickup_type() { pickup_typeSpecified = false; }

    /// <summary>
    /// Same nullable pattern as format_number: the getter reads false when unset, and setting
    /// create_confSpecified true while unset stores an explicit false.
    /// </summary>
    private bool? _create_conf;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"create_conf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool create_conf
    {
      get { return _create_conf ?? false; }
      set { _create_conf = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool create_confSpecified
    {
      get { return _create_conf != null; }
      set { if (value == (_create_conf == null)) _create_conf = value ? this.create_conf : (bool?)null; }
    }
    private bool ShouldSerializecreate_conf() { return create_confSpecified; }
    private void Resetcreate_conf() { create_confSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region ConnectionRequest
  /// <summary>
  /// Handshake payload naming the client Connection and its protocol version, both required.
  /// agent_specific and cti_specific are optional nested blocks, and the two lists may be empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnectionRequest")]
  public class ConnectionRequest : global::ProtoBuf.IExtensible
  {

    private Connection _client;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"client", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Connection client
    {
      get { return _client; }
      set { _client = value; }
    }

    private byte[] _protocol_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"protocol_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] protocol_version
    {
      get { return _protocol_version; }
      set { _protocol_version = value; }
    }

    /// <summary>
    /// Repeated enum at tag 6, declared ahead of tags 3 to 5; the tag number, not the position in
    /// the class, identifies it on the wire. IsPacked is not set, so each element is written with
    /// its own tag. The list exists from construction and has no setter, so deserialization and
    /// callers add to it instead of replacing it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<eInteraction> _supported_interactions = new global::System.Collections.Generic.List<eInteraction>();
    [global::ProtoBuf.ProtoMember(6, Name=@"supported_interactions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<eInteraction> supported_interactions
    {
      get { return _supported_interactions; }
    }

    /// <summary>
    /// A null value means the block is absent and tag 3 is not written. DefaultValue(null) tells
    /// component-model tools that null is the default state.
    /// </summary>
    private ConnectionRequest.AgentSpecific _agent_specific = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"agent_specific", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ConnectionRequest.AgentSpecific agent_specific
    {
      get { return _agent_specific; }
      set { _agent_specific = value; }
    }

    private ConnectionRequest.CTISpecific _cti_specific = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cti_specific", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ConnectionRequest.CTISpecific cti_specific
    {
      get { return _cti_specific; }
      set { _cti_specific = value; }
    }

    /// <summary>
    /// Repeated provider messages at tag 5. Like supported_interactions, the list is created with
    /// the object, is never replaced, and writes nothing when empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CTIProvider> _cti_providers = new global::System.Collections.Generic.List<CTIProvider>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cti_providers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CTIProvider> cti_providers
    {
      get { return _cti_providers; }
    }
        /// <summary>
        /// Provider details: id and name are required, switch name and switch version are optional,
        /// and a device list follows. Its tags are 4 to 7 and 9, so a new member must not reuse any
        /// of those numbers.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CTISpecific")]
    public class CTISpecific : global::ProtoBuf.IExtensible
    {

      private byte[] _id;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] id
      {
        get { return _id; }
        set { _id = value; }
      }

      private byte[] _name;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] name
      {
        get { return _name; }
        set { _name = value; }
      }

      private byte[] _switch_name;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"switch_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] switch_name
      {
        get { return _switch_name; }
        set { _switch_name = value; }
      }
      [global::System.ComponentModel.Browsable(false)]
      [global::System.Xml.Serialization.XmlIgnore]
      public bool switch_nameSpecified
      {
        get { return switch_name != null; }
        set { if (value == (switch_name == null)) switch_name = value ? this.switch_name : null; }
      }
      private bool ShouldSerializeswitch_name() { return switch_nameSpecified; }
      private void Resetswitch_name() { switch_nameSpecified = false; }

      private byte[] _switch_version;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"switch_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] switch_version
      {
        get { return _switch_version; }
        set { _switch_version = value; }
      }
      [global::System.ComponentModel.Browsable(false)]
      [global::System.Xml.Serialization.XmlIgnore]
      public bool switch_versionSpecified
      {
        get { return switch_version != null; }
        set { if (value == (switch_version == null)) switch_version = value ? this.switch_version : null; }
      }
      private bool ShouldSerializeswitch_version() { return switch_versionSpecified; }
      private void Resetswitch_version() { switch_versionSpecified = false; }

      /// <summary>
      /// Repeated device messages at tag 9. The list is filled in place when a message is read, so
      /// one that was already populated before reading receives more entries rather than being
      /// replaced.
      /// </summary>
      private readonly global::System.Collections.Generic.List<CTIDeviceInfo> _devices = new global::System.Collections.Generic.List<CTIDeviceInfo>();
      [global::ProtoBuf.ProtoMember(9, Name=@"devices", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<CTIDeviceInfo> devices
      {
        get { return _devices; }
      }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required flags held in plain bool fields. Unlike the nullable flags in CTIAction, they
    /// have no separate presence state.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AgentSpecific")]
    public class AgentSpecific : global::ProtoBuf.IExtensible
    {

      private bool _shared;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"shared", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shared
      {
        get { return _shared; }
        set { _shared = value; }
      }

      private bool _auto_update;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"auto_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool auto_update
      {
        get { return _auto_update; }
        set { _auto_update = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region ConnectionInfo
  /// <summary>
  /// Listing of connections, each paired with the CTI providers attached to it. Its only member
  /// uses tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnectionInfo")]
  public class ConnectionInfo : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Repeated nested messages at tag 2. The read-only list stays non-null, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConnectionInfo.ConnectionInfoData> _connections = new global::System.Collections.Generic.List<ConnectionInfo.ConnectionInfoData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"connections", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConnectionInfo.ConnectionInfoData> connections
    {
      get { return _connections; }
    }
        /// <summary>
        /// One entry of the listing: a required Connection and an optional, possibly empty list of
        /// providers.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnectionInfoData")]
    public class ConnectionInfoData : global::ProtoBuf.IExtensible
    {

      private Connection _connection;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"connection", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Connection connection
      {
        get { return _connection; }
        set { _connection = value; }
      }

      private readonly global::System.Collections.Generic.List<CTIProvider> _providers = new global::System.Collections.Generic.List<CTIProvider>();
      [global::ProtoBuf.ProtoMember(2, Name=@"providers", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<CTIProvider> providers
      {
        get { return _providers; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region ConnectionResponse
  /// <summary>
  /// Handshake reply carrying request_uid, result, server and protocol_version, all marked
  /// required, plus an optional reason.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnectionResponse")]
  public class ConnectionResponse : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// request_uid is an int here, whereas CustomMessageResponse.request_id is a byte array, so the
    /// two identifiers cannot be compared without a conversion.
    /// </summary>
    private int _request_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int request_uid
    {
      get { return _request_uid; }
      set { _request_uid = value; }
    }

    /// <summary>
    /// Integer result in two's complement varint form; a negative result costs ten bytes for the
    /// value, and zero costs one.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    private Connection _server;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Connection server
    {
      get { return _server; }
      set { _server = value; }
    }

    private byte[] _reason;
    /// <summary>
    /// Optional text at tag 4, written only while the array is non-null. It may therefore be absent
    /// on any result.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool reasonSpecified
    {
      get { return reason != null; }
      set { if (value == (reason == null)) reason = value ? this.reason : null; }
    }
    private bool ShouldSerializereason() { return reasonSpecified; }
    private void Resetreason() { reasonSpecified = false; }

    private byte[] _protocol_version;
    /// <summary>
    /// The protocol version is a byte array here, as in ConnectionRequest, so comparing the two
    /// versions is a byte-wise or decoded-text comparison done by the caller.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"protocol_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] protocol_version
    {
      get { return _protocol_version; }
      set { _protocol_version = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #endregion

  #region Data

  #region ContactHandlingPage
  /// <summary>
  /// Pairs a url with the condition under which it applies; both members are required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContactHandlingPage")]
  public class ContactHandlingPage : global::ProtoBuf.IExtensible
  {

    private byte[] _url;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] url
    {
      get { return _url; }
      set { _url = value; }
    }

    /// <summary>
    /// Enum condition written as a two's complement varint at tag 2.
    /// </summary>
    private eContactHandlingPageCondition _condition;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eContactHandlingPageCondition condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region DeferData
  /// <summary>
  /// date and time are separate required byte arrays with no format fixed here, so the receiver
  /// must parse whatever textual or binary form the sender used.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeferData")]
  public class DeferData : global::ProtoBuf.IExtensible
  {

    private byte[] _date;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] date
    {
      get { return _date; }
      set { _date = value; }
    }

    private byte[] _time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #endregion
}
