/*
 * Implements the event interface's accessors by forwarding each subscribe or unsubscribe to the
 * provider's add_ and remove_ methods, and tears down the connection. Each subscribed handler has
 * a sink helper in m_aEventSinkHelpers whose m_dwCookie identifies its advise on
 * m_ConnectionPoint; teardown unadvises every cookie and then releases the connection point.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PSALARMRCVLib
{
    internal sealed partial class _IpsalarmrcvctrlEvents_EventProvider
    {
        event _IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler _IpsalarmrcvctrlEvents_Event.OnAlarmRcv
        {
            add { add_OnAlarmRcv(value); }
            remove { remove_OnAlarmRcv(value); }
        }

        event _IpsalarmrcvctrlEvents_OnErrorEventHandler _IpsalarmrcvctrlEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        /// <summary>
        /// Unadvises every listed sink and releases the connection point; a teardown, so no
        /// exception escapes it.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                // A null connection point means no sink was ever advised, so there is nothing to
                // unadvise or release.
                if (m_ConnectionPoint != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IpsalarmrcvctrlEvents_SinkHelper sinkHelper = (_IpsalarmrcvctrlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Released only after the loop, because each Unadvise call above still needs
                    // the live connection point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
