/*
 * Defines the protobuf-net contract for an agent record and its nested chat-settings record. The
 * agent record has a required numeric id, optional byte-array text fields, optional flags and
 * counters, and references to summary sub-messages. Each optional scalar sits in a nullable or
 * reference backing field, and null there means "absent". Its public property reads a fallback
 * value when the field is null. A companion Specified property reports presence and can toggle it,
 * and the ShouldSerialize and Reset helpers route through that flag, so only values that were
 * assigned or decoded get written back out. Both classes also keep an extension store so that
 * undeclared fields survive a decode followed by a re-encode.
 */
#pragma warning disable CS1591

namespace IxneNia
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Agent")]
    public partial class Agent : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 is marked required and has no nullable backing field or presence flag, so it is
        /// written on every serialize, including the 0 that a fresh instance holds. It is encoded
        /// as a plain varint, so a negative id takes ten bytes on the wire.
        /// </summary>
        private int _user_id;
        /// <summary>
        /// User_id del agente
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_id
        {
            // The tag numbers in the ProtoMember attributes are what identify each field on the
            // wire. Renaming a property keeps compatibility with existing data, but changing or
            // reusing a tag number does not.
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// Text is carried as raw bytes rather than as strings, so no character encoding is applied
        /// here; callers choose one when they convert. The setter keeps the caller's array
        /// reference and the getter returns that same instance, so later edits to the array change
        /// the message.
        /// </summary>
        private byte[] _user_name;
        /// <summary>
        /// Nombre de usuario del agente
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] user_name
        {
            // The coalesce to null changes nothing: an unset field reads as null, exactly like the
            // backing field.
            get { return _user_name ?? (byte[])null; }
            set { _user_name = value; }
        }
        /// <summary>
        /// Check if value was set for user_name
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool user_nameSpecified
        {
            // Presence is just a null test on the backing field. An empty but non-null array
            // therefore counts as present and is written as a zero-length field.
            get { return _user_name != null; }
            // State changes only when the requested value differs from the current one. Assigning
            // false to a set field nulls it; assigning true to an unset field stores whatever the
            // getter returns. For byte-array fields the getter returns null, so assigning true to
            // an unset one leaves it unset; assign an array to the property itself to make it
            // present.
            set { if (value == (_user_name == null))_user_name = value ? this.user_name : (byte[])null; }
        }
        /// <summary>
        /// protobuf-net and component-model tools find ShouldSerialize and Reset methods by their
        /// names, so these stay private. Reset clears the field by passing false through the
        /// Specified setter.
        /// </summary>
        private bool ShouldSerializeuser_name() { return user_nameSpecified; }
        private void Resetuser_name() { user_nameSpecified = false; }

        /// <summary>
        /// Same presence rules as user_name: null means absent and nothing is written for tag 3.
        /// </summary>
        private byte[] _login_id;
        /// <summary>
        /// Login id del agente
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"login_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] login_id
        {
            get { return _login_id ?? (byte[])null; }
            set { _login_id = value; }
        }
        /// <summary>
        /// Check if value was set for login_id
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool login_idSpecified
        {
            get { return _login_id != null; }
            set { if (value == (_login_id == null))_login_id = value ? this.login_id : (byte[])null; }
        }
        private bool ShouldSerializelogin_id() { return login_idSpecified; }
        private void Resetlogin_id() { login_idSpecified = false; }

        /// <summary>
        /// Unlike every other flag in this file, an unset pc_agent reads as true. A fresh Agent
        /// therefore reports pc_agent as true while pc_agentSpecified is false, and nothing is
        /// written for it. Assigning true explicitly makes it present, and the true value is then
        /// written.
        /// </summary>
        private bool? _pc_agent;
        /// <summary>
        /// Indica si es un agente de tipo jp_pc.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pc_agent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool pc_agent
        {
            get { return _pc_agent ?? true; }
            set { _pc_agent = value; }
        }
        /// <summary>
        /// Check if value was set for pc_agent
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pc_agentSpecified
        {
            get { return _pc_agent != null; }
            // Assigning true here on an unset field copies the getter's fallback, so the stored
            // value becomes true, not false. Assigning false afterwards returns the field to
            // absent, and reads go back to the true fallback.
            set { if (value == (_pc_agent == null))_pc_agent = value ? this.pc_agent : (bool?)null; }
        }
        private bool ShouldSerializepc_agent() { return pc_agentSpecified; }
        private void Resetpc_agent() { pc_agentSpecified = false; }

        /// <summary>
        /// Byte-array field at tag 5 with the usual rules. The setter does not touch
        /// allow_enter_extension or extension_registered; each of those has its own presence.
        /// </summary>
        private byte[] _extension;
        /// <summary>
        /// Extensión asignada al agente.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] extension
        {
            get { return _extension ?? (byte[])null; }
            set { _extension = value; }
        }
        /// <summary>
        /// Check if value was set for extension
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool extensionSpecified
        {
            get { return _extension != null; }
            set { if (value == (_extension == null))_extension = value ? this.extension : (byte[])null; }
        }
        private bool ShouldSerializeextension() { return extensionSpecified; }
        private void Resetextension() { extensionSpecified = false; }

        /// <summary>
        /// An unset value reads as false. Assigning false through the property still makes it
        /// present, so false is then written explicitly instead of being omitted.
        /// </summary>
        private bool? _allow_enter_extension;
        /// <summary>
        /// Se le permite al agente realizar cambio de extensión.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"allow_enter_extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool allow_enter_extension
        {
            get { return _allow_enter_extension ?? false; }
            set { _allow_enter_extension = value; }
        }
        /// <summary>
        /// Check if value was set for allow_enter_extension
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool allow_enter_extensionSpecified
        {
            get { return _allow_enter_extension != null; }
            // Example: on a fresh instance, assigning true to allow_enter_extensionSpecified
            // stores false through the getter's fallback, and the field is then encoded as false.
            // Assigning false to it afterwards nulls the field, and tag 6 is left out again.
            set { if (value == (_allow_enter_extension == null))_allow_enter_extension = value ? this.allow_enter_extension : (bool?)null; }
        }
        private bool ShouldSerializeallow_enter_extension() { return allow_enter_extensionSpecified; }
        private void Resetallow_enter_extension() { allow_enter_extensionSpecified = false; }

        /// <summary>
        /// Tag 7. Nothing here checks the contents of the bytes; any array, including an empty one,
        /// is stored as given.
        /// </summary>
        private byte[] _email_address;
        /// <summary>
        /// Dirección de email
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"email_address", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] email_address
        {
            get { return _email_address ?? (byte[])null; }
            set { _email_address = value; }
        }
        /// <summary>
        /// Check if value was set for email_address
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool email_addressSpecified
        {
            get { return _email_address != null; }
            set { if (value == (_email_address == null))_email_address = value ? this.email_address : (byte[])null; }
        }
        private bool ShouldSerializeemail_address() { return email_addressSpecified; }
        private void Resetemail_address() { email_addressSpecified = false; }

        /// <summary>
        /// Tag 8; absent when null, so an agent with no first name set does not emit the field at
        /// all.
        /// </summary>
        private byte[] _first_name;
        /// <summary>
        /// Primer nombre del agente
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"first_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] first_name
        {
            get { return _first_name ?? (byte[])null; }
            set { _first_name = value; }
        }
        /// <summary>
        /// Check if value was set for first_name
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool first_nameSpecified
        {
            get { return _first_name != null; }
            set { if (value == (_first_name == null))_first_name = value ? this.first_name : (byte[])null; }
        }
        private bool ShouldSerializefirst_name() { return first_nameSpecified; }
        private void Resetfirst_name() { first_nameSpecified = false; }

        /// <summary>
        /// Tag 9; it follows the same null-means-absent rule as the other byte-array fields.
        /// </summary>
        private byte[] _last_name;
        /// <summary>
        /// Apellido del agente
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"last_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] last_name
        {
            get { return _last_name ?? (byte[])null; }
            set { _last_name = value; }
        }
        /// <summary>
        /// Check if value was set for last_name
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool last_nameSpecified
        {
            get { return _last_name != null; }
            set { if (value == (_last_name == null))_last_name = value ? this.last_name : (byte[])null; }
        }
        private bool ShouldSerializelast_name() { return last_nameSpecified; }
        private void Resetlast_name() { last_nameSpecified = false; }

        /// <summary>
        /// Tag 10. The getter returns the stored reference without copying, and a null array reads
        /// back as null.
        /// </summary>
        private byte[] _personnel_number;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"personnel_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] personnel_number
        {
            get { return _personnel_number ?? (byte[])null; }
            set { _personnel_number = value; }
        }
        /// <summary>
        /// Check if value was set for personnel_number
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool personnel_numberSpecified
        {
            get { return _personnel_number != null; }
            set { if (value == (_personnel_number == null))_personnel_number = value ? this.personnel_number : (byte[])null; }
        }
        private bool ShouldSerializepersonnel_number() { return personnel_numberSpecified; }
        private void Resetpersonnel_number() { personnel_numberSpecified = false; }

        /// <summary>
        /// Tag 11; it is stored as bytes like the other text fields, so any parsing of its contents
        /// happens outside this class.
        /// </summary>
        private byte[] _profile;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"profile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] profile
        {
            get { return _profile ?? (byte[])null; }
            set { _profile = value; }
        }
        /// <summary>
        /// Check if value was set for profile
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool profileSpecified
        {
            get { return _profile != null; }
            set { if (value == (_profile == null))_profile = value ? this.profile : (byte[])null; }
        }
        private bool ShouldSerializeprofile() { return profileSpecified; }
        private void Resetprofile() { profileSpecified = false; }

        /// <summary>
        /// Sub-message fields use a plain reference and have no Specified companion. A null
        /// reference is simply not written by protobuf-net, and DefaultValue(null) tells
        /// component-model tools that null is the reset value.
        /// </summary>
        private AgentQueueInteractionSummary _queues;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"queues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AgentQueueInteractionSummary queues
        {
            get { return _queues; }
            set { _queues = value; }
        }

        /// <summary>
        /// This field has the same type as queues but its own tag 13, so the two decode into
        /// separate instances even when their contents match.
        /// </summary>
        private AgentQueueInteractionSummary _queue_settings;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"queue_settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AgentQueueInteractionSummary queue_settings
        {
            get { return _queue_settings; }
            set { _queue_settings = value; }
        }

        /// <summary>
        /// A nested message at tag 14. While it is null, nothing is encoded for it, and reading it
        /// returns null rather than an empty instance.
        /// </summary>
        private AgentInteractionData _direct_fax;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"direct_fax", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AgentInteractionData direct_fax
        {
            get { return _direct_fax; }
            set { _direct_fax = value; }
        }

        /// <summary>
        /// Reads 0 when unset. An explicitly assigned 0 is still written, because presence is
        /// tracked by the nullable rather than by comparison with the default.
        /// </summary>
        private int? _nbr_direct_faxes_waiting;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"nbr_direct_faxes_waiting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nbr_direct_faxes_waiting
        {
            get { return _nbr_direct_faxes_waiting ?? default(int); }
            set { _nbr_direct_faxes_waiting = value; }
        }
        /// <summary>
        /// Check if value was set for nbr_direct_faxes_waiting
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nbr_direct_faxes_waitingSpecified
        {
            get { return _nbr_direct_faxes_waiting != null; }
            set { if (value == (_nbr_direct_faxes_waiting == null))_nbr_direct_faxes_waiting = value ? this.nbr_direct_faxes_waiting : (int?)null; }
        }
        private bool ShouldSerializenbr_direct_faxes_waiting() { return nbr_direct_faxes_waitingSpecified; }
        private void Resetnbr_direct_faxes_waiting() { nbr_direct_faxes_waitingSpecified = false; }

        /// <summary>
        /// Sub-message at tag 16; null leaves it out of the output, just like queues.
        /// </summary>
        private SkillSummary _skills;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SkillSummary skills
        {
            get { return _skills; }
            set { _skills = value; }
        }

        /// <summary>
        /// Sub-message at tag 17. Assigning an instance makes it present; assigning null removes it
        /// from the next encode.
        /// </summary>
        private TeamSummary _teams;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TeamSummary teams
        {
            get { return _teams; }
            set { _teams = value; }
        }

        /// <summary>
        /// The enum is stored as a nullable and written as its integer value in varint form. An
        /// unset field reads as AGENTSTATUS_UNKNOWN, so telling an absent status from an explicit
        /// UNKNOWN requires checking statusSpecified.
        /// </summary>
        private eAgentStatus? _status;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eAgentStatus status
        {
            get { return _status ?? eAgentStatus.AGENTSTATUS_UNKNOWN; }
            set { _status = value; }
        }
        /// <summary>
        /// Check if value was set for status
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool statusSpecified
        {
            get { return _status != null; }
            // Assigning true here on an unset field stores AGENTSTATUS_UNKNOWN, which is then
            // written as an explicit value.
            set { if (value == (_status == null))_status = value ? this.status : (eAgentStatus?)null; }
        }
        private bool ShouldSerializestatus() { return statusSpecified; }
        private void Resetstatus() { statusSpecified = false; }

        /// <summary>
        /// Reads false when unset. Nothing in this class links it to status, so it must be assigned
        /// separately whenever status changes.
        /// </summary>
        private bool? _status_automatically_set;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"status_automatically_set", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool status_automatically_set
        {
            get { return _status_automatically_set ?? default(bool); }
            set { _status_automatically_set = value; }
        }
        /// <summary>
        /// Check if value was set for status_automatically_set
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool status_automatically_setSpecified
        {
            get { return _status_automatically_set != null; }
            set { if (value == (_status_automatically_set == null))_status_automatically_set = value ? this.status_automatically_set : (bool?)null; }
        }
        private bool ShouldSerializestatus_automatically_set() { return status_automatically_setSpecified; }
        private void Resetstatus_automatically_set() { status_automatically_setSpecified = false; }

        /// <summary>
        /// Byte-array detail text at tag 20; null means it is absent, and nothing is encoded for
        /// it.
        /// </summary>
        private byte[] _status_details;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"status_details", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] status_details
        {
            get { return _status_details ?? (byte[])null; }
            set { _status_details = value; }
        }
        /// <summary>
        /// Check if value was set for status_details
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool status_detailsSpecified
        {
            get { return _status_details != null; }
            set { if (value == (_status_details == null))_status_details = value ? this.status_details : (byte[])null; }
        }
        private bool ShouldSerializestatus_details() { return status_detailsSpecified; }
        private void Resetstatus_details() { status_detailsSpecified = false; }

        /// <summary>
        /// Reads 0 when absent, so a 0 taken from an unset field cannot be told apart from an
        /// explicit 0 except through status_pause_idSpecified.
        /// </summary>
        private int? _status_pause_id;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"status_pause_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status_pause_id
        {
            get { return _status_pause_id ?? default(int); }
            set { _status_pause_id = value; }
        }
        /// <summary>
        /// Check if value was set for status_pause_id
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool status_pause_idSpecified
        {
            get { return _status_pause_id != null; }
            set { if (value == (_status_pause_id == null))_status_pause_id = value ? this.status_pause_id : (int?)null; }
        }
        private bool ShouldSerializestatus_pause_id() { return status_pause_idSpecified; }
        private void Resetstatus_pause_id() { status_pause_idSpecified = false; }

        /// <summary>
        /// Plain int32 counter at tag 22. It reads 0 when absent, and any value, including a
        /// negative one, is stored as given.
        /// </summary>
        private int? _status_duration;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"status_duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status_duration
        {
            get { return _status_duration ?? default(int); }
            set { _status_duration = value; }
        }
        /// <summary>
        /// Check if value was set for status_duration
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool status_durationSpecified
        {
            get { return _status_duration != null; }
            set { if (value == (_status_duration == null))_status_duration = value ? this.status_duration : (int?)null; }
        }
        private bool ShouldSerializestatus_duration() { return status_durationSpecified; }
        private void Resetstatus_duration() { status_durationSpecified = false; }

        /// <summary>
        /// Absent reads as 0. Check max_nbr_of_contactsSpecified before treating a 0 as an actual
        /// configured limit.
        /// </summary>
        private int? _max_nbr_of_contacts;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"max_nbr_of_contacts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_nbr_of_contacts
        {
            get { return _max_nbr_of_contacts ?? default(int); }
            set { _max_nbr_of_contacts = value; }
        }
        /// <summary>
        /// Check if value was set for max_nbr_of_contacts
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool max_nbr_of_contactsSpecified
        {
            get { return _max_nbr_of_contacts != null; }
            set { if (value == (_max_nbr_of_contacts == null))_max_nbr_of_contacts = value ? this.max_nbr_of_contacts : (int?)null; }
        }
        private bool ShouldSerializemax_nbr_of_contacts() { return max_nbr_of_contactsSpecified; }
        private void Resetmax_nbr_of_contacts() { max_nbr_of_contactsSpecified = false; }

        /// <summary>
        /// Sub-message at tag 24; null omits it, and nothing here compares its contents with
        /// max_nbr_of_contacts.
        /// </summary>
        private ContactSummary _assigned_contacts;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"assigned_contacts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ContactSummary assigned_contacts
        {
            get { return _assigned_contacts; }
            set { _assigned_contacts = value; }
        }

        /// <summary>
        /// Holds an instance of the nested class declared just below, at tag 25. It uses the same
        /// null-omission rule as the other sub-message references.
        /// </summary>
        private InternalChatSettings _internal_chat_settings;
        /// <summary>
        /// Settings para el chat interno
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false, Name = @"internal_chat_settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public InternalChatSettings internal_chat_settings
        {
            get { return _internal_chat_settings; }
            set { _internal_chat_settings = value; }
        }


        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"InternalChatSettings")]
        public partial class InternalChatSettings : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Tag numbers start again at 1 inside this nested message, because protobuf numbering
            /// applies per message. All four flags read false when unset.
            /// </summary>
            private bool? _is_chat_supervisor;
            /// <summary>
            ///Agente es supervisor de chats ?
            /// </summary>
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"is_chat_supervisor", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool is_chat_supervisor
            {
                get { return _is_chat_supervisor ?? false; }
                set { _is_chat_supervisor = value; }
            }
            /// <summary>
            /// Check if value was set for is_chat_supervisor
            /// </summary>
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool is_chat_supervisorSpecified
            {
                get { return _is_chat_supervisor != null; }
                // Assigning true on an unset field stores false through the getter's fallback and
                // makes it present. Assigning false nulls it again.
                set { if (value == (_is_chat_supervisor == null))_is_chat_supervisor = value ? this.is_chat_supervisor : (bool?)null; }
            }
            private bool ShouldSerializeis_chat_supervisor() { return is_chat_supervisorSpecified; }
            private void Resetis_chat_supervisor() { is_chat_supervisorSpecified = false; }

            /// <summary>
            /// Tag 2 inside the nested message. An explicitly assigned false is written, while an
            /// unset value is omitted even though both read as false.
            /// </summary>
            private bool? _internal_ccchat_allowed;
            /// <summary>
            /// Si esta habilitado puede chatear con grupos de agentes
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"internal_ccchat_allowed", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool internal_ccchat_allowed
            {
                get { return _internal_ccchat_allowed ?? false; }
                set { _internal_ccchat_allowed = value; }
            }
            /// <summary>
            /// Check if value was set for internal_ccchat_allowed
            /// </summary>
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool internal_ccchat_allowedSpecified
            {
                get { return _internal_ccchat_allowed != null; }
                set { if (value == (_internal_ccchat_allowed == null))_internal_ccchat_allowed = value ? this.internal_ccchat_allowed : (bool?)null; }
            }
            private bool ShouldSerializeinternal_ccchat_allowed() { return internal_ccchat_allowedSpecified; }
            private void Resetinternal_ccchat_allowed() { internal_ccchat_allowedSpecified = false; }

            /// <summary>
            /// Tag 3; it follows the same nullable-bool presence pattern as the other flags in this
            /// nested message.
            /// </summary>
            private bool? _internal_directchat_allowed;
            /// <summary>
            /// Si esta habilitado puede chatear con agentes en particular
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"internal_directchat_allowed", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool internal_directchat_allowed
            {
                get { return _internal_directchat_allowed ?? false; }
                set { _internal_directchat_allowed = value; }
            }
            /// <summary>
            /// Check if value was set for internal_directchat_allowed
            /// </summary>
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool internal_directchat_allowedSpecified
            {
                get { return _internal_directchat_allowed != null; }
                set { if (value == (_internal_directchat_allowed == null))_internal_directchat_allowed = value ? this.internal_directchat_allowed : (bool?)null; }
            }
            private bool ShouldSerializeinternal_directchat_allowed() { return internal_directchat_allowedSpecified; }
            private void Resetinternal_directchat_allowed() { internal_directchat_allowedSpecified = false; }

            /// <summary>
            /// Tag 4. Nothing in this class checks this flag against internal_ccchat_allowed; all
            /// four flags are stored independently.
            /// </summary>
            private bool? _ccchat_only_with_supervisor_allowed;
            /// <summary>
            /// Si esta habilitado chatear con supervisores de grupos de chat
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ccchat_only_with_supervisor_allowed", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool ccchat_only_with_supervisor_allowed
            {
                get { return _ccchat_only_with_supervisor_allowed ?? false; }
                set { _ccchat_only_with_supervisor_allowed = value; }
            }
            /// <summary>
            /// Check if value was set for ccchat_only_with_supervisor_allowed
            /// </summary>
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool ccchat_only_with_supervisor_allowedSpecified
            {
                get { return _ccchat_only_with_supervisor_allowed != null; }
                set { if (value == (_ccchat_only_with_supervisor_allowed == null))_ccchat_only_with_supervisor_allowed = value ? this.ccchat_only_with_supervisor_allowed : (bool?)null; }
            }
            private bool ShouldSerializeccchat_only_with_supervisor_allowed() { return ccchat_only_with_supervisor_allowedSpecified; }
            private void Resetccchat_only_with_supervisor_allowed() { ccchat_only_with_supervisor_allowedSpecified = false; }

            /// <summary>
            /// The nested message keeps its own extension store, so unknown fields found inside the
            /// chat settings are retained separately from those of the outer Agent.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// This is an explicit interface implementation that protobuf-net calls.
            /// Extensible.GetExtensionObject creates the store only when createIfMissing is true;
            /// otherwise a message without unknown fields gets null back.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Tag 26. It reads 0 when unset, and its value is stored exactly as assigned; nothing here
        /// compares it with status or status_duration.
        /// </summary>
        private int? _current_pause_reason_duration;
        /// <summary>
        /// Tiempo transcurrido en la razón de pausa actual. Si el estado es pausa y no es pausa automática.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"current_pause_reason_duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current_pause_reason_duration
        {
            get { return _current_pause_reason_duration ?? default(int); }
            set { _current_pause_reason_duration = value; }
        }
        /// <summary>
        /// Check if value was set for current_pause_reason_duration
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool current_pause_reason_durationSpecified
        {
            get { return _current_pause_reason_duration != null; }
            set { if (value == (_current_pause_reason_duration == null))_current_pause_reason_duration = value ? this.current_pause_reason_duration : (int?)null; }
        }
        private bool ShouldSerializecurrent_pause_reason_duration() { return current_pause_reason_durationSpecified; }
        private void Resetcurrent_pause_reason_duration() { current_pause_reason_durationSpecified = false; }

        /// <summary>
        /// Tag 27. It reads false when unset, and an explicitly assigned false is still encoded
        /// because presence comes from the nullable.
        /// </summary>
        private bool? _extension_registered;
        /// <summary>
        /// Si el telefono SIP facilitado por el Gestor esta registrado
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"extension_registered", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool extension_registered
        {
            get { return _extension_registered ?? false; }
            set { _extension_registered = value; }
        }
        /// <summary>
        /// Check if value was set for extension_registered
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool extension_registeredSpecified
        {
            get { return _extension_registered != null; }
            set { if (value == (_extension_registered == null))_extension_registered = value ? this.extension_registered : (bool?)null; }
        }
        private bool ShouldSerializeextension_registered() { return extension_registeredSpecified; }
        private void Resetextension_registered() { extension_registeredSpecified = false; }

        /// <summary>
        /// Holds the fields that a decode met but this class does not declare, so a re-encode
        /// writes them back out instead of dropping them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member for the outer message. It creates the store lazily through the
        /// same helper that the nested class uses.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591
