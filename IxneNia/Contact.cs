/*
 * Defines a protobuf-net message contract for a contact's status, with five nested sub-message
 * classes for scratch-pad, requeue, fax, e-mail and outbound-call data. Each optional scalar is
 * kept in a nullable backing field and exposed as a non-nullable property that falls back to a
 * default. A matching Specified flag and a ShouldSerialize/Reset pair let protobuf-net and
 * System.ComponentModel tell an unset field from one set to its default. Message-typed and
 * byte-array fields mark absence with null. Every class keeps an extension object that holds
 * fields this contract does not know.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace IxneNia
{

    /// <summary>The message describing the status of a contact</summary>

    [Serializable()]
    [ProtoContract(Name = @"Contact")]
    public class Contact : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing store for tag 1, the one required field of Contact; it has no Specified flag
        /// because a required field is always treated as present.
        /// </summary>
        private byte[] _contact_id;
        /// <summary>
        /// Reference-typed optional members like this one mark absence with null, so no separate
        /// presence flag is kept for them.
        /// </summary>
        private Queue _queue = null;
        /// <summary>
        /// Null here means the field was never set or was cleared; the public property hides this
        /// by returning 0, so presence must be read through user_idSpecified.
        /// </summary>
        private int? _user_id;
        private eContactType? _contact_type;
        private byte[] _from = null;
        private byte[] _to = null;
        private int? _wait_time;
        private int? _accept_time;
        /// <summary>
        /// Kept as a nullable float so an explicit priority of 0 can be told apart from no priority
        /// at all.
        /// </summary>
        private float? _priority;
        private eContactStatus? _status;
        private bool? _manually_routable;

        /// <summary>
        /// The three summary sub-messages start as null and are written only when a caller assigns
        /// an instance.
        /// </summary>
        private ContactPropertySummary _properties = null;
        private SkillSummary _skills = null;
        private ContactCodeSummary _contactcodes = null;

        /// <summary>
        /// Null unless the contact carries requeue data; see the nested Requeued class for its
        /// required and repeated members.
        /// </summary>
        private Requeued _requeued = null;
        private byte[] _previous_agent = null;

        /// <summary>
        /// The fax, e-mail and outbound sub-messages are independent nullable references, and this
        /// class does not tie any of them to contact_type.
        /// </summary>
        private FaxSpecific _fax_specific = null;
        private EmailSpecific _email_specific = null;
        private OutboundCallSpecific _outbound_specific = null;

        /// <summary>
        /// Holds the nested ScratchPad message, whose two byte-array members are both required once
        /// an instance is assigned.
        /// </summary>
        private ScratchPad _scratch_pad = null;

        /// <summary>
        /// These optional booleans use bool? so that an explicit false is still written, while an
        /// unset flag is left out.
        /// </summary>
        private bool? _show_in_waiting_monitor;
        private bool? _listenable;
        private bool? _missing_skills;
        private bool? _whispering_available;

        /// <summary>
        /// Falls back to COACHING_STATUS_NONE when read while unset, through the coaching_status
        /// property.
        /// </summary>
        private eCoachingStatus? _coaching_status;
        private int? _interaction_time;
        private bool? _threshold;

        /// <summary>
        /// Customer data is a message reference with null meaning absent, like the other
        /// sub-message fields.
        /// </summary>
        private CustomerData _customer_data = null;
        private int? _conversation_time_indication;
        /// <summary>
        /// Optional byte array for tag 30; null means absent and is reported by
        /// consult_idSpecified.
        /// </summary>
        private byte[] _consult_id = null;

        /// <summary>
        /// Tag numbers identify fields on the wire, so renumbering any member makes existing
        /// encoded contacts decode into the wrong properties; tags 1 to 30 are each used once here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"contact_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] contact_id
        {
            get { return _contact_id; }
            set { _contact_id = value; }
        }

        /// <summary>
        /// DefaultValue(null) tells serializers and designers that null is the neutral value, so an
        /// unassigned queue is left out of the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"queue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Queue queue
        {
            get { return _queue; }
            set { _queue = value; }
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes on
        /// the wire while small positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_id
        {
            // Reading an unset field yields 0, the same as an explicit 0; for example, after a
            // fresh construction user_id reads 0 and user_idSpecified reads false, but after
            // user_id = 0 it reads 0 and true.
            get { return _user_id ?? default(int); }
            set { _user_id = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this presence flag out of XML output, and Browsable(false) hides it from
        /// property grids; it only reports and toggles presence of user_id.
        /// </summary>
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool user_idSpecified
        {
            get { return _user_id != null; }
            set
            {
                // Acts only when the requested state differs from the current one: setting true on
                // an unset field stores the current getter value (0), so the field becomes present
                // with 0, and setting false on a set field drops it back to null.
                if (value == (_user_id == null))
                    _user_id = value ? this.user_id : (int?)null;
            }
        }
        /// <summary>
        /// protobuf-net and System.ComponentModel find these private methods by name through
        /// reflection; ShouldSerialize decides whether tag 3 is written, and Reset clears it
        /// through the Specified setter.
        /// </summary>
        private bool ShouldSerializeuser_id() { return user_idSpecified; }
        private void Resetuser_id() { user_idSpecified = false; }

        /// <summary>
        /// Enum values are written as varints of their underlying number, so renumbering
        /// eContactType members changes what stored contacts decode to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"contact_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eContactType contact_type
        {
            // When unset this returns CONTACTTYPE_NONE; assigning CONTACTTYPE_NONE explicitly
            // makes contact_typeSpecified true, so that value is then written rather than omitted.
            get { return _contact_type ?? eContactType.CONTACTTYPE_NONE; }
            set { _contact_type = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool contact_typeSpecified
        {
            get { return _contact_type != null; }
            set
            {
                // For example, with contact_type unset, setting contact_typeSpecified = true
                // stores CONTACTTYPE_NONE and ShouldSerializecontact_type starts returning true.
                if (value == (_contact_type == null))
                    _contact_type = value ? this.contact_type : (eContactType?)null;
            }
        }
        private bool ShouldSerializecontact_type() { return contact_typeSpecified; }
        private void Resetcontact_type() { contact_typeSpecified = false; }

        /// <summary>
        /// Optional byte field; unlike the numeric fields it needs no nullable wrapper because a
        /// null array already marks absence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] from
        {
            // The null-coalescing fallback is itself null, so the getter returns the stored array
            // or null unchanged.
            get { return _from ?? null; }
            set { _from = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public bool fromSpecified
        {
            get { return _from != null; }
            set
            {
                // Setting fromSpecified to false on a present array replaces it with null, which
                // stops tag 5 from being written.
                if (value == (_from == null))
                    _from = value ? this.from : null;
            }
        }
        private bool ShouldSerializefrom() { return fromSpecified; }
        private void Resetfrom() { fromSpecified = false; }

        /// <summary>
        /// Follows the same byte-array presence rules as from, under tag 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"to", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] to
        {
            get { return _to ?? null; }
            set { _to = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool toSpecified
        {
            get { return _to != null; }
            set
            {
                if (value == (_to == null))
                    _to = value ? this.to : null;
            }
        }
        private bool ShouldSerializeto() { return toSpecified; }
        private void Resetto() { toSpecified = false; }

        /// <summary>
        /// Optional wait time under tag 7, varint-encoded; reads 0 when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"wait_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wait_time
        {
            get { return _wait_time ?? default(int); }
            set { _wait_time = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool wait_timeSpecified
        {
            get { return _wait_time != null; }
            set
            {
                if (value == (_wait_time == null))
                    _wait_time = value ? this.wait_time : (int?)null;
            }
        }
        private bool ShouldSerializewait_time() { return wait_timeSpecified; }
        private void Resetwait_time() { wait_timeSpecified = false; }

        /// <summary>
        /// Optional accept time under tag 8, varint-encoded; reads 0 when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"accept_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int accept_time
        {
            get { return _accept_time ?? default(int); }
            set { _accept_time = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool accept_timeSpecified
        {
            get { return _accept_time != null; }
            set
            {
                if (value == (_accept_time == null))
                    _accept_time = value ? this.accept_time : (int?)null;
            }
        }
        private bool ShouldSerializeaccept_time() { return accept_timeSpecified; }
        private void Resetaccept_time() { accept_timeSpecified = false; }

        /// <summary>
        /// FixedSize encodes the float as a four-byte little-endian fixed32 value, so every present
        /// priority costs the same number of bytes whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float priority
        {
            get { return _priority ?? default(float); }
            set { _priority = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool prioritySpecified
        {
            get { return _priority != null; }
            set
            {
                // With priority unset, setting prioritySpecified = true stores 0f and marks it
                // present; setting it true again while present keeps the stored value instead of
                // resetting it.
                if (value == (_priority == null))
                    _priority = value ? this.priority : (float?)null;
            }
        }
        private bool ShouldSerializepriority() { return prioritySpecified; }
        private void Resetpriority() { prioritySpecified = false; }

        /// <summary>
        /// Reading an unset status yields CONTACTSTATUS_UNKNOWN, so callers that must know whether
        /// a status arrived should check statusSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eContactStatus status
        {
            get { return _status ?? eContactStatus.CONTACTSTATUS_UNKNOWN; }
            set { _status = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool statusSpecified
        {
            get { return _status != null; }
            set
            {
                if (value == (_status == null))
                    _status = value ? this.status : (eContactStatus?)null;
            }
        }
        private bool ShouldSerializestatus() { return statusSpecified; }
        private void Resetstatus() { statusSpecified = false; }

        /// <summary>
        /// An explicit false is stored as false and written, while an unset flag is null and
        /// omitted; both read back as false through this getter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"manually_routable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool manually_routable
        {
            get { return _manually_routable ?? default(bool); }
            set { _manually_routable = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool manually_routableSpecified
        {
            get { return _manually_routable != null; }
            set
            {
                if (value == (_manually_routable == null))
                    _manually_routable = value ? this.manually_routable : (bool?)null;
            }
        }
        private bool ShouldSerializemanually_routable() { return manually_routableSpecified; }
        private void Resetmanually_routable() { manually_routableSpecified = false; }
        /// <summary>
        /// Summary of contact properties under tag 12; a null reference is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ContactPropertySummary properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
        /// <summary>
        /// Skill summary under tag 13; a null reference is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SkillSummary skills
        {
            get { return _skills; }
            set { _skills = value; }
        }

        /// <summary>
        /// Contact code summary under tag 14; a null reference is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"contactcodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ContactCodeSummary contactcodes
        {
            get { return _contactcodes; }
            set { _contactcodes = value; }
        }

        /// <summary>
        /// Requeue data under tag 15; once assigned, its requeued_by_all_agents member must be
        /// given because that member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"requeued", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Requeued requeued
        {
            get { return _requeued; }
            set { _requeued = value; }
        }

        /// <summary>
        /// Optional byte array under tag 16 that follows the same null-means-absent rule as from
        /// and to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"previous_agent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] previous_agent
        {
            get { return _previous_agent ?? null; }
            set { _previous_agent = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public bool previous_agentSpecified
        {
            get { return _previous_agent != null; }
            set
            {
                if (value == (_previous_agent == null))
                    _previous_agent = value ? this.previous_agent : null;
            }
        }
        private bool ShouldSerializeprevious_agent() { return previous_agentSpecified; }
        private void Resetprevious_agent() { previous_agentSpecified = false; }

        /// <summary>
        /// Fax details under tag 17; an assigned FaxSpecific must carry its four required members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"fax_specific", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FaxSpecific fax_specific
        {
            get { return _fax_specific; }
            set { _fax_specific = value; }
        }

        /// <summary>
        /// E-mail details under tag 18; an assigned EmailSpecific must carry its required subject.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"email_specific", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EmailSpecific email_specific
        {
            get { return _email_specific; }
            set { _email_specific = value; }
        }

        /// <summary>
        /// Outbound call details under tag 19; every member of OutboundCallSpecific is optional.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"outbound_specific", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public OutboundCallSpecific outbound_specific
        {
            get { return _outbound_specific; }
            set { _outbound_specific = value; }
        }

        /// <summary>
        /// Scratch pad under tag 20; an assigned instance needs both its id and its data arrays.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"scratch_pad", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ScratchPad scratch_pad
        {
            get { return _scratch_pad; }
            set { _scratch_pad = value; }
        }

        /// <summary>
        /// Tag 21 flag; reads false when unset and is written only when
        /// show_in_waiting_monitorSpecified is true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"show_in_waiting_monitor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool show_in_waiting_monitor
        {
            get { return _show_in_waiting_monitor ?? default(bool); }
            set { _show_in_waiting_monitor = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool show_in_waiting_monitorSpecified
        {
            get { return _show_in_waiting_monitor != null; }
            set
            {
                if (value == (_show_in_waiting_monitor == null))
                    _show_in_waiting_monitor = value ? this.show_in_waiting_monitor : (bool?)null;
            }
        }
        private bool ShouldSerializeshow_in_waiting_monitor() { return show_in_waiting_monitorSpecified; }
        private void Resetshow_in_waiting_monitor() { show_in_waiting_monitorSpecified = false; }

        /// <summary>
        /// Tag 22 flag with the same nullable presence handling as the other optional booleans.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"listenable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool listenable
        {
            get { return _listenable ?? default(bool); }
            set { _listenable = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool listenableSpecified
        {
            get { return _listenable != null; }
            set
            {
                if (value == (_listenable == null))
                    _listenable = value ? this.listenable : (bool?)null;
            }
        }
        private bool ShouldSerializelistenable() { return listenableSpecified; }
        private void Resetlistenable() { listenableSpecified = false; }

        /// <summary>
        /// Tag 23 flag; an explicit false is still written because presence is tracked separately
        /// from the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"missing_skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool missing_skills
        {
            get { return _missing_skills ?? default(bool); }
            set { _missing_skills = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool missing_skillsSpecified
        {
            get { return _missing_skills != null; }
            set
            {
                if (value == (_missing_skills == null))
                    _missing_skills = value ? this.missing_skills : (bool?)null;
            }
        }
        private bool ShouldSerializemissing_skills() { return missing_skillsSpecified; }
        private void Resetmissing_skills() { missing_skillsSpecified = false; }

        /// <summary>
        /// Tag 24 flag; reads false when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"whispering_available", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool whispering_available
        {
            get { return _whispering_available ?? default(bool); }
            set { _whispering_available = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool whispering_availableSpecified
        {
            get { return _whispering_available != null; }
            set
            {
                if (value == (_whispering_available == null))
                    _whispering_available = value ? this.whispering_available : (bool?)null;
            }
        }
        private bool ShouldSerializewhispering_available() { return whispering_availableSpecified; }
        private void Resetwhispering_available() { whispering_availableSpecified = false; }

        /// <summary>
        /// Enum under tag 25 written as a varint; reads COACHING_STATUS_NONE when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"coaching_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eCoachingStatus coaching_status
        {
            get { return _coaching_status ?? eCoachingStatus.COACHING_STATUS_NONE; }
            set { _coaching_status = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool coaching_statusSpecified
        {
            get { return _coaching_status != null; }
            set
            {
                if (value == (_coaching_status == null))
                    _coaching_status = value ? this.coaching_status : (eCoachingStatus?)null;
            }
        }
        private bool ShouldSerializecoaching_status() { return coaching_statusSpecified; }
        private void Resetcoaching_status() { coaching_statusSpecified = false; }

        /// <summary>
        /// Optional int under tag 26, varint-encoded; reads 0 when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"interaction_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int interaction_time
        {
            get { return _interaction_time ?? default(int); }
            set { _interaction_time = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool interaction_timeSpecified
        {
            get { return _interaction_time != null; }
            set
            {
                if (value == (_interaction_time == null))
                    _interaction_time = value ? this.interaction_time : (int?)null;
            }
        }
        private bool ShouldSerializeinteraction_time() { return interaction_timeSpecified; }
        private void Resetinteraction_time() { interaction_timeSpecified = false; }

        /// <summary>
        /// Optional boolean under tag 27; reads false when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"threshold", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool threshold
        {
            get { return _threshold ?? default(bool); }
            set { _threshold = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool thresholdSpecified
        {
            get { return _threshold != null; }
            set
            {
                if (value == (_threshold == null))
                    _threshold = value ? this.threshold : (bool?)null;
            }
        }
        private bool ShouldSerializethreshold() { return thresholdSpecified; }
        private void Resetthreshold() { thresholdSpecified = false; }
        /// <summary>
        /// Customer data under tag 28; a null reference is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"customer_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CustomerData customer_data
        {
            get { return _customer_data; }
            set { _customer_data = value; }
        }
        /// <summary>
        /// Optional int under tag 29, varint-encoded; presence is reported by
        /// conversation_time_indicationSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"conversation_time_indication", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int conversation_time_indication
        {
            get { return _conversation_time_indication ?? default(int); }
            set { _conversation_time_indication = value; }
        }
        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool conversation_time_indicationSpecified
        {
            get { return _conversation_time_indication != null; }
            set
            {
                if (value == (_conversation_time_indication == null))
                    _conversation_time_indication = value ? this.conversation_time_indication : (int?)null;
            }
        }
        private bool ShouldSerializeconversation_time_indication() { return conversation_time_indicationSpecified; }
        private void Resetconversation_time_indication() { conversation_time_indicationSpecified = false; }

        /// <summary>
        /// Optional byte array under tag 30, the highest tag in Contact.
        /// </summary>
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"consult_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] consult_id
        {
            get { return _consult_id ?? null; }
            set { _consult_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public bool consult_idSpecified
        {
            get { return _consult_id != null; }
            set
            {
                if (value == (_consult_id == null))
                    _consult_id = value ? this.consult_id : null;
            }
        }
        private bool ShouldSerializeconsult_id() { return consult_idSpecified; }
        private void Resetconsult_id() { consult_idSpecified = false; }

        /// <summary>
        /// Created lazily by protobuf-net to keep fields with tags this contract does not define,
        /// so they can be written back out when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject stores a new extension in the referenced field when
        /// createIfMissing is true, and otherwise returns what is already held, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Nested message with two required byte arrays; it carries its own extension object,
        /// independent of the enclosing contact's.
        /// </summary>
        [Serializable()]
        [ProtoContract(Name = @"ScratchPad")]
        public class ScratchPad : global::ProtoBuf.IExtensible
        {

            private byte[] _scratchpad_id;
            private byte[] _scratchpad_data;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"scratchpad_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] scratchpad_id
            {
                get { return _scratchpad_id; }
                set { _scratchpad_id = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"scratchpad_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] scratchpad_data
            {
                get { return _scratchpad_data; }
                set { _scratchpad_data = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Nested message that pairs a required all-agents flag with a repeated list of agent
        /// numbers.
        /// </summary>
        [Serializable()]
        [ProtoContract(Name = @"Requeued")]
        public class Requeued : global::ProtoBuf.IExtensible
        {

            private bool _requeued_by_all_agents;
            /// <summary>
            /// The list is created with the object and is readonly, so it is never null;
            /// deserialization adds to it rather than replacing it.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _requeued_by_agents = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requeued_by_all_agents", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool requeued_by_all_agents
            {
                get { return _requeued_by_all_agents; }
                set { _requeued_by_all_agents = value; }
            }
            /// <summary>
            /// A repeated int field with no packing option, so each element is written as its own
            /// tagged varint; an empty list writes nothing for tag 2.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"requeued_by_agents", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<int> requeued_by_agents
            {
                get { return _requeued_by_agents; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Nested message with four required members and one optional owner_id that uses the same
        /// nullable presence pattern as Contact.
        /// </summary>
        [Serializable()]
        [ProtoContract(Name = @"FaxSpecific")]
        public class FaxSpecific : global::ProtoBuf.IExtensible
        {

            private byte[] _sender_id;
            private byte[] _received_id;
            private byte[] _sender_name;
            private int? _owner_id;
            private int _nbr_of_pages;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sender_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] sender_id
            {
                get { return _sender_id; }
                set { _sender_id = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"received_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] received_id
            {
                get { return _received_id; }
                set { _received_id = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sender_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] sender_name
            {
                get { return _sender_name; }
                set { _sender_name = value; }
            }
            /// <summary>
            /// Declared as a plain int and required, so the page count is always written, including
            /// 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nbr_of_pages", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int nbr_of_pages
            {
                get { return _nbr_of_pages; }
                set { _nbr_of_pages = value; }
            }
            /// <summary>
            /// Optional under tag 5: reads 0 when unset and is written only when owner_idSpecified
            /// is true.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int owner_id
            {
                get { return _owner_id ?? default(int); }
                set { _owner_id = value; }
            }
            [XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool owner_idSpecified
            {
                get { return _owner_id != null; }
                set
                {
                    if (value == (_owner_id == null))
                        _owner_id = value ? this.owner_id : (int?)null;
                }
            }
            private bool ShouldSerializeowner_id() { return owner_idSpecified; }
            private void Resetowner_id() { owner_idSpecified = false; }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Nested message holding only a required subject byte array, plus its own extension
        /// object.
        /// </summary>
        [Serializable()]
        [ProtoContract(Name = @"EmailSpecific")]
        public class EmailSpecific : global::ProtoBuf.IExtensible
        {

            private byte[] _subject;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] subject
            {
                get { return _subject; }
                set { _subject = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Nested message in which every member is optional: a campaign reference and two nullable
        /// scalars with presence flags.
        /// </summary>
        [Serializable()]
        [ProtoContract(Name = @"OutboundCallSpecific")]
        public class OutboundCallSpecific : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Null means no campaign; DefaultValue(null) on the property keeps it out of the
            /// output when unassigned.
            /// </summary>
            private CampaignData _campaign;
            private bool? _transferred;
            private eOutboundCallResult? _call_result;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"campaign", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public CampaignData campaign
            {
                get { return _campaign; }
                set { _campaign = value; }
            }
            /// <summary>
            /// Reads false when unset; an explicit false is written because transferredSpecified is
            /// then true.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"transferred", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool transferred
            {
                get { return _transferred ?? default(bool); }
                set { _transferred = value; }
            }
            [XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool transferredSpecified
            {
                get { return _transferred != null; }
                set
                {
                    if (value == (_transferred == null))
                        _transferred = value ? this.transferred : (bool?)null;
                }
            }
            private bool ShouldSerializetransferred() { return transferredSpecified; }
            private void Resettransferred() { transferredSpecified = false; }

            /// <summary>
            /// Reads OUTBOUNDCALLRESULT_UNKNOWN when unset; assigning that same value explicitly
            /// makes it present and written.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"call_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public eOutboundCallResult call_result
            {
                get { return _call_result ?? eOutboundCallResult.OUTBOUNDCALLRESULT_UNKNOWN; }
                set { _call_result = value; }
            }
            [XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool call_resultSpecified
            {
                get { return _call_result != null; }
                set
                {
                    if (value == (_call_result == null))
                        _call_result = value ? this.call_result : (eOutboundCallResult?)null;
                }
            }
            private bool ShouldSerializecall_result() { return call_resultSpecified; }
            private void Resetcall_result() { call_resultSpecified = false; }

            /// <summary>
            /// Holds unknown fields for this sub-message separately from those of the enclosing
            /// Contact.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
