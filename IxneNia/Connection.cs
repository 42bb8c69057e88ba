using System;
using ProtoBuf;

namespace IxneNia
{
    /// <summary>
    /// One end of a link: what kind of peer it is, which module and which module version. Sent as
    /// client in a ConnectionRequest and as server in a ConnectionResponse.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"Connection")]
    public class Connection : IExtensible
    {
        private eConnectionType _connection_type;

        [ProtoMember(1, IsRequired = true, Name = @"connection_type", DataFormat = DataFormat.TwosComplement)]
        public eConnectionType connection_type
        {
            get { return _connection_type; }
            set { _connection_type = value; }
        }

        private eModuleType _module_type;

        [ProtoMember(2, IsRequired = true, Name = @"module_type", DataFormat = DataFormat.TwosComplement)]
        public eModuleType module_type
        {
            get { return _module_type; }
            set { _module_type = value; }
        }

        private byte[] _module_version;

        [ProtoMember(3, IsRequired = true, Name = @"module_version", DataFormat = DataFormat.Default)]
        public byte[] module_version
        {
            get { return _module_version; }
            set { _module_version = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
