/*
 * Holds a repeated list of Team under tag 1 as a protobuf-net contract, with an extension store
 * for fields it does not map.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"TeamSummary")]
    public class TeamSummary : IExtensible
    {
        private readonly List<Team> _teams = new List<Team>();

        [ProtoMember(1, Name = @"teams", DataFormat = DataFormat.Default)]
        public List<Team> teams
        {
            get { return _teams; }
        }

        /// <summary>
        /// Stays null until GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
