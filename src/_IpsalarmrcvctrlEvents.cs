/*
 * Declares the COM source interface, identified by its GUID, whose callbacks deliver an alarm's
 * seven values or an error.
 */
#pragma warning disable 1591

namespace PSALARMRCVLib
{
    [System.Runtime.InteropServices.Guid("7D126212-3CC4-4697-9888-92F74BB63B9B")]
    public interface _IpsalarmrcvctrlEvents
    {
        void OnAlarmRcv(string text1, string text2, int number1, int number2, string text3, string text4, string text5);

        void OnError(int errorCode, string errorText);
    }
}
