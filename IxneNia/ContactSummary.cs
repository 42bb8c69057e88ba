/*
 * Carries a repeated list of Contact under tag 1 as a protobuf-net message, keeping any unmapped
 * fields in an extension store.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"ContactSummary")]
    public class ContactSummary : IExtensible
    {
        /// <summary>
        /// Getter-only and set at construction, so an empty message reads as an empty list, never
        /// null.
        /// </summary>
        private readonly List<Contact> _contacts = new List<Contact>();

        [ProtoMember(1, Name = @"contacts", DataFormat = DataFormat.Default)]
        public List<Contact> contacts
        {
            get { return _contacts; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
