// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Group), written from NorviVan's calls into
// it; not Microsoft's SDK. The stand-in's contact manager has no groups.
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 67 // events the stand-in never raises

namespace Microsoft.Lync.Model.Group
{
    public enum GroupType
    {
        PresenceBuddies
    }

    public class Group : IEnumerable<Contact>
    {
        private readonly List<Contact> m_listContacts = new List<Contact>();

        public event EventHandler<GroupMemberChangedEventArgs> ContactAdded;
        public event EventHandler<GroupMemberChangedEventArgs> ContactRemoved;

        public GroupType Type { get; private set; }

        public IEnumerator<Contact> GetEnumerator()
        {
            return m_listContacts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GroupMemberChangedEventArgs : EventArgs
    {
        public Contact Contact { get; private set; }
    }
}
