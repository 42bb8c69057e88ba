// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Conversation.AudioVideo), written from
// NorviVan's calls into it; not Microsoft's SDK. Every action completes at once: the modality
// takes its new state and raises ModalityStateChanged, then the callback is called.
using System;
using System.Collections.Generic;

namespace Microsoft.Lync.Model.Conversation.AudioVideo
{
    public enum ChannelAction
    {
        SendDtmf
    }

    public class AudioChannel
    {
        internal AudioChannel()
        {
        }

        public bool CanInvoke(ChannelAction action)
        {
            return true;
        }

        public IAsyncResult BeginSendDtmf(string strTones, AsyncCallback callback, object state)
        {
            return LyncAsyncResult.Complete(callback, state);
        }

        public void EndSendDtmf(IAsyncResult result)
        {
        }
    }

    public class AVModality : Modality
    {
        internal AVModality(Conversation conversation, Participant participant)
            : base(conversation, participant)
        {
            AudioChannel = new AudioChannel();
        }

        public AudioChannel AudioChannel { get; private set; }

        public bool CanInvoke(ModalityAction action)
        {
            return true;
        }

        /// <summary>
        /// Connecting, then Connected, as an answered call.
        /// </summary>
        public IAsyncResult BeginConnect(AsyncCallback callback, object state)
        {
            SetState(ModalityState.Connecting);
            return Complete(ModalityState.Connected, callback, state);
        }

        public void EndConnect(IAsyncResult result)
        {
        }

        public IAsyncResult BeginDisconnect(ModalityDisconnectReason reason, AsyncCallback callback, object state)
        {
            return Complete(ModalityState.Disconnected, callback, state);
        }

        public void EndDisconnect(IAsyncResult result)
        {
        }

        public IAsyncResult BeginHold(AsyncCallback callback, object state)
        {
            return Complete(ModalityState.OnHold, callback, state);
        }

        public void EndHold(IAsyncResult result)
        {
        }

        public IAsyncResult BeginRetrieve(AsyncCallback callback, object state)
        {
            return Complete(ModalityState.Connected, callback, state);
        }

        public void EndRetrieve(IAsyncResult result)
        {
        }

        /// <summary>
        /// Both calls leave this client: the target's call is disconnected, then this one.
        /// </summary>
        public IAsyncResult BeginConsultativeTransfer(Conversation targetConversation, TransferOptions options, AsyncCallback callback, object state)
        {
            ((AVModality)targetConversation.Modalities[ModalityTypes.AudioVideo]).Complete(ModalityState.Disconnected, null, null);
            return Complete(ModalityState.Disconnected, callback, state);
        }

        public void EndConsultativeTransfer(out ModalityState newState, out IList<string> listErrors, IAsyncResult result)
        {
            newState = State;
            listErrors = new List<string>();
        }

        /// <summary>
        /// The call leaves this client.
        /// </summary>
        public IAsyncResult BeginTransfer(Contact destination, TransferOptions options, AsyncCallback callback, object state)
        {
            return Complete(ModalityState.Disconnected, callback, state);
        }

        public void EndTransfer(out ModalityState newState, out IList<string> listErrors, IAsyncResult result)
        {
            newState = State;
            listErrors = new List<string>();
        }

        /// <summary>
        /// The call leaves this client.
        /// </summary>
        public IAsyncResult BeginForward(Contact destination, AsyncCallback callback, object state)
        {
            return Complete(ModalityState.Disconnected, callback, state);
        }

        public void EndForward(IAsyncResult result)
        {
        }

        /// <summary>
        /// Takes the new state and calls the callback; a disconnected call then ends its
        /// conversation, after the caller has had its result.
        /// </summary>
        private IAsyncResult Complete(ModalityState newState, AsyncCallback callback, object state)
        {
            SetState(newState);
            IAsyncResult result = LyncAsyncResult.Complete(callback, state);

            if (newState == ModalityState.Disconnected)
            {
                Conversation.End();
            }
            return result;
        }
    }
}
