/*
 * Holds one agent interaction record for protobuf-net: a required enum and a required flag, then
 * four optional fields (two flags and two integer levels). Each optional field sits in a nullable
 * backing field. Its getter substitutes a default when the field is unset, its ...Specified
 * property reports or clears presence, and the private ShouldSerialize/Reset pair lets the
 * serializer skip unset fields. Fields the class does not declare are kept in the extension
 * object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace IxneNia
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AgentInteractionData")]
    public class AgentInteractionData : global::ProtoBuf.IExtensible
    {
        public AgentInteractionData() { }

        private eInteraction _interaction;

        /// <summary>
        /// TwosComplement writes the enum as a plain varint, so a negative value takes ten bytes on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"interaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eInteraction interaction
        {
            get => _interaction;
            set => _interaction = value;
        }

        private bool _selected;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"selected", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool selected
        {
            get => _selected;
            set => _selected = value;
        }

        private bool? _selectable;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"selectable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool selectable
        {
            // An unset field reads as false here, so only selectableSpecified tells "unset" apart
            // from an explicit false.
            get => _selectable ?? default(bool);
            set => _selectable = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool selectableSpecified
        {
            get => _selectable != null;
            // Setting true keeps the current value, which pins false if the field was unset, so it
            // is then serialized; setting false clears it back to null.
            set => _selectable = value ? selectable : (bool?)null;
        }

        /// <summary>
        /// protobuf-net matches these hooks by the name pattern ShouldSerialize&lt;member&gt; and
        /// Reset&lt;member&gt;, so renaming the property without them breaks the link.
        /// </summary>
        private bool ShouldSerializeselectable() => selectableSpecified;
        private void Resetselectable() => selectableSpecified = false;

        private int? _activation_level;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"activation_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activation_level
        {
            // A message without field 4 reads as 1 here, while activation_levelSpecified stays
            // false.
            get => _activation_level ?? 1;
            set => _activation_level = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activation_levelSpecified
        {
            get => _activation_level != null;
            // Marking an unset level as specified stores the default 1, which is then written out.
            set => _activation_level = value ? activation_level : (int?)null;
        }

        private bool ShouldSerializeactivation_level() => activation_levelSpecified;
        private void Resetactivation_level() => activation_levelSpecified = false;

        private bool? _activation_level_selectable;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"activation_level_selectable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool activation_level_selectable
        {
            get => _activation_level_selectable ?? default(bool);
            set => _activation_level_selectable = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activation_level_selectableSpecified
        {
            get => _activation_level_selectable != null;
            set => _activation_level_selectable = value ? activation_level_selectable : (bool?)null;
        }

        private bool ShouldSerializeactivation_level_selectable() => activation_level_selectableSpecified;
        private void Resetactivation_level_selectable() => activation_level_selectableSpecified = false;

        private int? _max_activation_level;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"max_activation_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_activation_level
        {
            // Defaults to 1 like activation_level. Nothing in this class checks either level
            // against the other.
            get => _max_activation_level ?? 1;
            set => _max_activation_level = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool max_activation_levelSpecified
        {
            get => _max_activation_level != null;
            set => _max_activation_level = value ? max_activation_level : (int?)null;
        }

        private bool ShouldSerializemax_activation_level() => max_activation_levelSpecified;
        private void Resetmax_activation_level() => max_activation_levelSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing true, the extension storage is created on first use and then reused
        /// through the ref field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
