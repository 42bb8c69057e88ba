/*
 * Wraps a repeated list of ContactCode entries under tag 1 as a protobuf-net contract, with an
 * extension store for unmapped fields.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"ContactCodeSummary")]
    public class ContactCodeSummary : IExtensible
    {
        private readonly List<ContactCode> _contact_codes = new List<ContactCode>();

        [ProtoMember(1, Name = @"contact_codes", DataFormat = DataFormat.Default)]
        public List<ContactCode> contact_codes
        {
            get { return _contact_codes; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Creates the extension store on first request only when createIfMissing is true, caching
        /// it in extensionObject for later calls.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
