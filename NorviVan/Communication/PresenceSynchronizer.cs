/*
 * Keeps the user's Lync presence and the agent state held by MelmeviaClientService in step, in
 * both directions. Lync availability changes arrive through m_lyncEndpoint_OnAvailabilityChanged
 * and become Pause, Resume or Logout calls, chosen by activity id and by comma-separated
 * pause-reason lists in Settings.Default. Agent status updates, new contact information and
 * wrap-up events go the other way and set standard or custom Lync states. Pause-reason names and
 * ids come from the table the service publishes, held in m_pauseReasons, and no pause is requested
 * or mirrored before that table arrives. Two one-shot skip flags, armed by the results of outgoing
 * requests, drop the one echo event each request causes so the two sides do not bounce a change
 * back and forth.
 */
using Microsoft.Lync.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AlbezaLogNET10;
using NorviVan.Communication.Lync;
using NorviVan.Properties;
using NorviVan.NortaVo;
using NorviVan.NortaVo.Messages;

namespace NorviVan.Communication
{
   /// <summary>
   /// Reachable only through Instance; its fields stay null until Initialize wires the two
   /// endpoints, so no handler can do useful work before that call.
   /// </summary>
   public sealed class PresenceSynchronizer
    {
        #region Constants

        /// <summary>
        /// Localized display texts of the busy states Lync sets by itself during calls and
        /// conferences; HandleAvailabilityBusy recognises these cases by the activity ids
        /// on-the-phone and in-a-conference instead.
        /// </summary>
        private readonly string[] LYNC_AUTOMATIC_BUSY_STATES = new string[]{ "In a call",
                                                                        "In a conference call",
                                                                        "Am Telefon",
                                                                        "Im Gespräch",
                                                                        "In einer Konferenz",
                                                                        "In gesprek",
                                                                        "In vergadering",
                                                                        "En communication",
                                                                        "En conférence" };
        /// <summary>
        /// Localized display names of the standard presence states, one entry per language.
        /// SetCurrentUserAvailabilityByName tests a configured status text against these arrays in
        /// the order free, busy, meeting, do-not-disturb, be-right-back, off-work, away, using
        /// Enumerable.Contains, which compares exactly and case-sensitively, so 'available' matches
        /// none of them and falls through to the custom-state search.
        /// </summary>
        private readonly string[] LYNC_FREE_STATES = new string[] { "Available", 
                                                 "Verfügbar", 
                                                 "Beschikbaar", 
                                                 "Disponible" };
        private readonly string[] LYNC_BUSY_STATES = new string[] { "Busy", 
                                                 "Beschäftigt", 
                                                 "Bezet", 
                                                 "Ocupé(e)" };
        private readonly string[] LYNC_MEETING_STATES = new string[] { "In a meeting", 
                                                 "In einer Besprechung", 
                                                 "In bijeenkomst", 
                                                 "En réunion" };
        private readonly string[] LYNC_DONOTDISTURB_STATES = new string[] { "Do not disturb", 
                                                 "Nicht stören", 
                                                 "Niet storen", 
                                                 "Ne pas déranger" };
        private readonly string[] LYNC_BERIGHTBACK_STATES = new string[] { "Be right back", 
                                                 "Bin gleich zurück", 
                                                 "Zo terug", 
                                                 "De retour dans quelques minutes" };
        private readonly string[] LYNC_OFFWORK_STATES = new string[] { "Off work", 
                                                 "Nicht bei der Arbeit", 
                                                 "Niet op het werk", 
                                                 "Absent(e) du bureau" };
        private readonly string[] LYNC_AWAY_STATES = new string[] { "Away", 
                                                 "Abwesend", 
                                                 "Afwezig", 
                                                 "Absent(e)" };

        /// <summary>
        /// Activity ids Lync reports alongside an availability value. The handlers compare them
        /// with OrdinalIgnoreCase, and SetCurrentUserAvailability passes them back when setting a
        /// standard state. LYNC_ACTIVITY_FREE also marks a Free availability as the plain state
        /// rather than a custom state built on Free.
        /// </summary>
        private const string LYNC_ACTIVITY_FREE = "Free";
        private const string LYNC_ACTIVITY_PHONE = "on-the-phone";
        private const string LYNC_ACTIVITY_CONFERENCE = "in-a-conference";
        private const string LYNC_ACTIVITY_BUSY = "Busy";
        private const string LYNC_ACTIVITY_MEETING = "in-a-meeting";
        private const string LYNC_ACTIVITY_DO_NOT_DISTURB = "DoNotDisturb";
        private const string LYNC_ACTIVITY_BE_RIGHT_BACK = "BeRightBack";
        private const string LYNC_ACTIVITY_OFF_WORK = "off-work";
        private const string LYNC_ACTIVITY_AWAY = "Away";
        private const string LYNC_ACTIVITY_OFFLINE = "Offline";

        #endregion Constants

        #region Members

        /// <summary>
        /// Agent-side endpoint: it receives pause, resume and logout requests and raises the
        /// status, agent data, pause reason, contact and wrap-up events subscribed in Initialize.
        /// </summary>
        private MelmeviaClientService                  m_melmeviaClientService;
        /// <summary>
        /// Lync-side endpoint: it reports availability changes, returns the current availability
        /// and custom states, and accepts standard and custom presence states.
        /// </summary>
        private LyncEndpoint                          m_lyncEndpoint;
        /// <summary>
        /// One-shot flag set from the result of Pause or Resume. When true, the next agent status
        /// update is dropped and the flag cleared, so the update that answers this class's own
        /// request is not mirrored back to Lync.
        /// </summary>
        private bool                                  m_bSkipUpdateAgentStatus;
        /// <summary>
        /// The same one-shot mechanism for the Lync side: armed by the result of setting presence,
        /// it swallows the next availability change so a presence change made here does not turn
        /// into a pause or resume request.
        /// </summary>
        private bool                                  m_bSkipUpdateAgentAvailability;
        /// <summary>
        /// Pause reasons published by the agent service, replaced whole by OnAgentData or
        /// OnUpdatePauseReasons. While null, Lync availability changes are ignored and pause status
        /// updates are not mirrored, because every name-to-id lookup goes through it.
        /// </summary>
        private UpdatePauseReasonsMessage             m_pauseReasons;
        /// <summary>
        /// Contacts currently known, keyed by contact id; an entry is replaced on new contact
        /// information, marked WRAPUP at wrap-up start and removed at wrap-up stop.
        /// </summary>
        private Dictionary<String, MelmeviaContact>    m_listMelmeviaContacts;

        #endregion Members

        #region Singleton

        /// <summary>
        /// Created lazily by Instance on first access and then kept, since nothing in this class
        /// resets it.
        /// </summary>
        private static PresenceSynchronizer s_Instance = null;

        private PresenceSynchronizer()
        {
        }

        public static PresenceSynchronizer Instance
        {
            get
            {
                // The first caller creates the instance; every later call returns that same
                // object.
                if (s_Instance == null)
                {
                    s_Instance = new PresenceSynchronizer();
                }
                return s_Instance;
            }
        }

        #endregion Singleton

        /// <summary>
        /// Must run before any event arrives: it creates the contact dictionary used by the contact
        /// and wrap-up handlers and stores both endpoints. Each call adds another set of handlers
        /// to the endpoints, so calling it again with the same objects makes every event run twice,
        /// and the new contact dictionary replaces the old one.
        /// </summary>
        internal void Initialize(MelmeviaClientService melmeviaClientService, LyncEndpoint lyncEndpoint)
        {
            m_listMelmeviaContacts = new Dictionary<String, MelmeviaContact>();

            m_melmeviaClientService = melmeviaClientService;
            // Six agent-service events are routed to the private handlers below; each logs and
            // then either updates local state or calls into the Handling region.
            m_melmeviaClientService.OnUpdateAgentStatus        += new MelmeviaClientService.UpdateAgentStatus(m_melmeviaClientService_OnUpdateAgentStatus);
            m_melmeviaClientService.OnAgentData                += new MelmeviaClientService.AgentData(m_melmeviaClientService_OnAgentData);
            m_melmeviaClientService.OnUpdatePauseReasons       += new MelmeviaClientService.UpdatePauseReasons(m_melmeviaClientService_OnUpdatePauseReasons);
            m_melmeviaClientService.OnContactInformation       += new MelmeviaClientService.ContactInformation(m_melmeviaClientService_OnContactInformation);
            m_melmeviaClientService.OnStartWrapUp              += new MelmeviaClientService.StartWrapUp(m_melmeviaClientService_OnStartWrapUp);
            m_melmeviaClientService.OnStopWrapUp               += new MelmeviaClientService.StopWrapUp(m_melmeviaClientService_OnStopWrapUp);

            m_lyncEndpoint = lyncEndpoint;
            // The single Lync event; its handler is the entry point for all Lync-to-agent
            // synchronisation.
            m_lyncEndpoint.OnAvailabilityChanged += new LyncEndpoint.AvailabilityChanged(m_lyncEndpoint_OnAvailabilityChanged);
        }

        /// <summary>
        /// Raised with false when a Lync-driven request to the agent service throws
        /// NortaVoException; this class never raises it with true.
        /// </summary>
        internal event CommunicationWorkflow.MelmeviaClientStateChanged OnMelmeviaClientStateChanged;

        #region Event Handling Interoperability AlbezaLync

        /// <summary>
        /// Event that is raised whenever user's lync availability changed.
        /// </summary>
        /// <param name="newAvailability">User's new availability.</param>
        private void m_lyncEndpoint_OnAvailabilityChanged(ContactAvailability newAvailability, string strActivity, string strActivityId, List<LocaleString> listLocales)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: user's availability changed to {0} (Activity: {1}, ActivityId: {2}).", newAvailability, strActivity, strActivityId));

            // The checks run in a fixed order. The echo skip comes first so its flag is consumed
            // even when synchronisation is disabled or pause reasons are missing; moving it after
            // the other checks would leave it armed and swallow a later, genuine change.
            if (m_bSkipUpdateAgentAvailability)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    "APP: Skip status change because application already requested Lync status change.");
                // Reset because we only have to skip it once.
                m_bSkipUpdateAgentAvailability = false;
                return;
            }

            // With synchronisation off, Lync changes are only logged; the setting is read on every
            // event rather than cached.
            if (!Settings.Default.Synchronize_Presence)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    "APP: Ignoring status change since synchronization of presence is disabled.");
                return;
            }

            // HandleAvailability and every pause path it reaches look names up in m_pauseReasons,
            // so nothing is done until OnAgentData or OnUpdatePauseReasons has filled it.
            if (m_pauseReasons == null)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'w',
                    "APP: Ignoring status change since pause reasons have not been published.");
                return;
            }

            try
            {
                HandleAvailability(newAvailability, strActivity, strActivityId, listLocales);
            }
            catch (NortaVoException)
            {
                // A communication failure with the agent service is reported as the client being
                // disconnected, not rethrown. This assumes a handler is attached to
                // OnMelmeviaClientStateChanged; with none attached the invocation throws.
                OnMelmeviaClientStateChanged(false);
            }
        }

        #endregion Event Handling Interoperability AlbezaLync

        #region Event Handling Interoperability MelmeViaClient

        /// <summary>
        /// Event that is raised whenever user's agent status changes.
        /// </summary>
        /// <param name="message">UpdateAgentStatusMessage</param>
        private void m_melmeviaClientService_OnUpdateAgentStatus(UpdateAgentStatusMessage message)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                String.Format(CultureInfo.CurrentCulture, "VC: Update agent status ({0}).", message.AgentStatus));

            // As on the Lync side, the skip test runs before the settings test, so the one-shot
            // flag is consumed by exactly the next update whether or not synchronisation is
            // enabled.
            if (m_bSkipUpdateAgentStatus)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    "APP: Skip status change because application already requested agent status change.");
                // Reset because we only have to skip it once.
                m_bSkipUpdateAgentStatus = false;
                return;
            }

            if (!Settings.Default.Synchronize_Presence)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    "APP: Ignoring status change since synchronization of presence is disabled.");
                return;
            }            

            // There is no m_pauseReasons guard here: HandleAgentStatusPause checks it itself, and
            // a FREE status needs no pause reasons.
            HandleAgentStatus(message);
        }

        /// <summary>
        /// Event that is raised whenever agent data needs to be updated.
        /// </summary>
        /// <param name="message">Message that contains agent data.</param>
        private void m_melmeviaClientService_OnAgentData(AgentDataMessage message)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            "VC: request to update all agent data received.");
            // Rebuilds the pause-reason table from the agent data, copying each AgentPauseReason's
            // ID and Name into a PauseReason. An empty list still yields a non-null table, which
            // unblocks Lync handling, but then no name can match and only the default pause reason
            // is usable.
            m_pauseReasons = new UpdatePauseReasonsMessage();
            m_pauseReasons.DefaultPauseReasonId = message.DefaultPauseReasonId;
            m_pauseReasons.PauseReasons = new System.Collections.ObjectModel.Collection<PauseReason>();
            foreach (AgentPauseReason entry in message.PauseReasons)
            {
                m_pauseReasons.PauseReasons.Add(new PauseReason() { PauseReasonId = entry.ID, PauseReasonName = entry.Name });
            }
        }

        /// <summary>
        /// Event that is raised whenever pause reasons need to be updated.
        /// </summary>
        /// <param name="message">Message that contains pause reasons.</param>
        private void m_melmeviaClientService_OnUpdatePauseReasons(UpdatePauseReasonsMessage message)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            "VC: request to update pause reasons received.");
            // Stores the message itself as the table, replacing whatever OnAgentData built;
            // whichever of the two events arrives last wins.
            m_pauseReasons = message;
        }

        /// <summary>
        /// Event that is raised whenever contact information is received.
        /// </summary>
        /// <param name="message">Message that contains contact information.</param>
        private void m_melmeviaClientService_OnContactInformation(ContactInformationMessage message)
        {
            // Remove old contact information.
            if (m_listMelmeviaContacts.ContainsKey(message.ContactId))
            {
                // Removal happens before type and status are validated, so a message with an
                // unknown type or status drops the earlier entry for that id and adds nothing.
                m_listMelmeviaContacts.Remove(message.ContactId);
            }

            // Gets contact type information.
            EContactType contactType;
            // Enum.TryParse without the ignoreCase argument is case-sensitive, so the text must
            // match an enum member name exactly; numeric text also parses.
            if (!Enum.TryParse(message.ContactType, out contactType))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'w',
                String.Format(CultureInfo.CurrentCulture, "VC: Contact type is unknown ({0}).", message.ContactType));
                return;
            }

            // Gets contact type group information.
            EContactTypeGroup contactTypeGroup = GetContactTypeGroup(contactType);

            // Gets contact status information.
            EContactStatus contactStatus;
            if (!Enum.TryParse(message.Status, out contactStatus))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'w',
                String.Format(CultureInfo.CurrentCulture, "VC: Contact status is unknown ({0}).", message.Status));
                return;
            }

            // Add new contact.
            m_listMelmeviaContacts.Add(message.ContactId, new MelmeviaContact(message.ContactId,
                                                                            contactType,
                                                                            contactTypeGroup,
                                                                            contactStatus,
                                                                            message.From,
                                                                            message.To));

            // Check whether agent should go into pause.
            HandleContactTypeGroup(contactTypeGroup);
        }

        /// <summary>
        /// Event that is raised whenever wrap up procedure start is received.
        /// </summary>
        /// <param name="message">Message that contains details of wrap up process.</param>
        private void m_melmeviaClientService_OnStartWrapUp(VCStartWrapUpMessage message)
        {
            // Only a known contact gets its status changed; the presence update below runs even
            // when the id is not in the dictionary.
            MelmeviaContact contact = null;
            if (m_listMelmeviaContacts.TryGetValue(message.ContactId, out contact))
            {
                contact.CurrentStatus = EContactStatus.WRAPUP;
            }

            // Presence follows the wrap-up only when both Presence_Handle_WrapUp and
            // Synchronize_Presence are set. The configured Presence_Status_WrapUp text is resolved
            // by SetCurrentUserAvailabilityByName, which arms the Lync skip flag so the resulting
            // Lync change does not come back as a pause.
            if (Settings.Default.Presence_Handle_WrapUp)
            {
                if (Settings.Default.Synchronize_Presence)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state for wrap up ({0}).", Settings.Default.Presence_Status_WrapUp));
                    SetCurrentUserAvailabilityByName(Settings.Default.Presence_Status_WrapUp);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        "APP: Ignoring status change since synchronization of presence is disabled.");
                }
            }
        }

        /// <summary>
        /// Event that is raised whenever wrap up procedure stop is received.
        /// </summary>
        /// <param name="message">Message that contains details of wrap up process.</param>
        private void m_melmeviaClientService_OnStopWrapUp(StopWrapUpMessage message)
        {
            // The contact is forgotten at the end of wrap-up regardless of the presence settings.
            if (m_listMelmeviaContacts.ContainsKey(message.ContactId))
            {
                m_listMelmeviaContacts.Remove(message.ContactId);
            }

            if (Settings.Default.Presence_Handle_WrapUp)
            {
                if (Settings.Default.Synchronize_Presence)
                {
                    // Presence returns to plain Free and then the agent is resumed. When the
                    // endpoint reports success, SetCurrentUserAvailability arms the Lync skip
                    // flag, so the Free event that follows does not reach HandleAvailabilityFree
                    // and call Resume a second time. The result of Resume is not stored, so
                    // m_bSkipUpdateAgentStatus keeps whatever value it had.
                    SetCurrentUserAvailability(ContactAvailability.Free, null);
                    m_melmeviaClientService.Resume(CommunicationWorkflow.UID);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        "APP: Ignoring status change since synchronization of presence is disabled.");
                }
            }
        }
        #endregion Event Handling Interoperability MelmeViaClient

        #region Handling

        /// <summary>
        /// Handles changing user's lync availability: Automatically sets user into
        /// MelmeVia Client pause or does nothing depending on application's settings.
        /// </summary>
        /// <param name="newAvailability">User's new availability.</param>
        private void HandleAvailability(ContactAvailability newAvailability, string strActivity, string strActivityId, List<LocaleString> listLocales)
        {
            // The localized activity text is matched case-insensitively against the published
            // pause-reason names, but the result is used only for FreeIdle. If the text equals a
            // reason's name, that reason's id is used for the idle pause; FirstOrDefault gives
            // null when nothing matches, which selects the default pause reason.
            PauseReason pauseReason = m_pauseReasons.PauseReasons.Where(p => string.Equals(p.PauseReasonName, strActivity, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

            // Each availability goes to its own handler; availability values without a case here
            // are ignored.
            switch (newAvailability)
            {
                case ContactAvailability.Free:
                    HandleAvailabilityFree(strActivityId, listLocales);
                    break;
                case ContactAvailability.FreeIdle:
                    HandleAvailabilityFreeIdle(pauseReason);
                    break;
                case ContactAvailability.Busy:
                    HandleAvailabilityBusy(strActivityId, strActivity, listLocales);
                    break;
                case ContactAvailability.DoNotDisturb:
                    HandleAvailabilityDoNotDisturb(strActivityId, strActivity, listLocales);
                    break;
                case ContactAvailability.TemporarilyAway:
                    HandleAvailabilityTemporarilyAway(strActivityId, strActivity);
                    break;
                case ContactAvailability.Away:
                    HandleAvailabilityAway(strActivityId, strActivity);
                    break;
                case ContactAvailability.Offline:
                    HandleAvailabilityOffline(strActivityId, strActivity);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles lync status called free.
        /// Checks whether application needs to put agent back into ready state.
        /// </summary>
        /// <param name="strActivityId">Activity identifier</param>
        private void HandleAvailabilityFree(string strActivityId, List<LocaleString> listLocales)
        {
            // Only the plain Free activity resumes the agent, and Resume's return value arms the
            // skip flag so the agent's resulting status update is not mirrored back. A Free
            // availability with any other activity id is treated as a custom state and looked up
            // in the custom presence list, which pauses the agent instead.
            if (string.Equals(strActivityId, LYNC_ACTIVITY_FREE, StringComparison.OrdinalIgnoreCase))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Presence status found for {0}.", strActivityId));
                m_bSkipUpdateAgentStatus = m_melmeviaClientService.Resume(CommunicationWorkflow.UID);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Free state not matched ({0}), handling custom presence list.", strActivityId));
                SetAgentIntoPauseByCustomPresenceList(listLocales);
            }
        }

        /// <summary>
        /// Handles lync status called free idle.
        /// Checks whether application needs to put agent into pause.
        /// </summary>
        /// <param name="pauseReason">Pause reason.</param>
        private void HandleAvailabilityFreeIdle(PauseReason pauseReason)
        {
            // Idle becomes a pause only when Lync_IdleAsPause is set; otherwise nothing happens. A
            // pause reason whose name equals the activity text takes precedence over the service's
            // default pause reason.
            if (Settings.Default.Lync_IdleAsPause)
            {
                if (pauseReason != null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling automatic status change when idle (pause reason: {0}).", pauseReason.PauseReasonId));
                    SetAgentIntoPauseById(pauseReason.PauseReasonId);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        "LYNC: Handling automatic status change when idle (default pause reason).");
                    SetAgentIntoDefaultPause();
                }
            }
        }

        /// <summary>
        /// Handles lync status called busy.
        /// Checks whether application needs to put agent into pause.
        /// </summary>
        /// <param name="strActivityId">status detail/ reason. Not localized.</param>
        /// <param name="strActivity">status detail/ reason. Localized.</param>
        private void HandleAvailabilityBusy(string strActivityId, string strActivity, List<LocaleString> listLocales)
        {
            // Lync sets these two activities by itself during calls and conferences, so they never
            // trigger a pause.
            if (string.Equals(strActivityId, LYNC_ACTIVITY_PHONE, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(strActivityId, LYNC_ACTIVITY_CONFERENCE, StringComparison.OrdinalIgnoreCase))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Ignoring status change for automatic busy state (Activity: {0}, ActivityId: {1}).", strActivity, strActivityId));
                return;
            }

            // Busy and meeting both arrive as Busy availability and are told apart by activity id;
            // each has its own enable flag and its own comma-separated list of pause-reason names.
            // If the list names no published reason, SetAgentIntoPause returns false and the agent
            // stays unpaused, since that result is not used here.
            if (string.Equals(strActivityId, LYNC_ACTIVITY_BUSY, StringComparison.OrdinalIgnoreCase))
            {
                if (Settings.Default.Presence_Handle_Busy)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                    SetAgentIntoPause(Settings.Default.PauseReasons_Presence_Busy);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "APP: Ignoring status change for presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                }
            }
            else if (string.Equals(strActivityId, LYNC_ACTIVITY_MEETING, StringComparison.OrdinalIgnoreCase))
            {
                if (Settings.Default.Presence_Handle_Meeting)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                    SetAgentIntoPause(Settings.Default.PauseReasons_Presence_Meeting);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "APP: Ignoring status change for presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                }
            }
            else
            {
                // Any other Busy activity, such as a custom state built on Busy, is looked up in
                // the custom presence list.
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Busy state not matched ({0}), handling custom presence list.", strActivityId));
                SetAgentIntoPauseByCustomPresenceList(listLocales);
            }
        }

        /// <summary>
        /// Handles lync status called do not disturb.
        /// Checks whether application needs to put agent into pause.
        /// </summary>
        private void HandleAvailabilityDoNotDisturb(string strActivityId, string strActivity, List<LocaleString> listLocales)
        {
            // Do-not-disturb follows the same pattern as Busy: the plain activity uses its own
            // flag and list, and any other activity under this availability goes through the
            // custom presence list.
            if (string.Equals(strActivityId, LYNC_ACTIVITY_DO_NOT_DISTURB, StringComparison.OrdinalIgnoreCase))
            {
                if (Settings.Default.Presence_Handle_DoNotDisturb)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                    SetAgentIntoPause(Settings.Default.PauseReasons_Presence_DoNotDisturb);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "APP: Ignoring status change for presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                }
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: DoNotDisturb state not matched ({0}), handling custom presence list.", strActivityId));
                SetAgentIntoPauseByCustomPresenceList(listLocales);
            }
        }

        /// <summary>
        /// Handles lync status called temporarily away.
        /// Checks whether application needs to put agent into pause.
        /// </summary>
        private void HandleAvailabilityTemporarilyAway(string strActivityId, string strActivity)
        {
            // Only the BeRightBack activity is acted on; any other activity under TemporarilyAway
            // is ignored without consulting the custom presence list, unlike the Free, Busy and
            // DoNotDisturb handlers.
            if (string.Equals(strActivityId, LYNC_ACTIVITY_BE_RIGHT_BACK, StringComparison.OrdinalIgnoreCase))
            {
                if (Settings.Default.Presence_Handle_BeRightBack)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                    SetAgentIntoPause(Settings.Default.PauseReasons_Presence_BeRightBack);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "APP: Ignoring status change for presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                }
            }
        }

        /// <summary>
        /// Handles lync status called away.
        /// Checks whether application needs to put agent into pause.
        /// </summary>
        private void HandleAvailabilityAway(string strActivityId, string strActivity)
        {
            // Away covers two activity ids, off-work and Away, each with its own flag and pause
            // list; other activity ids are ignored and the custom presence list is not consulted.
            if (string.Equals(strActivityId, LYNC_ACTIVITY_OFF_WORK, StringComparison.OrdinalIgnoreCase))
            {
                if (Settings.Default.Presence_Handle_OffWork)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                    SetAgentIntoPause(Settings.Default.PauseReasons_Presence_OffWork);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "APP: Ignoring status change for presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                }
            }
            else if (string.Equals(strActivityId, LYNC_ACTIVITY_AWAY, StringComparison.OrdinalIgnoreCase))
            {
                if (Settings.Default.Presence_Handle_Away)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                    SetAgentIntoPause(Settings.Default.PauseReasons_Presence_Away);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "APP: Ignoring status change for presence state {0} (ActivityId: {1}).", strActivity, strActivityId));
                }
            }
        }

        /// <summary>
        /// Handles lync status called offline.
        /// Automatically logs MelmeVia client agent off.
        /// </summary>
        private void HandleAvailabilityOffline(string strActivityId, string strActivity)
        {
            // Going offline logs the agent out with no setting of its own; only the checks in the
            // caller can prevent it, and no skip flag is armed.
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                String.Format(CultureInfo.CurrentCulture, "VC: Logging agent off due changing presence to {0}.", strActivity));
            m_melmeviaClientService.Logout(CommunicationWorkflow.UID);
        }

        /// <summary>
        /// Sets the current agent into pause by default pause reason id.
        /// </summary>
        private void SetAgentIntoDefaultPause()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                String.Format(CultureInfo.CurrentCulture, "VC: Pausing agent using default pause reason ({0}).", m_pauseReasons.DefaultPauseReasonId));
            // The id comes from DefaultPauseReasonId of the published table, which the callers
            // reach only after m_pauseReasons has been set. Pause's result arms the agent-side
            // skip flag.
            m_bSkipUpdateAgentStatus = m_melmeviaClientService.Pause(CommunicationWorkflow.UID, m_pauseReasons.DefaultPauseReasonId);
        }

        /// <summary>
        /// Sets the current agent into pause by pause reason id.
        /// </summary>
        /// <param name="nPauseReasonId">Pause reason identifier.</param>
        private void SetAgentIntoPauseById(int nPauseReasonId)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                String.Format(CultureInfo.CurrentCulture, "VC: Pausing agent using pause reason {0}.", nPauseReasonId));
            // Pause's return value becomes the skip flag: true means the next agent status update
            // is taken as the answer to this request and dropped.
            m_bSkipUpdateAgentStatus = m_melmeviaClientService.Pause(CommunicationWorkflow.UID, nPauseReasonId);
        }

        /// <summary>
        /// Sets the current agent into pause.
        /// </summary>
        /// <param name="pauseReasons">Comma separated pause reasons that should be configured within this application.</param>
        /// <returns>Returns true if matched with pause reason, false otherwise.</returns>
        private bool SetAgentIntoPause(string pauseReasons)
        {
            bool bMatched = false;
            // Entries are tried in list order, trimmed, and matched case-insensitively against the
            // published names; the first hit pauses and stops the loop, so the list order sets the
            // priority. Example: 'Meeting, Busy' with published reasons {3: 'busy'} logs a miss
            // for 'Meeting', then pauses with id 3 and returns true. An empty setting splits into
            // one empty entry, which matches only a reason with an empty name.
            string[] pauseReasonsArray = pauseReasons.Split(',');
            for (int ct = 0; ct < pauseReasonsArray.Length; ct++)
            {
                string entry = pauseReasonsArray[ct];
                PauseReason pauseReason = m_pauseReasons.PauseReasons.Where(p => string.Equals(p.PauseReasonName, entry.Trim(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (pauseReason != null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "VC: One of the pause reasons defined in table ({0}) matched with defined pause reason {1}.", pauseReasons, pauseReason.PauseReasonId));
                    SetAgentIntoPauseById(pauseReason.PauseReasonId);
                    bMatched = true;
                    break;
                }
                else
                {
                    // The miss is logged once for each unmatched entry, before the later entries
                    // are tried.
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "VC: None of the pause reasons defined in table ({0}) matched with defined pause reasons.", pauseReasons));
                }
            }
            return bMatched;
        }

        /// <summary>
        /// Sets the current agent into pause.
        /// </summary>
        private void SetAgentIntoPauseByCustomPresenceList(List<LocaleString> listLocales)
        {
            bool bMatched = false;
            // The outer loop walks the configured custom presence names and the inner loop walks
            // the localized texts Lync reports for the current activity. The first configured name
            // equal, ignoring case, to any localized text selects the pause path, so the list may
            // name a state in any of the languages Lync supplies.
            foreach (string entry in Settings.Default.Custom_Presence_Pause_List)
            {
                foreach (LocaleString localeString in listLocales)
                {                    
                    if (string.Equals(entry, localeString.Value, StringComparison.OrdinalIgnoreCase))
                    {
                        string strPauseReasons = string.Empty;
                        // All localized texts, not only the matching one, are joined into a comma
                        // list with a trailing comma, so a pause reason named in any language can
                        // be picked. Example: texts 'Checking Voicemail' and 'Voicemail' give
                        // 'Checking Voicemail,Voicemail,'; SetAgentIntoPause tries each in turn,
                        // and the trailing empty entry matches only an empty reason name.
                        foreach (LocaleString localeString2 in listLocales)
                        {
                            strPauseReasons += localeString2.Value + ",";
                        }

                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            String.Format(CultureInfo.CurrentCulture, "APP: Custom presence state found in list ({0}).", entry));
                        bMatched = SetAgentIntoPause(strPauseReasons);

                        // if nothing matched then use default.
                        if (!bMatched)
                        {
                            SetAgentIntoDefaultPause();
                        }

                        // Set to true even when SetAgentIntoPause failed, because the default
                        // pause was applied instead; this stops both loops and suppresses the
                        // not-found log below.
                        bMatched = true;
                        break;
                    }
                }

                if (bMatched)
                {
                    break;
                }
            }

            // Sets current custom presence list in log file.
            if (!bMatched)
            {
                // Reached when no configured name equals any localized text; the agent's state is
                // then left unchanged.
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "APP: Custom presence state not found in matching list ({0}).", Settings.Default.Custom_Presence_Pause_List));
            }
        }

        /// <summary>
        /// Matches a text entry with a list of entries.
        /// </summary>
        /// <param name="strEntry">Current text entry.</param>
        /// <param name="strList">List of entries.</param>
        /// <returns>Returns whether the current text entry is contained in the list of entries.</returns>
        private static bool MatchEntryWithList(String strEntry, String strList)
        {
            bool bMatched = false;
            // The list is split on commas and each entry is trimmed before a case-insensitive
            // comparison, so 'Lunch' matches ' lunch , Break'. An empty list string yields one
            // empty entry, which matches only an empty name.
            foreach (String entry in strList.Split(','))
            {
                if (string.Equals(strEntry, entry.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    bMatched = true;
                    break;
                }
            }
            return bMatched;
        }

        /// <summary>
        /// Sets the user availability based on a custom presence list if the status of the user contains one of the custom entries.
        /// For example: A busy user automatically sets the presence to Busy Reason: Checking Voicemail.
        /// </summary>
        /// <param name="strPauseReasonName">Current language's pause reason name.</param>
        /// <returns>Returns whether the presence has been set on Lync.</returns>
        private bool SetCustomUserAvailabilityByCustomPresenceList(String strPauseReasonName)
        {
            bool bMatched = false;
            // A pause-reason name reaches Lync custom states only if it is also in
            // Custom_Presence_Pause_List. The search stops at the first equal entry and returns
            // what SetCustomUserAvailabilityByName reports, so false covers both a name missing
            // from the list and a listed name with no matching custom state.
            foreach (string entry in Settings.Default.Custom_Presence_Pause_List)
            {
                if (string.Equals(entry, strPauseReasonName, StringComparison.OrdinalIgnoreCase))
                {
                    bMatched = SetCustomUserAvailabilityByName(strPauseReasonName);
                    break;
                }
            }

            return bMatched;
        }

        /// <summary>
        /// Sets the current user's availability.
        /// </summary>
        /// <param name="newState">New availability state.</param>
        /// <param name="activityId">new activity</param>
        internal void SetCurrentUserAvailability(ContactAvailability newState, string activityId)
        {
            // Empty and null activity ids are both passed on as null. The endpoint's return value
            // arms the Lync skip flag, so the availability change this causes is not sent back to
            // the agent service.
            if (string.IsNullOrEmpty(activityId))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Changing user presence to {0}.", newState));
                m_bSkipUpdateAgentAvailability = m_lyncEndpoint.SetCurrentUserAvailability(newState, null);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Changing user presence to {0}({1}).", newState, activityId));
                m_bSkipUpdateAgentAvailability = m_lyncEndpoint.SetCurrentUserAvailability(newState, activityId);
            }
        }

        /// <summary>
        /// Sets the current user's availability by name.
        /// </summary>
        /// <param name="strStatusText">Status name.</param>
        private void SetCurrentUserAvailabilityByName(String strStatusText)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Handling user presence by matching a name ({0}).", strStatusText));

            // A null or empty status text is only logged; nothing is changed.
            if (!string.IsNullOrEmpty(strStatusText))
            {
                // Categories are tested in a fixed order, and the first array containing the exact
                // text decides the state and activity id. Example: 'Nicht stören' is in
                // LYNC_DONOTDISTURB_STATES, giving DoNotDisturb with activity DoNotDisturb; 'En
                // réunion' gives Busy with in-a-meeting.
                if (LYNC_FREE_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the free states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.Free, null);
                }
                else if (LYNC_BUSY_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the busy states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.Busy, LYNC_ACTIVITY_BUSY);
                }
                else if (LYNC_MEETING_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the meeting states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.Busy, LYNC_ACTIVITY_MEETING);
                }
                else if (LYNC_DONOTDISTURB_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the do-not-disturb states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.DoNotDisturb, LYNC_ACTIVITY_DO_NOT_DISTURB);
                }
                else if (LYNC_BERIGHTBACK_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the be-right-back states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.TemporarilyAway, LYNC_ACTIVITY_BE_RIGHT_BACK);
                }
                else if (LYNC_OFFWORK_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the off-work states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.Away, LYNC_ACTIVITY_OFF_WORK);
                }
                else if (LYNC_AWAY_STATES.Contains(strStatusText))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state matched with one of the away states ({0}).", strStatusText));
                    SetCurrentUserAvailability(ContactAvailability.Away, LYNC_ACTIVITY_AWAY);
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Presence state not matched with predefined states ({0}).", strStatusText));
                    // Any other text is tried as the activity name of a Lync custom presence
                    // state; the result is not used here, and when nothing matches the presence
                    // stays as it is.
                    SetCustomUserAvailabilityByName(strStatusText);
                }
            }
        }

        /// <summary>
        /// Tries to find a custom user availability and sets it on Lync.
        /// </summary>
        /// <param name="strStatusText">Status name.</param>
        /// <returns>Returns whether a matching custom state has been set.</returns>
        private bool SetCustomUserAvailabilityByName(String strStatusText)
        {
            bool bMatched = false;

            // Sets the availability according custom presence.
            IList<CustomAvailabilityState> listCustomAvailabilityState = m_lyncEndpoint.GetAllCustomPresenceStates();
            // The full set of custom states is fetched on every call and searched for an activity
            // text equal to the status text, ignoring case; the first hit is applied by its id.
            foreach (CustomAvailabilityState entry in listCustomAvailabilityState)
            {
                if (String.Equals(entry.Activity, strStatusText, StringComparison.OrdinalIgnoreCase))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "LYNC: Changing user presence to a custom state: {0}.", entry.Activity));
                    m_lyncEndpoint.SetCustomPresenceState(entry.Id);
                    bMatched = true;
                    break;
                }
            }
            // The flag is assigned rather than only set, so a search without a hit also clears a
            // Lync skip flag that was still armed.
            m_bSkipUpdateAgentAvailability = bMatched;
            return bMatched;
        }

        /// <summary>
        /// Handles agent status changes.
        /// </summary>
        /// <param name="message">Agent status changes message.</param>
        private void HandleAgentStatus(UpdateAgentStatusMessage message)
        {
            EAgentStatus agentStatus;
            // An empty status is treated as UNKNOWN, which the switch below ignores.
            if (String.IsNullOrEmpty(message.AgentStatus))
            {
                agentStatus = EAgentStatus.UNKNOWN;
            }
            else if (!Enum.TryParse(message.AgentStatus, out agentStatus))
            {
                // An unparseable status is logged and dropped before Lync is queried.
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'w',
                    String.Format(CultureInfo.CurrentCulture, "VC: Agent Update Status {0} not expected.", message.AgentStatus));
                return;
            }

            string strActualStatus = String.Empty;
            // The current Lync availability and activity text are read once and handed to the FREE
            // handler, which decides from them whether any change is needed.
            ContactAvailability availability = m_lyncEndpoint.GetCurrentUserAvailability(out strActualStatus);
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                String.Format(CultureInfo.CurrentCulture, "LYNC: Current Lync statii (Availability: {0}, Activity: {1}).", availability, strActualStatus));

            // Only FREE and PAUSE change presence; LOGGEDOFF and every other status, including
            // UNKNOWN, leave Lync as it is.
            switch (agentStatus)
            {
                case EAgentStatus.FREE:
                    HandleAgentStatusFree(availability, strActualStatus);
                    break;
                case EAgentStatus.LOGGEDOFF:
                    // Only Lync-based logout allowed.
                    break;
                case EAgentStatus.PAUSE:
                    HandleAgentStatusPause(message);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets users status to free.
        /// </summary>
        /// <param name="availability">Current availability.</param>
        /// <param name="activityId">Current activity.</param>
        private void HandleAgentStatusFree(ContactAvailability availability, string activityId)
        {
            // && binds tighter than ||, so presence is set to Free when Lync is neither Free nor
            // FreeIdle, or when it is Free with an activity other than Free. Examples:
            // Busy/on-the-phone is changed to Free; FreeIdle is kept; Free with a custom activity
            // is reset to plain Free; plain Free is left alone.
            if (availability != ContactAvailability.Free && availability != ContactAvailability.FreeIdle ||
                availability == ContactAvailability.Free && !string.Equals(activityId, LYNC_ACTIVITY_FREE, StringComparison.OrdinalIgnoreCase))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Setting user availability to {0}.", ContactAvailability.Free));
                SetCurrentUserAvailability(ContactAvailability.Free, null);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                    String.Format(CultureInfo.CurrentCulture, "LYNC: Ignoring presence change due to exception list ({0}, {1}).", ContactAvailability.Free, ContactAvailability.FreeIdle));
            }
        }

        /// <summary>
        /// Sets users status according pause reason.
        /// </summary>
        /// <param name="message">Agent status changes message.</param>
        private void HandleAgentStatusPause(UpdateAgentStatusMessage message)
        {
            // Pause reasons are needed to turn the id in StatusDetails into a name; until they are
            // published, the pause is not mirrored.
            if (m_pauseReasons == null)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'w',
                    "APP: pause reasons have not been published yet.");
                return;
            }

            bool bMatched = false;
            // An empty StatusDetails means no reason id was given; then nothing changes, not even
            // the default pause presence below, which sits inside this block.
            if (!String.IsNullOrEmpty(message.StatusDetails))
            {
                // StatusDetails is read as an invariant-culture integer and compared with each
                // PauseReasonId; int.Parse runs inside the predicate, once for each reason tested.
                PauseReason pauseReason = m_pauseReasons.PauseReasons.Where(p => p.PauseReasonId == int.Parse(message.StatusDetails, CultureInfo.InvariantCulture)).FirstOrDefault();
                if (pauseReason != null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                        String.Format(CultureInfo.CurrentCulture, "VC: Pause reason with identifer {0} found (name: {1}).", message.StatusDetails, pauseReason.PauseReasonName));
                    // The name is tested against the configured lists in the order busy, meeting,
                    // do-not-disturb, be-right-back, off-work, away, and the first list that is
                    // enabled and contains the name decides. Example: name 'Lunch' with
                    // PauseReasons_Presence_Away set to 'Break, Lunch' and no earlier list naming
                    // it sets Away with activity Away.
                    if (Settings.Default.Presence_Handle_Busy && MatchEntryWithList(pauseReason.PauseReasonName, Settings.Default.PauseReasons_Presence_Busy))
                    {
                        SetCurrentUserAvailability(ContactAvailability.Busy, LYNC_ACTIVITY_BUSY);
                        bMatched = true;
                    }
                    else if (Settings.Default.Presence_Handle_Meeting && MatchEntryWithList(pauseReason.PauseReasonName, Settings.Default.PauseReasons_Presence_Meeting))
                    {
                        SetCurrentUserAvailability(ContactAvailability.Busy, LYNC_ACTIVITY_MEETING);
                        bMatched = true;
                    }
                    else if (Settings.Default.Presence_Handle_DoNotDisturb && MatchEntryWithList(pauseReason.PauseReasonName, Settings.Default.PauseReasons_Presence_DoNotDisturb))
                    {
                        SetCurrentUserAvailability(ContactAvailability.DoNotDisturb, LYNC_ACTIVITY_DO_NOT_DISTURB);
                        bMatched = true;
                    }
                    else if (Settings.Default.Presence_Handle_BeRightBack && MatchEntryWithList(pauseReason.PauseReasonName, Settings.Default.PauseReasons_Presence_BeRightBack))
                    {
                        SetCurrentUserAvailability(ContactAvailability.TemporarilyAway, LYNC_ACTIVITY_BE_RIGHT_BACK);
                        bMatched = true;
                    }
                    else if (Settings.Default.Presence_Handle_OffWork && MatchEntryWithList(pauseReason.PauseReasonName, Settings.Default.PauseReasons_Presence_OffWork))
                    {
                        SetCurrentUserAvailability(ContactAvailability.Away, LYNC_ACTIVITY_OFF_WORK);
                        bMatched = true;
                    }
                    else if (Settings.Default.Presence_Handle_Away && MatchEntryWithList(pauseReason.PauseReasonName, Settings.Default.PauseReasons_Presence_Away))
                    {
                        SetCurrentUserAvailability(ContactAvailability.Away, LYNC_ACTIVITY_AWAY);
                        bMatched = true;
                    }
                    else
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB",
                            "PresenceSynchronizer.cs", 'i',
                            String.Format(CultureInfo.CurrentCulture, "VC: Pause reason (name '{0}') not matched with any of the defined lists.",
                            pauseReason.PauseReasonName));
                        // A name on none of the lists may still map to a Lync custom state through
                        // the custom presence list.
                        bMatched = SetCustomUserAvailabilityByCustomPresenceList(pauseReason.PauseReasonName);
                    }
                }
                else
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'w',
                        String.Format(CultureInfo.CurrentCulture, "VC: Pause reason with identifer {0} not found.", message.StatusDetails));
                }

                // Both an unknown reason id and a name that no path could map fall back to the
                // Lync_Default_Pause text, which is resolved like any other configured status
                // name.
                if (!bMatched)
                {
                    SetCurrentUserAvailabilityByName(Settings.Default.Lync_Default_Pause);
                }
            }
        }

        /// <summary>
        /// Gets a contact type group information by using a contact type.
        /// </summary>
        /// <param name="contactType">Contact type.</param>
        /// <returns>Contact type group.</returns>
        private static EContactTypeGroup GetContactTypeGroup(EContactType contactType)
        {
            // Call types map to CALL and leave presence alone. Unlisted types do the same
            // through the default branch.
            EContactTypeGroup contactTypeGroup = EContactTypeGroup.CALL;
            // Contact types are grouped by medium; only the group is used by
            // HandleContactTypeGroup.
            switch (contactType)
            {
                case EContactType.CCININTERN:
                case EContactType.CCINEXTERN:
                case EContactType.ININTERN:
                case EContactType.INEXTERN:
                case EContactType.OUTINTERN:
                case EContactType.OUTEXTERN:
                case EContactType.CCOUTINTERNBYAGENT:
                case EContactType.CCOUTEXTERNBYAGENT:
                case EContactType.CCOUTINTERNBYCAMPAIGN:
                case EContactType.CCOUTEXTERNBYCAMPAIGN:
                    contactTypeGroup = EContactTypeGroup.CALL;
                    break;

                // CCEMAILIN is the only type mapped to EMAIL.
                case EContactType.CCEMAILIN:
                    contactTypeGroup = EContactTypeGroup.EMAIL;
                    break;                

                // Fax and chat types are grouped regardless of direction, internal or external
                // origin, or who started them.
                case EContactType.CCFAXININTERN:
                case EContactType.CCFAXINEXTERN:
                case EContactType.FAXOUTINTERN:
                case EContactType.FAXOUTEXTERN:
                case EContactType.CCFAXOUTINTERNBYAGENT:
                case EContactType.CCFAXOUTEXTERNBYAGENT:
                case EContactType.FAXININTERN:
                case EContactType.FAXINEXTERN:
                    contactTypeGroup = EContactTypeGroup.FAX;
                    break;

                case EContactType.CCCHATINEXTERN:
                case EContactType.CCCHATININTERN:
                case EContactType.CCCHATOUTINTERNBYAGENT:
                case EContactType.CCCHATOUTEXTERNBYAGENT:
                case EContactType.CHATOUTINTERN:
                case EContactType.CHATOUTEXTERN:
                case EContactType.CHATININTERN:
                case EContactType.CHATINEXTERN:
                    contactTypeGroup = EContactTypeGroup.CHAT;
                    break;

                default:
                    break;
            }

            return contactTypeGroup;
        }

        /// <summary>
        /// Handles contact type group changes.
        /// </summary>
        /// <param name="contactTypeGroup">Contact type group.</param>
        private void HandleContactTypeGroup(EContactTypeGroup contactTypeGroup)
        {
            // Calls never change presence here. Each other group needs its own Presence_Handle
            // setting plus Synchronize_Presence, and its configured status text then goes through
            // SetCurrentUserAvailabilityByName, so standard, localized and custom state names all
            // work.
            if (contactTypeGroup == EContactTypeGroup.CALL)
                return;

            if (contactTypeGroup == EContactTypeGroup.EMAIL)
            {
                if (Settings.Default.Presence_Handle_Email)
                {
                    if (Settings.Default.Synchronize_Presence)
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state for email contact type ({0}).", Settings.Default.Presence_Status_Email));
                        // The status is set on every valid contact information message of this
                        // group, including repeated messages for the same contact id.
                        SetCurrentUserAvailabilityByName(Settings.Default.Presence_Status_Email);
                    }
                    else
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            "APP: Ignoring status change since synchronization of presence is disabled.");
                    }
                }
            }
            else if (contactTypeGroup == EContactTypeGroup.FAX)
            {
                if (Settings.Default.Presence_Handle_Fax)
                {
                    if (Settings.Default.Synchronize_Presence)
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state for fax contact type ({0}).", Settings.Default.Presence_Status_Fax));
                        SetCurrentUserAvailabilityByName(Settings.Default.Presence_Status_Fax);
                    }
                    else
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            "APP: Ignoring status change since synchronization of presence is disabled.");
                    }
                }
            }
            else if (contactTypeGroup == EContactTypeGroup.CHAT)
            {
                if (Settings.Default.Presence_Handle_Chat)
                {
                    if (Settings.Default.Synchronize_Presence)
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            String.Format(CultureInfo.CurrentCulture, "LYNC: Handling presence state for webchat contact type ({0}).", Settings.Default.Presence_Status_Chat));
                        SetCurrentUserAvailabilityByName(Settings.Default.Presence_Status_Chat);
                    }
                    else
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "PresenceSynchronizer.cs", 'i',
                            "APP: Ignoring status change since synchronization of presence is disabled.");
                    }
                }
            }
        }

        #endregion Handling
    }
}
