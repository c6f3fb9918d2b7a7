/*
 * Receives callbacks from the COM event source and forwards each one to the managed delegate
 * stored in it, doing nothing when that delegate is null. One instance is registered per
 * subscription, so normally only one of its two delegates is set.
 */
#pragma warning disable 1591

namespace PSALARMRCVLib
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IpsalarmrcvctrlEvents_SinkHelper : _IpsalarmrcvctrlEvents
    {
        public _IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler m_OnAlarmRcvDelegate;

        public _IpsalarmrcvctrlEvents_OnErrorEventHandler m_OnErrorDelegate;

        /// <summary>
        /// Cookie returned by Advise for this sink's registration; Unadvise needs it to detach
        /// exactly this sink.
        /// </summary>
        public int m_dwCookie;

        public void OnAlarmRcv(string text1, string text2, int number1, int number2, string text3, string text4, string text5)
        {
            if (m_OnAlarmRcvDelegate != null)
            {
                m_OnAlarmRcvDelegate(text1, text2, number1, number2, text3, text4, text5);
            }
        }

        public void OnError(int errorCode, string errorText)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(errorCode, errorText);
            }
        }

        internal _IpsalarmrcvctrlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnAlarmRcvDelegate = null;
            m_OnErrorDelegate = null;
        }
    }
}
