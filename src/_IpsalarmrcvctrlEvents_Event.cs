/*
 * Exposes both callbacks as .NET events; the attribute routes each subscription through the named
 * provider class instead of the source interface.
 */
#pragma warning disable 1591

namespace PSALARMRCVLib
{
    [System.Runtime.InteropServices.ComEventInterface(typeof(_IpsalarmrcvctrlEvents), typeof(_IpsalarmrcvctrlEvents_EventProvider))]
    public interface _IpsalarmrcvctrlEvents_Event
    {
        event _IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler OnAlarmRcv;

        event _IpsalarmrcvctrlEvents_OnErrorEventHandler OnError;
    }
}
