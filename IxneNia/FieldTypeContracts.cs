/*
 * Each class here binds a message name to a CLR type whose only member is its extension store. As
 * a result, such messages can be read, held and written back out while the program never looks
 * inside them.
 */
using System;
using ProtoBuf;

namespace IxneNia
{
    // Messages that other contracts hold as field types. No field of theirs is read or written
    // here, so each one is declared empty; any fields a peer sends are kept in extensionObject.

    [global::System.Serializable, ProtoContract(Name = @"CTIProvider")]
    public class CTIProvider : IExtensible
    {
        /// <summary>
        /// Stays null for a message that arrives with no fields. It is filled as soon as the
        /// serializer meets any field, since every field is unknown to this class.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Implemented explicitly, so the stored fields are reached only through the IExtensible
        /// interface or the Extensible helpers of protobuf-net.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// This Queue is the contract type of this namespace and not a collection. Code that also
    /// imports System.Collections, which has a non-generic Queue, must qualify the name.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"Queue")]
    public class Queue : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, ProtoContract(Name = @"CampaignData")]
    public class CampaignData : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, ProtoContract(Name = @"ContactCode")]
    public class ContactCode : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, ProtoContract(Name = @"ContactProperty")]
    public class ContactProperty : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, ProtoContract(Name = @"Skill")]
    public class Skill : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, ProtoContract(Name = @"Team")]
    public class Team : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, ProtoContract(Name = @"WdsParam")]
    public class WdsParam : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The last of the eight contracts, built like the others. To read a field of any of
            // these types, a member with that field's number would have to be declared on the
            // class.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
