/*
 * Wraps one Lync conversation. It subscribes to the conversation, to its audio/video and
 * instant-message modalities, and to its remote participants, turns their raw events into a
 * filtered set of call events, and offers call-control commands on the audio/video modality.
 * Create must run before any other member that touches Lync objects. Audio/video state changes
 * pass through HandleAVModalityStateChanged, which sets direction and parties once through
 * CalculateCallProperties, delays OnHold reports behind a timer, and hides disconnects and
 * termination while a conference is pending or joined. Conference status and inviter arrive as
 * property changes and steer that filtering.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Conversation.AudioVideo;
using AlbezaLogNET10;


namespace NorviVan.Communication.Lync
{
	/// <summary>
	/// Encapsulates the Lync Conversation class and tracks its call state.
	/// </summary>
	internal class LyncConversation : IDisposable
	{
		/// <summary>
		/// Raised from HandleAVModalityStateChanged after its filtering, or from the hold timer's
		/// pool thread with OnHold; the second argument is the new audio/video state.
		/// </summary>
		internal delegate void CallStateChanged(LyncConversation currentConversation, ModalityState newState);

		/// <summary>
		/// Raised when the conversation terminates while audio/video is not disconnected, or when
		/// an audio/video change arrives after termination, unless HasJoinedConference is set.
		/// </summary>
		internal delegate void CallTerminated(LyncConversation currentConversation);

		/// <summary>
		/// Raised each time the ConferenceStatus property changes to ConferenceEstablished.
		/// </summary>
		internal delegate void CallInConference(LyncConversation currentConversation);

		/// <summary>
		/// Raised when audio/video disconnects while the stored conference status is
		/// ConferenceEstablished and HasJoinedConference is false.
		/// </summary>
		internal delegate void CallOutOfConference(LyncConversation currentConversation);


		private Conversation m_conversation;

		/// <summary>
		/// The initial id is read in Create; the current id is read again each time the
		/// conversation reaches Connected, so the two can differ later.
		/// </summary>
		private string m_strInitialConversationId;
		private string m_strCurrentConversationId;

		/// <summary>
		/// New for each wrapper and independent of the Lync ids, so CallHandle stays the same when
		/// the conversation id changes.
		/// </summary>
		private Guid m_guidCallHandle = Guid.NewGuid();

		private AVModality m_audioVideo;
		private InstantMessageModality m_instantMessage;

		private ELyncCallDirection m_eCallDirection;

		private string m_strCallerId;
		private string m_strCalledId;
		private string m_strConnectedId;
		private string m_strTransferredById;
		private bool m_bIsTransferred;

		private string m_strRelatedConversationId;
		private bool m_bIsForwarded;

		/// <summary>
		/// Milliseconds an OnHold state must last with no other audio/video change before listeners
		/// hear of it; used as the timer's due time.
		/// </summary>
		private int m_nOnHoldTimeout;
		private Timer m_timerOnHold;
		/// <summary>
		/// Shared by the state handler and the timer callback, which runs on a pool thread, so it
		/// is read and written only under m_lockOnHold. True means a state change arrived after the
		/// hold timer started, which cancels that report.
		/// </summary>
		private bool m_bHoldStateHandled;
		private readonly object m_lockOnHold = new object();

		/// <summary>
		/// Last ConferenceStatus value seen in a property change; it starts as the enum's default
		/// value.
		/// </summary>
		private ConferenceEscalationProgress m_eConferenceStatus;
		/// <summary>
		/// Filled from the ConferenceInviter property. A non-empty value makes IsInConference true
		/// and makes a later Connecting count as incoming.
		/// </summary>
		private string m_strConferenceInviterId;
		private bool m_bHasJoinedConference;

		/// <summary>
		/// One-shot guards: only the first Notified and the first Connecting set direction and
		/// parties; repeats are dropped with no event.
		/// </summary>
		private bool m_bAlreadyNotified;
		private bool m_bAlreadyConnecting;

		/// <summary>
		/// These events are invoked without a null check, so a handler must be attached before Lync
		/// events can arrive.
		/// </summary>
		internal event CallStateChanged OnCallStateChanged;
		internal event CallTerminated OnCallTerminated;

		internal event CallInConference OnCallInConference;
		internal event CallOutOfConference OnCallOutOfConference;


		#region "Constructors"
		/// <summary>
		/// Constructor.
		/// </summary>
		internal LyncConversation(int nOnHoldTimeout)
		{
			// Only plain defaults are set here; the Lync objects and CreatedTime come from Create.
			this.m_strInitialConversationId = string.Empty;
			this.m_strCurrentConversationId = string.Empty;

			this.m_eCallDirection = ELyncCallDirection.CALL_DIRECTION_UNKNOWN;

			this.m_strCallerId = string.Empty;
			this.m_strCalledId = string.Empty;
			this.m_strConnectedId = string.Empty;
			this.m_strTransferredById = string.Empty;
			this.m_bIsTransferred = false;
			this.m_bIsForwarded = false;
			this.m_strRelatedConversationId = string.Empty;

			this.m_nOnHoldTimeout = nOnHoldTimeout;
			this.m_timerOnHold = null;
			this.m_bHoldStateHandled = false;

			this.m_eConferenceStatus = default(ConferenceEscalationProgress);
			this.m_strConferenceInviterId = string.Empty;

			this.OnHoldPendTransfer = false;
		}

		#endregion

		#region	"Properties"
		/// <summary>
		/// Underlying model property (null if not yet prepared).
		/// </summary>
		internal Conversation UnderlyingModel
		{
			get
			{
				return this.m_conversation;
			}
		}

		/// <summary>
		/// Returns the conversation ID.
		/// </summary>
		internal string ConversationId
		{
			get
			{
				return this.m_strCurrentConversationId;
			}
		}

		/// <summary>
		/// Returns the call handle.
		/// </summary>
		internal string CallHandle
		{
			get
			{
				// Formatted in the default Guid form, 32 hex digits in hyphenated groups.
				return this.m_guidCallHandle.ToString();
			}
		}

		/// <summary>
		/// Returns the call direction.
		/// </summary>
		internal ELyncCallDirection Direction
		{
			get
			{
				return this.m_eCallDirection;
			}
		}

		/// <summary>
		/// Returns the call Caller.
		/// </summary>
		internal string CallerId
		{
			get
			{
				return this.m_strCallerId;
			}
		}

		/// <summary>
		/// Returns the call Called.
		/// </summary>
		internal string CalledId
		{
			get
			{
				return this.m_strCalledId;
			}
		}

		/// <summary>
		/// Returns the connected party.
		/// </summary>
		internal string ConnectedId
		{
			get
			{
				return this.m_strConnectedId;
			}
		}

		/// <summary>
		/// Returns true if the call is transferred.
		/// </summary>
		internal bool IsTransferred
		{
			get
			{
				return this.m_bIsTransferred;
			}
		}

		/// <summary>
		/// Returns the related call handle.
		/// </summary>
		internal string RelatedCallHandle
		{
			get
			{
				// The first read with no related id copies the current id into the field. Later
				// reads keep that value even if the current id changes, unless a transfer in
				// CalculateCallProperties overwrites it.
				if (string.IsNullOrEmpty(this.m_strRelatedConversationId))
				{
					this.m_strRelatedConversationId = this.m_strCurrentConversationId;
				}

				// Returns only the first 30 characters. A 40-character id yields its 30-character
				// prefix; an id shorter than 30 characters, or none, yields an empty string.
				if (string.IsNullOrEmpty(this.m_strRelatedConversationId) == false && this.m_strRelatedConversationId.Length >= 30)
				{
					return this.m_strRelatedConversationId.Substring(0, 30);
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Returns true if the call is forwarded.
		/// </summary>
		internal bool IsForwarded
		{
			get
			{
				return this.m_bIsForwarded;
			}
		}

		/// <summary>
		/// Returns the original caller id (Reference to who initiated the call transfer).
		/// </summary>
		public string TransferredById
		{
			get
			{
				return this.m_strTransferredById;
			}
		}

		/// <summary>
		/// Returns true if the call is part of a conference.
		/// </summary>
		public bool IsInConference
		{
			get
			{
				// Depends only on whether an inviter has been seen, not on ConferenceStatus, so it
				// can be true before the conference is established.
				return string.IsNullOrEmpty(this.m_strConferenceInviterId) == false;
			}
		}

		/// <summary>
		/// Returns true if the call has been joined by user the other added the third into conversation.
		/// </summary>
		public bool HasJoinedConference
		{
			get
			{
				return this.m_bHasJoinedConference;
			}
			set
			{
				this.m_bHasJoinedConference = value;
			}
		}

		/// <summary>
		/// Gets list of conversation participants.
		/// </summary>
		public IList<Participant> Participants
		{
			get
			{
				// The non-empty case returns the conversation's own collection; the empty case
				// returns a new list on every read, so changes to it affect nothing.
				if (this.m_conversation != null && this.m_conversation.Participants != null)
				{
					return this.m_conversation.Participants;
				}
				else
				{
					return new List<Participant>();
				}
			}
		}

		/// <summary>
		/// Returns true if connected to audio part.
		/// </summary>
		internal bool InAudioCall
		{
			get
			{
				// True in every state except Disconnected, so Notified, Connecting and OnHold all
				// count as being in the call.
				return this.m_audioVideo != null && this.m_audioVideo.State != ModalityState.Disconnected;
			}
		}

		/// <summary>
		/// Returns true if connected to the chat part.
		/// </summary>
		internal bool InChat
		{
			get
			{
				return this.m_instantMessage != null && this.m_instantMessage.State != ModalityState.Disconnected;
			}
		}

		/// <summary>
		/// Returns the time the conversation has been created.
		/// </summary>
		internal DateTime CreatedTime { get; private set; }

		/// <summary>
		/// Returns true if call has been put on hold in consequence of waiting for the other call side to await transfer.
		/// </summary>
		internal bool OnHoldPendTransfer { get; set; }
		#endregion

		/// <summary>
		/// Stores the conversation, records its id, attaches all handlers and caches both
		/// modalities; Close and every command depend on the fields set here.
		/// </summary>
		public void Create(Conversation startingConversation)
		{
			// Local time of this call, not the time Lync created the conversation.
			CreatedTime = DateTime.Now;

			this.m_conversation = startingConversation;

			// Without an Id property both ids stay empty until the conversation reaches Connected.
			if (m_conversation.Properties.ContainsKey(ConversationProperty.Id) == true && m_conversation.Properties[ConversationProperty.Id] != null)
			{
				this.m_strCurrentConversationId = (string)m_conversation.Properties[ConversationProperty.Id];
				this.m_strInitialConversationId = this.m_strCurrentConversationId;
			}

			// Only events raised after these subscriptions are seen.
			this.m_conversation.ParticipantAdded += new EventHandler<ParticipantCollectionChangedEventArgs>(m_conversation_ParticipantAdded);
			this.m_conversation.ParticipantRemoved += new EventHandler<ParticipantCollectionChangedEventArgs>(m_conversation_ParticipantRemoved);

			this.m_conversation.StateChanged += new EventHandler<ConversationStateChangedEventArgs>(m_conversation_StateChanged);
			this.m_conversation.PropertyChanged += new EventHandler<ConversationPropertyChangedEventArgs>(m_conversation_PropertyChanged);

			// The as-cast result is dereferenced at once, so the conversation must expose an
			// AVModality here.
			this.m_audioVideo = startingConversation.Modalities[ModalityTypes.AudioVideo] as AVModality;
			this.m_audioVideo.ModalityStateChanged += new EventHandler<ModalityStateChangedEventArgs>(m_audioVideo_ModalityStateChanged);

			// The modality's current state is only logged; it is not passed to
			// HandleAVModalityStateChanged.
			if (startingConversation.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Disconnected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New audio/video call registered (Id = {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));
			}

			// As with audio/video, the conversation must expose an InstantMessageModality, since
			// the result is used unchecked.
			this.m_instantMessage = startingConversation.Modalities[ModalityTypes.InstantMessage] as InstantMessageModality;
			this.m_instantMessage.InstantMessageReceived += new EventHandler<MessageSentEventArgs>(m_instantMessage_InstantMessageReceived);
			this.m_instantMessage.ModalityStateChanged += new EventHandler<ModalityStateChangedEventArgs>(m_instantMessage_ModalityStateChanged);

			if (startingConversation.Modalities[ModalityTypes.InstantMessage].State != ModalityState.Disconnected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New chat session registered (Id = {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));
			}
		}

		/// <summary>
		/// Needs Create to have run, since m_conversation is used unchecked. Removing a freshly
		/// built delegate works because delegate equality compares target and method. Once the
		/// modalities are nulled, a late audio/video event only logs, and the call commands can no
		/// longer run. The hold timer is left for Dispose.
		/// </summary>
		public void Close()
		{
			this.m_conversation.ParticipantAdded -= new EventHandler<ParticipantCollectionChangedEventArgs>(m_conversation_ParticipantAdded);
			this.m_conversation.ParticipantRemoved -= new EventHandler<ParticipantCollectionChangedEventArgs>(m_conversation_ParticipantRemoved);

			this.m_conversation.StateChanged -= new EventHandler<ConversationStateChangedEventArgs>(m_conversation_StateChanged);
			this.m_conversation.PropertyChanged -= new EventHandler<ConversationPropertyChangedEventArgs>(m_conversation_PropertyChanged);

			if (this.m_audioVideo != null)
			{
				if (this.m_audioVideo.State != ModalityState.Disconnected)
				{
					AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call has ended (CH: {0}).", this.CallHandle));
				}

				this.m_audioVideo.ModalityStateChanged -= new EventHandler<ModalityStateChangedEventArgs>(m_audioVideo_ModalityStateChanged);
				this.m_audioVideo = null;
			}

			if (this.m_instantMessage != null)
			{
				if (this.m_instantMessage.State != ModalityState.Disconnected)
				{
					AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Instant messaging has ended (CH: {0}).", this.CallHandle));
				}

				this.m_instantMessage.InstantMessageReceived -= new EventHandler<MessageSentEventArgs>(m_instantMessage_InstantMessageReceived);
				this.m_instantMessage.ModalityStateChanged -= new EventHandler<ModalityStateChangedEventArgs>(m_instantMessage_ModalityStateChanged);
				this.m_instantMessage = null;
			}
		}

		#region	"Call methods"
		public void ConnectAudio()
		{
			// Only Connected counts as already connected; from OnHold or Notified the request
			// still goes on to CanInvoke.
			if (this.m_audioVideo.State == ModalityState.Connected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call already connected (CH: {0}).", this.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.Connect) == true)
			{
				// The Begin/End pair runs asynchronously. The log line below is written when the
				// request is issued, and any failure shows up in EndConnect on the callback
				// thread, not here. The other commands follow the same pattern.
				this.m_audioVideo.BeginConnect((result) =>
				{
					this.m_audioVideo.EndConnect(result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video connected by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for connecting audio/video not available (CH: {0}).", this.CallHandle));
			}
		}

		public void DisconnectAudio()
		{
			// Any state but Disconnected, including Disconnecting, goes on to CanInvoke.
			if (this.m_audioVideo.State == ModalityState.Disconnected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call already disconnected (CH: {0}).", this.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.Disconnect) == true)
			{
				this.m_audioVideo.BeginDisconnect(ModalityDisconnectReason.None, (result) =>
				{
					this.m_audioVideo.EndDisconnect(result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video disconnected by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for disconnecting audio/video not available (CH: {0}).", this.CallHandle));
			}
		}

		/// <summary>
		/// The tone string goes to Lync unchecked and is also written to the log.
		/// </summary>
		public void SendDtmfTones(string strTonesToSend)
		{
			if (this.m_audioVideo.State != ModalityState.Connected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call for sending DTMF tones not connected (CH: {0}).", this.CallHandle));

				return;
			}

			AudioChannel audioChannel = this.m_audioVideo.AudioChannel;

			// Requires both a non-null channel and permission to send; the callback ends the send
			// on the same local channel that started it.
			if (audioChannel != null && audioChannel.CanInvoke(ChannelAction.SendDtmf) == true)
			{
				audioChannel.BeginSendDtmf(strTonesToSend, (result) =>
				{
					audioChannel.EndSendDtmf(result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: DTMF tones sent by command (CH: {0}, tones: {1}).", this.CallHandle, strTonesToSend));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio channel for sending DTMF tones not available (CH: {0}).", this.CallHandle));
			}
		}

		public void Hold()
		{

			// Only a call already OnHold is rejected here; CanInvoke decides for the other states.
			// Listeners learn of the hold later through the hold timer, not from this method.
			if (this.m_audioVideo.State == ModalityState.OnHold)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call already on hold (CH: {0}).", this.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.Hold) == true)
			{
				this.m_audioVideo.BeginHold((result) =>
				{
					this.m_audioVideo.EndHold(result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video put on hold by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for putting audio/video on hold not available (CH: {0}).", this.CallHandle));
			}
		}

		public void Retrieve()
		{
			// Only Connected is rejected as having nothing to retrieve; OnHold and other states go
			// on to CanInvoke.
			if (this.m_audioVideo.State == ModalityState.Connected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call already connected (CH: {0}).", this.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.Retrieve) == true)
			{
				this.m_audioVideo.BeginRetrieve((result) =>
				{
					this.m_audioVideo.EndRetrieve(result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video retrieved from hold by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for retrieving audio/video not available (CH: {0}).", this.CallHandle));
			}
		}

		/// <summary>
		/// This call must be on hold and the destination connected, so the expected order is: hold
		/// this call, connect the destination conversation, then call this method. The
		/// destination's modality is read directly, so Create must have run on it too.
		/// </summary>
		public void ConsultativeTransfer(LyncConversation destinationConversation)
		{
			if (this.m_audioVideo.State != ModalityState.OnHold)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call for consultative transfer not on hold (CH1: {0}).", this.CallHandle));

				return;
			}

			if (destinationConversation.m_audioVideo.State != ModalityState.Connected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call for consultative transfer not connected (CH2: {0}).", destinationConversation.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.ConsultativeTransfer) == true)
			{
				this.m_audioVideo.BeginConsultativeTransfer(destinationConversation.UnderlyingModel, TransferOptions.None, (result) =>
				{
					ModalityState newCurrentState = ModalityState.Invalid;
					IList<string> errorsList = new List<string>();

					this.m_audioVideo.EndConsultativeTransfer(out newCurrentState, out errorsList, result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video consultative transfered by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for consult and transfer not available (CH: {0}).", this.CallHandle));
			}
		}

		public void BlindTransfer(Contact destinationContact)
		{
			// Blind transfer needs a connected call, unlike consultative transfer, which needs
			// this call on hold.
			if (this.m_audioVideo.State != ModalityState.Connected)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call for blind transfer not connected (CH: {0}).", this.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.Transfer) == true)
			{
				this.m_audioVideo.BeginTransfer(destinationContact, TransferOptions.None, (result) =>
				{
					ModalityState newCurrentState = ModalityState.Invalid;
					IList<string> errorsList = new List<string>();

					this.m_audioVideo.EndTransfer(out newCurrentState, out errorsList, result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video remotely transfered by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for remote transfer not available (CH: {0}).", this.CallHandle));
			}
		}

		public void Merge(LyncConversation destinationConversation)
		{
			// Both conversations must allow Merge; otherwise nothing happens and nothing is
			// logged. Only the audio/video modality is merged into the destination conversation.
			if (this.m_conversation.CanInvoke(ConversationAction.Merge) == true && destinationConversation.m_conversation.CanInvoke(ConversationAction.Merge) == true)
			{
				this.m_conversation.BeginMerge(destinationConversation.m_conversation, ModalityTypes.AudioVideo, (result) =>
				{
					this.m_conversation.EndMerge(result);
				}, null);
			}
		}

		public void Forward(Contact destinationContact)
		{
			// Forwarding is only attempted while the call is ringing here (Notified), that is,
			// before it is accepted.
			if (this.m_audioVideo.State != ModalityState.Notified)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video call for forward not in notified state (CH: {0}).", this.CallHandle));

				return;
			}

			if (this.m_audioVideo.CanInvoke(ModalityAction.Forward) == true)
			{
				this.m_audioVideo.BeginForward(destinationContact, (result) =>
				{
					this.m_audioVideo.EndForward(result);
				}, null);

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video forwarded by command (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'W', string.Format(CultureInfo.CurrentCulture, "LYNC: Action for forwarding audio/video not available (CH: {0}).", this.CallHandle));
			}
		}
		#endregion

		#region	"Event handlers"
		/// <summary>
		/// Subscribes to each remote participant's IM modality, but only if it is already active
		/// when they join; a participant whose IM starts later is not subscribed here.
		/// </summary>
		private void m_conversation_ParticipantAdded(object sender, ParticipantCollectionChangedEventArgs e)
		{
			if (e.Participant.IsSelf == false)
			{
				InstantMessageModality IM = e.Participant.Modalities[ModalityTypes.InstantMessage] as InstantMessageModality;

				if (IM != null && IM.State != ModalityState.Disconnected)
				{
					IM.InstantMessageReceived += new EventHandler<MessageSentEventArgs>(m_instantMessage_InstantMessageReceived);
				}
			}
		}

		/// <summary>
		/// Mirrors ParticipantAdded; the handler is removed whatever the IM modality's state, as it
		/// may already be disconnected when the participant leaves.
		/// </summary>
		private void m_conversation_ParticipantRemoved(object sender, ParticipantCollectionChangedEventArgs e)
		{
			if (e.Participant.IsSelf == false)
			{
				InstantMessageModality IM = e.Participant.Modalities[ModalityTypes.InstantMessage] as InstantMessageModality;

				if (IM != null)
				{
					IM.InstantMessageReceived -= new EventHandler<MessageSentEventArgs>(m_instantMessage_InstantMessageReceived);
				}
			}
		}

		private void m_conversation_StateChanged(object sender, ConversationStateChangedEventArgs e)
		{
			if (e.NewState == ConversationState.Connected)
			{
				// Reads the id again on every connect, so ConversationId follows the Lync id while
				// the call handle stays the same.
				this.m_strCurrentConversationId = (string)m_conversation.Properties[ConversationProperty.Id];
			}
			else if (e.OldState == ConversationState.Connected && e.NewState == ConversationState.Created && this.m_strInitialConversationId == this.m_strCurrentConversationId)
			{
				this.m_strInitialConversationId = this.m_strCurrentConversationId;
			}
			else if (e.NewState == ConversationState.Terminated && this.InAudioCall == true)
			{
				// Termination is reported here only while audio/video is not disconnected, and is
				// withheld once the user has joined a conference. HandleAVModalityStateChanged can
				// also raise OnCallTerminated.
				if (this.HasJoinedConference == true)
				{
					AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Call termination suppressed due participating in conference call (CH: {0}).", this.CallHandle));

					return;
				}

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Call terminated (Id: {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));
				this.OnCallTerminated(this);
			}

			// Logged for every conversation state change except the withheld termination, which
			// returns first.
			AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: ConversationState: {0} (Id: {1}, CH: {2}).", e.NewState, this.m_strCurrentConversationId, this.CallHandle));
		}

		private void m_conversation_PropertyChanged(object sender, ConversationPropertyChangedEventArgs e)
		{
			// Null values are ignored, so a property set to null leaves the stored status or
			// inviter as it was.
			if (e.Value != null)
			{
				if (e.Property == ConversationProperty.ConferenceStatus)
				{
					this.m_eConferenceStatus = (ConferenceEscalationProgress)e.Value;

					AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Conference call is in state: {0} (CH: {1}).", this.m_eConferenceStatus.ToString(), this.CallHandle));

					// Only ConferenceEstablished raises OnCallInConference, and each such property
					// change raises it again.
					if (this.m_eConferenceStatus == ConferenceEscalationProgress.ConferenceEstablished)
					{
						this.OnCallInConference(this);
					}
				}
				else if (e.Property == ConversationProperty.ConferenceInviter)
				{
					this.m_strConferenceInviterId = e.Value.ToString();
				}
			}
		}

		private void m_audioVideo_ModalityStateChanged(object sender, ModalityStateChangedEventArgs e)
		{
			HandleAVModalityStateChanged(e.NewState);
		}

		internal void HandleAVModalityStateChanged(ModalityState newState)
		{
			// Any audio/video change marks a pending hold as handled, which cancels a hold report
			// whose timer has not fired yet; the OnHold case below sets it back to false when it
			// starts a new timer.
			lock (this.m_lockOnHold)
			{
				this.m_bHoldStateHandled = true;
			}

			// After Close the modality is null, so a late event is only logged.
			if (this.m_audioVideo == null)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Audio/video modality released (Id: {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));

				return;
			}

			// Once the conversation has terminated, any further audio/video change becomes
			// OnCallTerminated instead of a state event.
			if (this.m_audioVideo.Conversation.State == ConversationState.Terminated)
			{
				if (this.HasJoinedConference == true)
				{
					AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Call termination suppressed due participating in conference call (CH: {0}).", this.CallHandle));

					return;
				}

				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Call terminated (Id: {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));
				this.OnCallTerminated(this);

				return;
			}

			// Enum.GetName returns null for a value the enum does not define, and string.Format
			// prints that as an empty string.
			string strState = Enum.GetName(typeof(ModalityState), newState);

			AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: AVModalityState: {0} (Id: {1}, CH: {2}).", strState, this.m_strCurrentConversationId, this.CallHandle));

			#region	"Notification and call state..."
			switch (newState)
			{
				// Connecting can be reported more than once per call; only the first one sets
				// direction and parties. A known conference inviter means someone else pulled this
				// user in, and an earlier Notified means the user accepts a ringing call, so the
				// call counts as incoming; otherwise the local user is dialling out.
				case ModalityState.Connecting:

					if (this.m_bAlreadyConnecting == true)
					{
						AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Call already connecting therefore supressed (Id: {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));

						return;
					}

					this.m_bAlreadyConnecting = true;

					if (string.IsNullOrEmpty(this.m_strConferenceInviterId) == false || this.m_bAlreadyNotified == true)
					{
						this.m_eCallDirection = ELyncCallDirection.CALL_DIRECTION_INCOMING;
					}
					else
					{
						this.m_eCallDirection = ELyncCallDirection.CALL_DIRECTION_OUTGOING;
					}

					// calculate caller/called properties...
					this.CalculateCallProperties();

					break;

				// Notified means the call is ringing here, so it is always incoming; the flag also
				// makes a later Connecting count as incoming.
				case ModalityState.Notified:

					if (this.m_bAlreadyNotified == true)
					{
						AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Call already notified therefore supressed (Id: {0}, CH: {1}).", this.m_strCurrentConversationId, this.CallHandle));

						return;
					}

					this.m_bAlreadyNotified = true;
					this.m_eCallDirection = ELyncCallDirection.CALL_DIRECTION_INCOMING;

					// calculate caller/called properties...
					this.CalculateCallProperties();

					break;

				case ModalityState.Connected:

					// Once a conference is established, a reconnect is only logged and listeners
					// get no Connected event.
					if (this.m_eConferenceStatus == ConferenceEscalationProgress.ConferenceEstablished)
					{
						AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Connected to a conference call (CH: {0}).", this.CallHandle));

						return;
					}

					break;

				case ModalityState.OnHold:

					// OnHold is not passed on now. If no other audio/video change arrives within
					// m_nOnHoldTimeout ms, the timer callback raises it. Example with 2000 ms: a
					// retrieve at 500 ms sets the flag, and the callback at 2000 ms only clears
					// it, so listeners never see OnHold. With no change by 2000 ms, OnHold is
					// raised from the timer thread.
					lock (this.m_lockOnHold)
					{
						this.m_bHoldStateHandled = false;
						// Each hold disposes and replaces the previous timer; Timeout.Infinite as
						// period makes the timer fire exactly once.
						if (this.m_timerOnHold != null)
						{
							this.m_timerOnHold.Dispose();
						}
						this.m_timerOnHold = new Timer(this.m_timerOnHold_Occured, null, this.m_nOnHoldTimeout, Timeout.Infinite);
					}
					return;


				case ModalityState.Disconnecting:

					// adding a short delay just to handle quicker calls, so that at least notify and connect could happen...
					Thread.SpinWait(1000);

					break;

				case ModalityState.Disconnected:

					// After the user has joined a conference, this leg's disconnect is hidden from
					// listeners.
					if (this.HasJoinedConference == true)
					{
						AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Disconnecting suppressed due participating in conference call (CH: {0}).", this.CallHandle));

						return;
					}

					// While escalation to a conference is pending or has failed, this leg's
					// disconnect is hidden. After the conference is established, listeners get
					// OnCallOutOfConference and then the normal Disconnected event. Any other
					// status falls through to the state event.
					switch (this.m_eConferenceStatus)
					{
						case ConferenceEscalationProgress.EscalationWarningNotStarted:
						case ConferenceEscalationProgress.EscalationWarningStarted:
						case ConferenceEscalationProgress.F2FDialogRendered:
						case ConferenceEscalationProgress.F2FDialogStarted:
						case ConferenceEscalationProgress.WaitingForConferenceToBeEstablished:
						case ConferenceEscalationProgress.ConferenceEscalationFailed:

							AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: Disconnecting of call is being suppressed due to pending conference call (CH: {0}).", this.CallHandle));

							return;

						case ConferenceEscalationProgress.ConferenceEstablished:

							this.OnCallOutOfConference(this);

							break;
					}

					break;
			}

			#endregion

			// Reached for the first Connecting and first Notified, for Connected outside an
			// established conference, for Disconnecting, for any Disconnected that is not hidden,
			// and for every state the switch does not name.
			this.OnCallStateChanged(this, newState);
		}

		private void m_instantMessage_ModalityStateChanged(object sender, ModalityStateChangedEventArgs e)
		{
			// Chat state changes are only logged and never produce call events.
			AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: IMModalityState: {0} (StatusCode: {1}, CH: {2}).", e.NewState, e.StatusCode, this.CallHandle));
		}

		private void m_instantMessage_InstantMessageReceived(object sender, MessageSentEventArgs e)
		{
			// Shared by the conversation's own IM modality and each subscribed remote
			// participant's modality; the sender's participant chooses between the sent and
			// received log lines. The message text is not logged.
			InstantMessageModality InstantMessage = sender as InstantMessageModality;

			if (InstantMessage.Participant.IsSelf == true)
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New instant message sent. (CH: {0}).", this.CallHandle));
			}
			else
			{
				AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "LyncConversation.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New instant message received. (Sender: {0}, CH: {1}).", InstantMessage.Participant.Contact.Uri, this.CallHandle));
			}
		}

		/// <summary>
		/// Occurs when the handling of the modality changed has not occured during the specified timeout.
		/// </summary>
		/// <param name="stateInfo">An object containing application-specific information relevant to the method invoked by this delegate, or null. </param>
		private void m_timerOnHold_Occured(Object stateInfo)
		{
			// Runs once per hold on a pool thread. If a state change arrived after the hold, the
			// flag is cleared and nothing is raised; otherwise OnHold is raised to listeners while
			// the lock is held, and the flag is then set to true.
			lock (this.m_lockOnHold)
			{
				if (this.m_bHoldStateHandled == true)
				{
					this.m_bHoldStateHandled = false;
				}
				else
				{
					this.OnCallStateChanged(this, ModalityState.OnHold);
					this.m_bHoldStateHandled = true;
				}
			}
		}
		#endregion

		#region	"Private methods"
		/// <summary>
		/// Calculates call-specific properties for later use.
		/// </summary>
		private void CalculateCallProperties()
		{
			// Reads the live conversation when called, so the parties reflect the participant list
			// at the first Notified or Connecting; later joins do not update them.
			Participant selfParticipant = this.m_conversation.SelfParticipant;
			Contact conferenceContact;

			// With at most the self participant present and a conference inviter known, the
			// parties come from the conversation's Inviter property instead of the participant
			// list; with neither a remote participant nor an inviter they stay as they are.
			if (this.m_conversation.Participants.Count <= 1 && string.IsNullOrEmpty(this.m_strConferenceInviterId) == false)
			{
				// when this is the case then the conference inviter is the caller...
				conferenceContact = m_conversation.Properties[ConversationProperty.Inviter] as Contact;

				// The Inviter property is cast to Contact and used unchecked, so it must be
				// present in this case; the inviter becomes both the caller and the connected
				// party.
				this.m_strCallerId = conferenceContact.Uri;
				this.m_strCalledId = selfParticipant.Contact.Uri;
				this.m_strConnectedId = this.m_strCallerId;
			}
			else if (this.m_conversation.Participants.Count > 1)
			{
				// Participant[0] is always the inviting participant (for incoming calls) and ...
				// Participant[1] is the other participant (for outgoing calls), ... in an n-way conferencing situation, 
				// a participant would receive the @join message for each participant in the conference each time someone enters or leaves the conference...
				Participant otherParticipant = this.m_conversation.Participants[1];

				// A TransferredBy property on the other participant marks this as a transferred
				// call: the transferring party becomes the logical caller (incoming) or called
				// party (outgoing), while the connected party stays the actual remote participant.
				// The direction set by the state handler is kept.
				if (otherParticipant.Properties.ContainsKey(ParticipantProperty.TransferredBy) == true)
				{
					// The key can be present with a null value; then m_strTransferredById keeps
					// its empty default while the call still counts as transferred.
					if (otherParticipant.Properties[ParticipantProperty.TransferredBy] != null)
					{
						this.m_strTransferredById = otherParticipant.Properties[ParticipantProperty.TransferredBy] as string;
					}

					// Not always available!!! only if this call is transferred...
					if (this.m_conversation.Properties.ContainsKey(ConversationProperty.ReplaceConversationId) == true && this.m_conversation.Properties[ConversationProperty.ReplaceConversationId] != null)
					{
						this.m_strRelatedConversationId = this.m_conversation.Properties[ConversationProperty.ReplaceConversationId] as string;
					}

					// Checked after ReplaceConversationId, so when both are set
					// ReplaceCurrentConversationId wins.
					if (this.m_conversation.Properties.ContainsKey(ConversationProperty.ReplaceCurrentConversationId) == true && this.m_conversation.Properties[ConversationProperty.ReplaceCurrentConversationId] != null)
					{
						this.m_strRelatedConversationId = this.m_conversation.Properties[ConversationProperty.ReplaceCurrentConversationId] as string;
					}

					this.m_bIsTransferred = true;
				}
				else
				{
					this.m_bIsTransferred = false;
				}

				// in order to register incoming/outgoing...

				if (this.m_eCallDirection == ELyncCallDirection.CALL_DIRECTION_OUTGOING)
				{
					// Outgoing example: self S dials and the other participant R answers. Without
					// a transfer this gives caller S, called R, connected R. With TransferredBy T,
					// called becomes T while connected stays R.
					this.m_strCallerId = selfParticipant.Contact.Uri;

					if (this.m_bIsTransferred == true)
					{
						this.m_strCalledId = this.m_strTransferredById;
						this.m_strConnectedId = otherParticipant.Contact.Uri;
					}
					else
					{
						this.m_strCalledId = otherParticipant.Contact.Uri;
						this.m_strConnectedId = this.m_strCalledId;
					}
				}
				else if (this.m_eCallDirection == ELyncCallDirection.CALL_DIRECTION_INCOMING)
				{
					// Incoming mirrors the outgoing case. Without a transfer: caller R, called S,
					// connected R. Transferred by T: caller T, called S, connected R.
					if (this.m_bIsTransferred == true)
					{
						this.m_strCallerId = this.m_strTransferredById;
						this.m_strCalledId = selfParticipant.Contact.Uri;
						this.m_strConnectedId = otherParticipant.Contact.Uri;
					}
					else
					{
						this.m_strCallerId = otherParticipant.Contact.Uri;
						this.m_strCalledId = selfParticipant.Contact.Uri;
						this.m_strConnectedId = this.m_strCallerId;
					}
				}
			}
		}
		#endregion

		#region	"IDisposable"
		public void Dispose()
		{
			// Releases only the hold timer; the event handlers stay attached until Close, so
			// callers need both. A timer callback that has already started may still raise OnHold
			// after this.
			if (this.m_timerOnHold != null)
			{
				this.m_timerOnHold.Dispose();
			}
		}
		#endregion
	}
}
