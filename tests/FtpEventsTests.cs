/*
 * Checks that the runtime's event provider for _IArmFTPEvents_Event connects .NET event handlers
 * to COM connection points. The test class stands in for the server: the provider asks it for the
 * connection point, and each added handler becomes a sink advised with the next cookie. The sinks
 * are kept in mo_sinks in cookie order. The test fires events on the sinks directly, then removes
 * one handler and disposes the provider, checking which cookies remain.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using AlreRex;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The FTP event relay of AlreRex. The test plays the COM server's part: a connection point
    /// container whose one connection point keeps the sinks Advise hands it, by cookie.
    /// </summary>
    public class FtpEventsTests : IConnectionPointContainer, IConnectionPoint
    {
        private readonly List<Guid> mo_asked = new List<Guid>();
        private readonly SortedDictionary<int, _IArmFTPEvents> mo_sinks = new SortedDictionary<int, _IArmFTPEvents>();
        private int ml_cookie;

        [Fact]
        public void RelaysEachEventToItsHandlerAndUnadvisesRemovedAndDisposedSinks()
        {
            // As the runtime does for a COM object cast to the event interface.
            Type lo_providerType = typeof(_IArmFTPEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            IDisposable lo_provider = (IDisposable)Activator.CreateInstance(lo_providerType, this);
            _IArmFTPEvents_Event lo_events = (_IArmFTPEvents_Event)lo_provider;
            List<string> lo_heard = new List<string>();
            _IArmFTPEvents_OnErrorEventHandler lo_onError = ls_text => lo_heard.Add("error " + ls_text);
            lo_events.OnError += lo_onError;
            lo_events.OnResponse += ls_text => lo_heard.Add("response " + ls_text);
            lo_events.OnSendCommand += ls_text => lo_heard.Add("command " + ls_text);
            // Three handlers were added, but the connection point was asked for only once, with
            // the events interface's GUID.
            Assert.Equal(new[] { typeof(_IArmFTPEvents).GUID }, mo_asked);

            // Each of the three sinks is sent all three events, nine calls in all, yet only three
            // entries are heard. So a sink relays only the event whose handler it was advised for.
            // The sorted dictionary walks them as cookies 1, 2, 3.
            foreach (_IArmFTPEvents lo_sink in mo_sinks.Values)
            {
                lo_sink.OnError("550 not found");
                lo_sink.OnResponse("226 done");
                lo_sink.OnSendCommand("RETR a.pdf");
            }
            Assert.Equal(new[] { "error 550 not found", "response 226 done", "command RETR a.pdf" }, lo_heard);

            lo_events.OnError -= lo_onError;
            // Removing the OnError handler unadvises its sink, cookie 1, leaving the sinks of
            // OnResponse and OnSendCommand.
            Assert.Equal(new[] { 2, 3 }, mo_sinks.Keys);
            lo_provider.Dispose();
            // Disposing the provider unadvises every sink still advised.
            Assert.Empty(mo_sinks);
        }

        void IConnectionPointContainer.FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            mo_asked.Add(riid);
            ppCP = this;
        }

        void IConnectionPoint.Advise(object pUnkSink, out int pdwCookie)
        {
            // Cookies start at 1 and grow by one per Advise, so the three handlers get 1, 2 and 3.
            mo_sinks.Add(pdwCookie = ++ml_cookie, (_IArmFTPEvents)pUnkSink);
        }

        void IConnectionPoint.Unadvise(int dwCookie)
        {
            mo_sinks.Remove(dwCookie);
        }

        void IConnectionPointContainer.EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
        void IConnectionPoint.GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
        void IConnectionPoint.GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
        void IConnectionPoint.EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }
}
