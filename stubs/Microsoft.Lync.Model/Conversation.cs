// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Conversation), written from NorviVan's
// calls into it; not Microsoft's SDK. A conversation has the self participant first, then the
// others; its audio/video modality starts disconnected, and once that is disconnected again the
// conversation ends and is removed.
using System;
using System.Collections.Generic;
using Microsoft.Lync.Model.Conversation.AudioVideo;

#pragma warning disable 67 // events the stand-in never raises

namespace Microsoft.Lync.Model.Conversation
{
    public enum ConversationState
    {
        Created,
        Connected,
        Terminated
    }

    public enum ConversationProperty
    {
        Id,
        Inviter,
        ReplaceConversationId,
        ReplaceCurrentConversationId,
        ConferenceStatus,
        ConferenceInviter
    }

    public enum ConversationAction
    {
        Merge
    }

    /// <summary>
    /// Values start at 1: 0, the default(ConferenceEscalationProgress) LyncConversation starts
    /// from, means no escalation.
    /// </summary>
    public enum ConferenceEscalationProgress
    {
        EscalationWarningNotStarted = 1,
        EscalationWarningStarted,
        F2FDialogRendered,
        F2FDialogStarted,
        WaitingForConferenceToBeEstablished,
        ConferenceEscalationFailed,
        ConferenceEstablished
    }

    public enum ParticipantProperty
    {
        TransferredBy
    }

    public enum ModalityTypes
    {
        AudioVideo,
        InstantMessage
    }

    public enum ModalityState
    {
        Invalid,
        Disconnected,
        Connecting,
        Notified,
        Connected,
        OnHold,
        Disconnecting,
        Forwarding
    }

    public enum ModalityAction
    {
        Connect,
        Disconnect,
        Hold,
        Retrieve,
        Transfer,
        ConsultativeTransfer,
        Forward
    }

    public enum ModalityDisconnectReason
    {
        None
    }

    public enum TransferOptions
    {
        None
    }

    public class ConversationManager
    {
        internal ConversationManager()
        {
        }

        public event EventHandler<ConversationManagerEventArgs> ConversationAdded;
        public event EventHandler<ConversationManagerEventArgs> ConversationRemoved;

        internal Conversation AddConversation(Contact self, IEnumerable<Contact> contacts)
        {
            Conversation conversation = new Conversation(this, self, contacts);
            Raise(ConversationAdded, conversation);
            return conversation;
        }

        internal void RemoveConversation(Conversation conversation)
        {
            Raise(ConversationRemoved, conversation);
        }

        private void Raise(EventHandler<ConversationManagerEventArgs> handler, Conversation conversation)
        {
            if (handler != null)
            {
                handler(this, new ConversationManagerEventArgs(conversation));
            }
        }
    }

    public class ConversationManagerEventArgs : EventArgs
    {
        internal ConversationManagerEventArgs(Conversation conversation)
        {
            Conversation = conversation;
        }

        public Conversation Conversation { get; private set; }
    }

    public class Conversation
    {
        private readonly ConversationManager m_conversationManager;

        internal Conversation(ConversationManager conversationManager, Contact self, IEnumerable<Contact> contacts)
        {
            m_conversationManager = conversationManager;
            State = ConversationState.Created;

            Properties = new Dictionary<ConversationProperty, object>();
            Properties.Add(ConversationProperty.Id, Guid.NewGuid().ToString());

            SelfParticipant = new Participant(this, self, true);
            Participants = new List<Participant>();
            Participants.Add(SelfParticipant);
            foreach (Contact contact in contacts)
            {
                Participants.Add(new Participant(this, contact, false));
            }

            Modalities = new Dictionary<ModalityTypes, Modality>();
            Modalities.Add(ModalityTypes.AudioVideo, new AVModality(this, SelfParticipant));
            Modalities.Add(ModalityTypes.InstantMessage, SelfParticipant.Modalities[ModalityTypes.InstantMessage]);
        }

        public event EventHandler<ParticipantCollectionChangedEventArgs> ParticipantAdded;
        public event EventHandler<ParticipantCollectionChangedEventArgs> ParticipantRemoved;
        public event EventHandler<ConversationStateChangedEventArgs> StateChanged;
        public event EventHandler<ConversationPropertyChangedEventArgs> PropertyChanged;

        public ConversationState State { get; private set; }

        public IDictionary<ConversationProperty, object> Properties { get; private set; }

        public IDictionary<ModalityTypes, Modality> Modalities { get; private set; }

        public IList<Participant> Participants { get; private set; }

        public Participant SelfParticipant { get; private set; }

        /// <summary>
        /// Reports every conversation action as available at any time in this stub, whereas Lync
        /// answers by the conversation's current state and the client's policy.
        /// </summary>
        public bool CanInvoke(ConversationAction action)
        {
            return true;
        }

        /// <summary>
        /// This conversation's remote participants join the given one, which becomes an
        /// established conference; this conversation then ends.
        /// </summary>
        public IAsyncResult BeginMerge(Conversation conversation, ModalityTypes modalityTypes, AsyncCallback callback, object state)
        {
            foreach (Participant participant in Participants)
            {
                if (!participant.IsSelf)
                {
                    Participant added = new Participant(conversation, participant.Contact, false);
                    conversation.Participants.Add(added);
                    EventHandler<ParticipantCollectionChangedEventArgs> addedHandler = conversation.ParticipantAdded;
                    if (addedHandler != null)
                    {
                        addedHandler(conversation, new ParticipantCollectionChangedEventArgs(added));
                    }
                }
            }

            conversation.Properties[ConversationProperty.ConferenceStatus] = ConferenceEscalationProgress.ConferenceEstablished;
            EventHandler<ConversationPropertyChangedEventArgs> handler = conversation.PropertyChanged;
            if (handler != null)
            {
                handler(conversation, new ConversationPropertyChangedEventArgs(ConversationProperty.ConferenceStatus, ConferenceEscalationProgress.ConferenceEstablished));
            }

            IAsyncResult result = LyncAsyncResult.Complete(callback, state);
            End();
            return result;
        }

        public void EndMerge(IAsyncResult result)
        {
        }

        internal void End()
        {
            ConversationState oldState = State;
            State = ConversationState.Terminated;

            EventHandler<ConversationStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new ConversationStateChangedEventArgs(oldState, State));
            }

            m_conversationManager.RemoveConversation(this);
        }
    }

    public class ConversationStateChangedEventArgs : EventArgs
    {
        internal ConversationStateChangedEventArgs(ConversationState oldState, ConversationState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ConversationState OldState { get; private set; }
        public ConversationState NewState { get; private set; }
    }

    public class ConversationPropertyChangedEventArgs : EventArgs
    {
        internal ConversationPropertyChangedEventArgs(ConversationProperty property, object value)
        {
            Property = property;
            Value = value;
        }

        public ConversationProperty Property { get; private set; }
        public object Value { get; private set; }
    }

    public class Participant
    {
        internal Participant(Conversation conversation, Contact contact, bool bIsSelf)
        {
            Contact = contact;
            IsSelf = bIsSelf;
            Properties = new Dictionary<ParticipantProperty, object>();
            Modalities = new Dictionary<ModalityTypes, Modality>();
            Modalities.Add(ModalityTypes.InstantMessage, new InstantMessageModality(conversation, this));
        }

        public Contact Contact { get; private set; }

        public bool IsSelf { get; private set; }

        public IDictionary<ParticipantProperty, object> Properties { get; private set; }

        public IDictionary<ModalityTypes, Modality> Modalities { get; private set; }
    }

    public class ParticipantCollectionChangedEventArgs : EventArgs
    {
        internal ParticipantCollectionChangedEventArgs(Participant participant)
        {
            Participant = participant;
        }

        public Participant Participant { get; private set; }
    }

    public abstract class Modality
    {
        internal Modality(Conversation conversation, Participant participant)
        {
            Conversation = conversation;
            Participant = participant;
            State = ModalityState.Disconnected;
        }

        public event EventHandler<ModalityStateChangedEventArgs> ModalityStateChanged;

        public ModalityState State { get; private set; }

        public Conversation Conversation { get; private set; }

        public Participant Participant { get; private set; }

        internal void SetState(ModalityState newState)
        {
            State = newState;

            EventHandler<ModalityStateChangedEventArgs> handler = ModalityStateChanged;
            if (handler != null)
            {
                handler(this, new ModalityStateChangedEventArgs(newState));
            }
        }
    }

    public class ModalityStateChangedEventArgs : EventArgs
    {
        internal ModalityStateChangedEventArgs(ModalityState newState)
        {
            NewState = newState;
        }

        public ModalityState NewState { get; private set; }
        /// <summary>
        /// Never set, so it stays 0 in this stub, whereas Lync fills in a status code describing
        /// the state change.
        /// </summary>
        public int StatusCode { get; private set; }
    }

    public class InstantMessageModality : Modality
    {
        internal InstantMessageModality(Conversation conversation, Participant participant)
            : base(conversation, participant)
        {
        }

        public event EventHandler<MessageSentEventArgs> InstantMessageReceived;
    }

    public class MessageSentEventArgs : EventArgs
    {
    }
}
