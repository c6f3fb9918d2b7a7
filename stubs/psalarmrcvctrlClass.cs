// Stand-in for the alarm receiver ActiveX control psalarmrcvctrl, which this machine (no COM) lacks:
// its connection point container and its one connection point, plus the part of the COM runtime that
// creates the event provider when a caller subscribes. Not the control; it only lets the library run.
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace PSALARMRCVLib.Stubs
{
    public sealed class psalarmrcvctrlClass : IConnectionPointContainer, IConnectionPoint
    {
        // CONNECT_E_NOCONNECTION, what COM answers for an unknown IID or cookie.
        private const int NoConnection = unchecked((int)0x80040200);

        private readonly Dictionary<int, _IpsalarmrcvctrlEvents> m_Sinks = new Dictionary<int, _IpsalarmrcvctrlEvents>();

        private int m_LastCookie;

        private _IpsalarmrcvctrlEvents_Event m_Events;

        /// <summary>
        /// What the runtime hands a subscriber: the provider that the ComEventInterface attribute
        /// names, created once with this control as its container.
        /// </summary>
        public _IpsalarmrcvctrlEvents_Event Events
        {
            get
            {
                if (m_Events == null)
                {
                    var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IpsalarmrcvctrlEvents_Event), typeof(ComEventInterfaceAttribute));
                    m_Events = (_IpsalarmrcvctrlEvents_Event)Activator.CreateInstance(attribute.EventProvider, this);
                }
                return m_Events;
            }
        }

        public int SinkCount => m_Sinks.Count;

        public void RaiseOnAlarmRcv(string text1, string text2, int number1, int number2, string text3, string text4, string text5)
        {
            foreach (_IpsalarmrcvctrlEvents sink in m_Sinks.Values)
            {
                sink.OnAlarmRcv(text1, text2, number1, number2, text3, text4, text5);
            }
        }

        public void RaiseOnError(int errorCode, string errorText)
        {
            foreach (_IpsalarmrcvctrlEvents sink in m_Sinks.Values)
            {
                sink.OnError(errorCode, errorText);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IpsalarmrcvctrlEvents).GUID)
            {
                throw new COMException("No connection point for " + riid, NoConnection);
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_LastCookie;
            m_Sinks.Add(pdwCookie, (_IpsalarmrcvctrlEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!m_Sinks.Remove(dwCookie))
            {
                throw new COMException("No sink advised under cookie " + dwCookie, NoConnection);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
    }
}
