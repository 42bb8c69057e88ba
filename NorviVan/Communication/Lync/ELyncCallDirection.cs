/*
 * Direction of a call; zero, the default value, means unknown.
 */
namespace NorviVan.Communication.Lync
{
    internal enum ELyncCallDirection
    {
        CALL_DIRECTION_UNKNOWN = 0,
        CALL_DIRECTION_INCOMING = 1,
        CALL_DIRECTION_OUTGOING = 2
    }
}
