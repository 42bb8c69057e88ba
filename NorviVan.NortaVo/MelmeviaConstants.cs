/*
 * Defines the integer-backed enumerations used across the namespace for message kinds, agent
 * states, contact types, contact type groups and contact states; MelmeviaContact stores one value
 * of each of the last three. Every member has an explicit number, so adding, removing or
 * reordering members leaves existing values unchanged.
 */
namespace NorviVan.NortaVo
{
    #region Message Types

    /// <summary>
    /// Values run contiguously from 0 to 52, with UNKNOWN at 0. A default-initialized field
    /// therefore reads as UNKNOWN, and casting an integer outside 0 to 52 yields an unnamed value
    /// rather than an exception.
    /// </summary>
    public enum EMessageType
    {
        /// <summary>
        /// Zero is the default for any uninitialized EMessageType, so it marks a message whose kind
        /// was never set.
        /// </summary>
        UNKNOWN = 0,

        // LOGIN //
        CONNECT = 1,
        CONNECTION = 2,
        LOGINAGENT = 3,
        LOGINAGENTOK = 4,
        LOGINAGENTNOK = 5,

        SETINTERACTIONS = 6,

        // MONITORING //
        MONITOR = 7,
        UNMONITOR = 8,

        // OTHER MESSAGES //

        ALIVE = 9,
        ERROR = 10,
        SERVERNOTIFICATION = 11,

        // CALLLOGIC //

        UPDATEPAUSEREASONS = 12,
        PAUSE = 13,
        DEVICEUPDATE = 14,
        CALLUPDATE = 15,

        // CONTACT //


        CONTACTINFORMATION = 16,
        UPDATECONTACTINFORMATION = 17,

        // WRAPUP //

        STARTWRAPUP = 18,
        STOPWRAPUP = 19,

        // AGENT PERMISSIONS //

        UPDATEAGENTPERMISSIONS = 20,
        UPDATEMONITORPERMISSIONS = 21,


        // CONTACT CODES //

        UPDATECONTACTCODES = 22,
        ASSIGNCONTACTCODES = 23,
        UNASSIGNCONTACTCODES = 24,
        CONTACTCODESNOTASSIGNED = 25,

        // AGENTMONITOR //

        ADDTOAGENTMONITOR = 26,
        UPDATESTATUSINAGENTMONITOR = 27,
        REMOVEFROMAGENTMONITOR = 28,

        ADDCONTACTTOAGENTMONITOR = 29,
        REMOVECONTACTFROMAGENTMONITOR = 30,

        // CONTACTMONITOR //

        ADDTOCONTACTMONITOR = 31,
        UPDATESTATUSINCONTACTMONITOR = 32,
        REMOVEFROMCONTACTMONITOR = 33,

        ENABLEMONITORING = 34,
        DISABLEMONITORING = 35,

        // AGENTINFORMATION //

        UPDATEGROUPS = 36,
        UPDATESKILLS = 37,
        UPDATEAGENTSTATUS = 38,
        AGENTDATA = 39,

        // CLICK 2 CALL //
        EXECUTECOMMAND = 40,
        MAKECALL = 41,
        ANSWER = 42,
        HANGUP = 43,
        GENERATEDIGITS = 44,
        HOLD = 45,
        UNHOLD = 46,
        SWAP = 47,
        MERGE = 48,
        TRANSFER = 49,
        COMPLETETRANSFER = 50,
        DEFLECT = 51,
        PICKUP = 52
    }

    #endregion

    #region AgentStati

    /// <summary>
    /// UNKNOWN is 0, so an agent status that was never assigned reads as UNKNOWN rather than as any
    /// real state.
    /// </summary>
    public enum EAgentStatus
    {
        UNKNOWN = 0,
        FREE = 1,
        BUSY = 2,
        PAUSE = 3,
        LOGGEDOFF = 4,
        INACTIVE = 5
    }

    #endregion

    #region ContactTypes

    /// <summary>
    /// Members are numbered contiguously from 0 to 27, with UNKNOWN at 0 as the default.
    /// </summary>
    public enum EContactType
    {
        UNKNOWN = 0,
	    CCININTERN	= 1,
	    CCINEXTERN = 2,
    	ININTERN = 3,
	    INEXTERN = 4,
	    OUTINTERN = 5,
	    OUTEXTERN = 6,
	    CCOUTINTERNBYAGENT = 7,
	    CCOUTEXTERNBYAGENT = 8,
	    CCOUTINTERNBYCAMPAIGN = 9,
	    CCOUTEXTERNBYCAMPAIGN = 10,
	    CCEMAILIN = 11,
	    CCFAXININTERN = 12,
	    CCFAXINEXTERN = 13,
	    FAXOUTINTERN = 14,
	    FAXOUTEXTERN = 15,
	    CCFAXOUTINTERNBYAGENT = 16,
	    CCFAXOUTEXTERNBYAGENT = 17,
	    FAXININTERN = 18,
	    FAXINEXTERN = 19,
	    CCCHATINEXTERN = 20,
	    CCCHATININTERN = 21,
	    CCCHATOUTINTERNBYAGENT = 22,
	    CCCHATOUTEXTERNBYAGENT = 23,
	    CHATOUTINTERN = 24,
	    CHATOUTEXTERN = 25,
	    CHATININTERN = 26,
        CHATINEXTERN = 27
    }

    #endregion

    #region ContactTypeGroups

    /// <summary>
    /// This enum has no UNKNOWN member, so a default-initialized group reads as CALL (0) and cannot
    /// be told apart from a real call.
    /// </summary>
    public enum EContactTypeGroup
    {
        CALL = 0,
        EMAIL = 1,
        FAX = 2,
        CHAT = 3
    }

    #endregion

    #region ContactStati

    /// <summary>
    /// CONNECT holds 0, so a status that was never assigned looks the same as CONNECT.
    /// </summary>
    public enum EContactStatus
    {
        CONNECT = 0,
        WAITING = 1,
        TRANSFER = 2,
        DISCONNECT = 3,
        THRESHOLD = 4,
        WRAPUP = 5,
        CONVERSATION = 6,
        SENDING = 7,
        FAILED = 8,
        RINGING = 9,
        DIALING = 10,
        IDLE = 11
    }

    #endregion
}
