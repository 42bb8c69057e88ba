// Stand-in for the Lync client SDK (Microsoft.Lync.Model): self, contacts and presence, written
// from NorviVan's calls into it; not Microsoft's SDK.
using System;
using System.Collections.Generic;
using System.Threading;

#pragma warning disable 67 // events the stand-in never raises

namespace Microsoft.Lync.Model
{
    public enum ContactAvailability
    {
        Free,
        FreeIdle,
        Busy,
        DoNotDisturb,
        TemporarilyAway,
        Away,
        Offline
    }

    public enum ContactInformationType
    {
        Availability,
        ActivityId,
        NotesText,
        NotesLocalized
    }

    public enum PublishableContactInformationType
    {
        Availability,
        ActivityId,
        CustomActivityId
    }

    public enum ContactSubscriptionRefreshRate
    {
        High
    }

    /// <summary>
    /// The signed-in user; available (Free) until something else is published.
    /// </summary>
    public class Self
    {
        internal Self()
        {
            Contact = new Contact(string.Empty);
            Contact.SetContactInformation(ContactInformationType.Availability, ContactAvailability.Free);
        }

        public event EventHandler<PhonesChangedEventArgs> PhonesChanged;
        public event EventHandler<ResiliencyModeChangedEventArgs> ResiliencyModeChanged;

        public Contact Contact { get; private set; }

        /// <summary>
        /// Stores each item under the contact information type of the same name (an item with no
        /// such type, CustomActivityId, is dropped) and raises ContactInformationChanged on a pool
        /// thread, as the client raises its events on a thread of its own: the caller notes its
        /// own change only after this returns.
        /// </summary>
        public IAsyncResult BeginPublishContactInformation(IDictionary<PublishableContactInformationType, object> information, AsyncCallback callback, object state)
        {
            List<ContactInformationType> listChanged = new List<ContactInformationType>();
            foreach (KeyValuePair<PublishableContactInformationType, object> item in information)
            {
                ContactInformationType type;
                if (Enum.TryParse(item.Key.ToString(), out type))
                {
                    Contact.SetContactInformation(type, item.Value);
                    listChanged.Add(type);
                }
            }

            ThreadPool.QueueUserWorkItem(o => Contact.RaiseContactInformationChanged(listChanged));
            return LyncAsyncResult.Complete(callback, state);
        }

        public void EndPublishContactInformation(IAsyncResult result)
        {
        }

        /// <summary>
        /// The stand-in has no custom states, in any language.
        /// </summary>
        public IList<CustomAvailabilityState> GetPublishableCustomAvailabilityStates(int nLcid)
        {
            return new List<CustomAvailabilityState>();
        }
    }

    public class Contact
    {
        private readonly Dictionary<ContactInformationType, object> m_dictInformation = new Dictionary<ContactInformationType, object>();

        internal Contact(string strUri)
        {
            Uri = strUri;
            CustomGroups = new List<Group.Group>();
        }

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;
        public event EventHandler<ContactSettingChangedEventArgs> SettingChanged;
        public event EventHandler<UriChangedEventArgs> UriChanged;

        public string Uri { get; internal set; }

        public IList<Group.Group> CustomGroups { get; private set; }

        /// <summary>
        /// Returns null for information never set.
        /// </summary>
        public object GetContactInformation(ContactInformationType type)
        {
            object value;
            m_dictInformation.TryGetValue(type, out value);
            return value;
        }

        internal void SetContactInformation(ContactInformationType type, object value)
        {
            m_dictInformation[type] = value;
        }

        internal void RaiseContactInformationChanged(IList<ContactInformationType> listChanged)
        {
            EventHandler<ContactInformationChangedEventArgs> handler = ContactInformationChanged;
            if (handler != null)
            {
                handler(this, new ContactInformationChangedEventArgs(listChanged));
            }
        }
    }

    /// <summary>
    /// Knows no groups; a contact is made for any URI asked for.
    /// </summary>
    public class ContactManager
    {
        internal ContactManager()
        {
            Groups = new List<Group.Group>();
        }

        public IList<Group.Group> Groups { get; private set; }

        public ContactSubscription CreateSubscription()
        {
            return new ContactSubscription();
        }

        public Contact GetContactByUri(string strUri)
        {
            return new Contact(strUri);
        }
    }

    public class ContactSubscription
    {
        internal ContactSubscription()
        {
            Contacts = new List<Contact>();
        }

        public IList<Contact> Contacts { get; private set; }

        public void AddContact(Contact contact)
        {
            Contacts.Add(contact);
        }

        public void RemoveContact(Contact contact)
        {
            Contacts.Remove(contact);
        }

        public void Subscribe(ContactSubscriptionRefreshRate refreshRate, ContactInformationType[] contactInformationTypes)
        {
        }
    }

    public class LocaleString
    {
        public string Value { get; private set; }
    }

    public class CustomAvailabilityState
    {
        public int Id { get; private set; }
        public string Activity { get; private set; }
    }

    public class ContactInformationChangedEventArgs : EventArgs
    {
        internal ContactInformationChangedEventArgs(IList<ContactInformationType> listChanged)
        {
            ChangedContactInformation = listChanged;
        }

        public IList<ContactInformationType> ChangedContactInformation { get; private set; }
    }

    public class ContactSettingChangedEventArgs : EventArgs
    {
    }

    public class UriChangedEventArgs : EventArgs
    {
    }

    public class PhonesChangedEventArgs : EventArgs
    {
    }

    public class ResiliencyModeChangedEventArgs : EventArgs
    {
    }
}
