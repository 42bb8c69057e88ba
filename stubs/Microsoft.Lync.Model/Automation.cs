// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Extensibility), written from NorviVan's
// calls into it; not Microsoft's SDK.
using System;
using System.Collections.Generic;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Conversation.AudioVideo;

namespace Microsoft.Lync.Model.Extensibility
{
    public enum AutomationModalities
    {
        Audio
    }

    public enum AutomationModalitySettings
    {
    }

    public class Automation
    {
        internal Automation()
        {
        }

        /// <summary>
        /// Adds a conversation with the given participants to the client's conversation manager and
        /// connects its audio/video at once (Connecting, then Connected), as an answered call.
        /// </summary>
        public IAsyncResult BeginStartConversation(AutomationModalities modalities, IEnumerable<string> participantUris, IDictionary<AutomationModalitySettings, object> settings, AsyncCallback callback, object state)
        {
            LyncClient lyncClient = LyncClient.GetClient();

            List<Contact> listContacts = new List<Contact>();
            foreach (string strUri in participantUris)
            {
                listContacts.Add(lyncClient.ContactManager.GetContactByUri(strUri));
            }

            AVModality audioVideo = (AVModality)lyncClient.ConversationManager.AddConversation(lyncClient.Self.Contact, listContacts).Modalities[ModalityTypes.AudioVideo];
            audioVideo.SetState(ModalityState.Connecting);
            audioVideo.SetState(ModalityState.Connected);

            return LyncAsyncResult.Complete(callback, state);
        }

        public void EndStartConversation(IAsyncResult result)
        {
        }
    }
}
