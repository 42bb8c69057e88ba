/*
 * Protobuf-net message whose single repeated field, tag 1, holds Skill entries; unmapped fields go
 * to the extension store.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"SkillSummary")]
    public class SkillSummary : IExtensible
    {
        /// <summary>
        /// Read-only list filled in place; with no setter, deserializing adds to this same
        /// instance.
        /// </summary>
        private readonly List<Skill> _skills = new List<Skill>();

        [ProtoMember(1, Name = @"skills", DataFormat = DataFormat.Default)]
        public List<Skill> skills
        {
            get { return _skills; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
