/*
 * Delegate for error handlers, receiving the numeric code and its text.
 */
#pragma warning disable 1591

namespace PSALARMRCVLib
{
    public delegate void _IpsalarmrcvctrlEvents_OnErrorEventHandler(int errorCode, string errorText);
}
