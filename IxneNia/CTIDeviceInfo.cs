using System;
using ProtoBuf;
using System.Collections.Generic;

namespace IxneNia
{
    /// <summary>
    /// A phone device announced to the CTI service: its id, its extension and the actions it can
    /// perform. The capability list is created up front and read-only, so readers append to it.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"CTIDeviceInfo")]
    public class CTIDeviceInfo : IExtensible
    {
        private byte[] _device_id;

        [ProtoMember(1, IsRequired = true, Name = @"device_id", DataFormat = DataFormat.Default)]
        public byte[] device_id
        {
            get { return _device_id; }
            set { _device_id = value; }
        }

        private byte[] _extension;

        [ProtoMember(2, IsRequired = true, Name = @"extension", DataFormat = DataFormat.Default)]
        public byte[] extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        private readonly List<eCTIAction> _device_capabilities = new List<eCTIAction>();

        [ProtoMember(3, Name = @"device_capabilities", DataFormat = DataFormat.TwosComplement)]
        public List<eCTIAction> device_capabilities
        {
            get { return _device_capabilities; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
