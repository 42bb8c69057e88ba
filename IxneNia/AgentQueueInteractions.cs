/*
 * A protobuf-net message for one queue: an optional integer id, an optional raw-byte name, a
 * repeated list of interaction entries, a required selected flag and an optional selectable flag.
 * Each optional field sits in a nullable or reference backing field, so "absent" is kept apart
 * from a default value. protobuf-net finds the ShouldSerialize and Reset methods by name; they use
 * the Specified properties to decide what is written.
 */
namespace IxneNia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AgentQueueInteractions")]
  public class AgentQueueInteractions : global::ProtoBuf.IExtensible
  {
    private int? _queue_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"queue_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int queue_id
    {
      get { return _queue_id ?? default(int); }
      set { _queue_id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool queue_idSpecified
    {
      get { return _queue_id != null; }
      // Setting true while unset stores the getter's value, e.g. null becomes 0 and the field
      // becomes present. Setting false clears it. Setting it to its current state changes nothing.
      set { if (value == (_queue_id == null)) _queue_id = value ? this.queue_id : (int?)null; }
    }
    private bool ShouldSerializequeue_id() { return queue_idSpecified; }
    private void Resetqueue_id() { queue_idSpecified = false; }

    private byte[] _queue_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"queue_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] queue_name
    {
      // An unset name still reads as null, not as an empty array.
      get { return _queue_name ?? default(byte[]); }
      set { _queue_name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool queue_nameSpecified
    {
      get { return _queue_name != null; }
      set { if (value == (_queue_name == null)) _queue_name = value ? this.queue_name : (byte[])null; }
    }
    private bool ShouldSerializequeue_name() { return queue_nameSpecified; }
    private void Resetqueue_name() { queue_nameSpecified = false; }

    /// <summary>
    /// The list is readonly and has no setter, so deserialization adds entries to this instance;
    /// callers change its contents but can't replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AgentInteractionData> _interactions = new global::System.Collections.Generic.List<AgentInteractionData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"interactions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AgentInteractionData> interactions
    {
      get { return _interactions; }
    }

    private bool _selected;
    /// <summary>
    /// Required, so it is always written, even when false, and has no Specified companion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"selected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool selected
    {
      get { return _selected; }
      set { _selected = value; }
    }

    private bool? _selectable;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"selectable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool selectable
    {
      // An unset value reads false, the same as an explicit false; only selectableSpecified tells
      // them apart.
      get { return _selectable ?? default(bool); }
      set { _selectable = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool selectableSpecified
    {
      get { return _selectable != null; }
      set { if (value == (_selectable == null)) _selectable = value ? this.selectable : (bool?)null; }
    }
    private bool ShouldSerializeselectable() { return selectableSpecified; }
    private void Resetselectable() { selectableSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields not declared here, so they survive a round trip; storage is made only when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
