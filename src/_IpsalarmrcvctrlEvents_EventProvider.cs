/*
 * Connects .NET event subscriptions to a COM connection point. Each added handler gets its own
 * sink object, registered with Advise, and removing the handler calls Unadvise with the cookie
 * from that registration. The connection point is looked up from the container given to the
 * constructor on the first add. It is released when the last sink is removed, so the next add
 * looks it up again. Every add and remove call locks on the instance, so changes to the shared
 * sink list and connection point happen one at a time.
 */
#pragma warning disable 1591

using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PSALARMRCVLib
{
    internal sealed partial class _IpsalarmrcvctrlEvents_EventProvider : _IpsalarmrcvctrlEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper per active subscription of either event; it is null until the
        /// first add and again after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // The connection point is found by the event interface's GUID, so the source calls
            // back into the sink helpers that implement that interface.
            Guid riid = typeof(_IpsalarmrcvctrlEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnAlarmRcv(_IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IpsalarmrcvctrlEvents_SinkHelper sinkHelper = new _IpsalarmrcvctrlEvents_SinkHelper();
                // Advise fills the helper's cookie, which remove later passes to Unadvise; the
                // delegate is stored only afterwards, so a callback arriving in between finds it
                // null and is ignored.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnAlarmRcvDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnAlarmRcv(_IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IpsalarmrcvctrlEvents_SinkHelper sinkHelper = (_IpsalarmrcvctrlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the first sink whose handler equals the given delegate is removed;
                        // an unknown delegate, or a call before any add, changes nothing.
                        if (sinkHelper.m_OnAlarmRcvDelegate != null && sinkHelper.m_OnAlarmRcvDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was read before RemoveAt, so a count of 1 means the list has
                            // just become empty; otherwise other subscribers remain and the
                            // connection point is kept.
                            if (count > 1)
                            {
                                break;
                            }
                            // With no subscribers left, the connection point is released and both
                            // fields are cleared, so the next add runs Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnError(_IpsalarmrcvctrlEvents_OnErrorEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IpsalarmrcvctrlEvents_SinkHelper sinkHelper = new _IpsalarmrcvctrlEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnErrorDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnError(_IpsalarmrcvctrlEvents_OnErrorEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IpsalarmrcvctrlEvents_SinkHelper sinkHelper = (_IpsalarmrcvctrlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Same matching and teardown as remove_OnAlarmRcv; sinks created for alarm
                        // handlers have a null error delegate and are skipped.
                        if (sinkHelper.m_OnErrorDelegate != null && sinkHelper.m_OnErrorDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public _IpsalarmrcvctrlEvents_EventProvider(object container)
        {
            // The cast throws if the object does not support connection points; no lookup happens
            // until the first add.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            Finalize();
            // Suppressing finalization after the explicit cleanup keeps the collector from running
            // it a second time.
            GC.SuppressFinalize(this);
        }
    }
}
