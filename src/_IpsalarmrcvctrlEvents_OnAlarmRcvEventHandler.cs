/*
 * Delegate for alarm handlers, matching the source interface's seven-value alarm callback.
 */
#pragma warning disable 1591

namespace PSALARMRCVLib
{
    public delegate void _IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler(string text1, string text2, int number1, int number2, string text3, string text4, string text5);
}
