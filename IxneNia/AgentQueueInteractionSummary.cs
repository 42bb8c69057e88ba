/*
 * Protobuf-net message holding one repeated field, tag 1, of AgentQueueInteractions, with an
 * extension slot that keeps fields it does not map.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    [global::System.Serializable, ProtoContract(Name = @"AgentQueueInteractionSummary")]
    public class AgentQueueInteractionSummary : IExtensible
    {
        /// <summary>
        /// Created at construction and never replaced, so the getter is never null; callers and the
        /// serializer add to it in place.
        /// </summary>
        private readonly List<AgentQueueInteractions> _queues = new List<AgentQueueInteractions>();

        [ProtoMember(1, Name = @"queues", DataFormat = DataFormat.Default)]
        public List<AgentQueueInteractions> queues
        {
            get { return _queues; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
