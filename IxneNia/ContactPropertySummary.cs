/*
 * Protobuf-net contract whose only field, tag 1, is a repeated list of ContactProperty, plus an
 * extension store for unmapped fields.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"ContactPropertySummary")]
    public class ContactPropertySummary : IExtensible
    {
        private readonly List<ContactProperty> _Contact_properties = new List<ContactProperty>();

        /// <summary>
        /// The tag 1, not the capitalised Name, is what identifies this field in the binary
        /// encoding.
        /// </summary>
        [ProtoMember(1, Name = @"Contact_properties", DataFormat = DataFormat.Default)]
        public List<ContactProperty> Contact_properties
        {
            get { return _Contact_properties; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
