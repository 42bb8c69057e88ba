// Stand-in for the Lync client SDK (Microsoft.Lync.Model), written from NorviVan's calls into it;
// not Microsoft's SDK. On Windows the real SDK's Microsoft.Lync.Model.dll can take its place.
// Plain in-process behaviour: one client, signed out until BeginSignIn signs it in; every Begin*
// completes at once and calls its callback, every End* returns.
using System;
using System.Threading;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Extensibility;

#pragma warning disable 67 // events the stand-in never raises

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        Invalid,
        Uninitialized,
        SignedOut,
        SigningIn,
        SignedIn,
        SigningOut
    }

    /// <summary>
    /// The one client of this process.
    /// </summary>
    public class LyncClient
    {
        private static readonly LyncClient s_lyncClient = new LyncClient();

        private LyncClient()
        {
            State = ClientState.SignedOut;
            Self = new Self();
            ContactManager = new ContactManager();
            ConversationManager = new ConversationManager();
        }

        public event EventHandler<CredentialRequestedEventArgs> CredentialRequested;
        public event EventHandler<ClientStateChangedEventArgs> StateChanged;
        public event EventHandler<DelegatorClientCollectionEventArgs> DelegatorClientAdded;
        public event EventHandler<DelegatorClientCollectionEventArgs> DelegatorClientRemoved;
        public event EventHandler ClientDisconnected;
        public event EventHandler<PreferredCapabilitiesChangedEventArgs> CapabilitiesChanged;
        public event EventHandler<SignInDelayedEventArgs> SignInDelayed;

        public ClientState State { get; private set; }

        /// <summary>
        /// Fixed at false in this stub, whereas Lync reports whether the client runs in UI
        /// suppression mode.
        /// </summary>
        public bool InSuppressedMode
        {
            get { return false; }
        }

        public Self Self { get; private set; }

        public ContactManager ContactManager { get; private set; }

        public ConversationManager ConversationManager { get; private set; }

        public static LyncClient GetClient()
        {
            return s_lyncClient;
        }

        public static Automation GetAutomation()
        {
            return new Automation();
        }

        public IAsyncResult BeginInitialize(AsyncCallback callback, object state)
        {
            return LyncAsyncResult.Complete(callback, state);
        }

        public void EndInitialize(IAsyncResult result)
        {
        }

        /// <summary>
        /// Signs in as strUri (the self contact's URI); user name and password are not checked.
        /// </summary>
        public IAsyncResult BeginSignIn(string strUri, string strUserName, string strPassword, AsyncCallback callback, object state)
        {
            Self.Contact.Uri = strUri;
            // Goes straight to SignedIn and raises StateChanged once in this stub, whereas Lync
            // first passes through SigningIn and raises an event for each state.
            SetState(ClientState.SignedIn);
            return LyncAsyncResult.Complete(callback, state);
        }

        public void EndSignIn(IAsyncResult result)
        {
        }

        public IAsyncResult BeginSignOut(AsyncCallback callback, object state)
        {
            // Goes straight to SignedOut with a single StateChanged, whereas Lync first passes
            // through SigningOut.
            SetState(ClientState.SignedOut);
            return LyncAsyncResult.Complete(callback, state);
        }

        public void EndSignOut(IAsyncResult result)
        {
        }

        private void SetState(ClientState newState)
        {
            State = newState;

            EventHandler<ClientStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new ClientStateChangedEventArgs(newState));
            }
        }
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        internal ClientStateChangedEventArgs(ClientState newState)
        {
            NewState = newState;
        }

        public ClientState NewState { get; private set; }
    }

    public enum CredentialRequestedType
    {
        WebTicket
    }

    public class CredentialRequestedEventArgs : EventArgs
    {
        public CredentialRequestedType Type { get; private set; }
        public string UserName { get; private set; }
        public bool CanSavePassword { get; private set; }
        public bool IsPasswordSaved { get; private set; }

        public void Submit(string strUserName, string strPassword, bool bSavePassword)
        {
        }
    }

    public class DelegatorClient
    {
        public string Uri { get; private set; }
    }

    public class DelegatorClientCollectionEventArgs : EventArgs
    {
        public DelegatorClient DelegatorClient { get; private set; }
    }

    public class SignInDelayedEventArgs : EventArgs
    {
        public TimeSpan EstimatedStartDelay { get; private set; }
        public int StatusCode { get; private set; }
    }

    [Flags]
    public enum LyncClientCapabilityTypes
    {
    }

    public class PreferredCapabilitiesChangedEventArgs : EventArgs
    {
        public LyncClientCapabilityTypes PreferredCapabilities { get; private set; }
    }

    public class NotStartedByUserException : Exception
    {
    }

    public class ClientNotFoundException : Exception
    {
    }

    public class NotInitializedException : Exception
    {
    }

    /// <summary>
    /// Result of an action that has already completed.
    /// </summary>
    internal sealed class LyncAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent m_eventCompleted = new ManualResetEvent(true);

        private LyncAsyncResult(object state)
        {
            AsyncState = state;
        }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return m_eventCompleted; }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }

        /// <summary>
        /// Calls the callback (when given) with a completed result and returns that result.
        /// </summary>
        internal static IAsyncResult Complete(AsyncCallback callback, object state)
        {
            IAsyncResult result = new LyncAsyncResult(state);
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }
    }
}
