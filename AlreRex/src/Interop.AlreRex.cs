/*
 * Bridges events from a COM object to .NET delegates. The provider wraps the object's
 * connection-point container. The first handler added looks up the connection point. Every added
 * handler then gets its own sink helper, which is advised on that point and keeps the cookie it
 * returns. When the COM object fires OnError, OnResponse or OnSendCommand, it calls the helper,
 * and the helper forwards the string to its stored delegate. Removing a handler unadvises its
 * helper, and removing the last one releases the connection point so the next add starts over.
 */
namespace AlreRex
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// marks the type as hidden in type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IArmFTPEvents_SinkHelper : _IArmFTPEvents
    {
        /// <summary>
        /// Cookie returned by Advise for this helper; the remove_ methods pass it to Unadvise to
        /// disconnect exactly this sink. It stays zero until the provider sets it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each helper is created for one subscription, so at most one of these three delegates is
        /// set; events whose delegate is null are dropped by this helper.
        /// </summary>
        public _IArmFTPEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _IArmFTPEvents_OnResponseEventHandler m_OnResponseDelegate;
        public _IArmFTPEvents_OnSendCommandEventHandler m_OnSendCommandDelegate;

        internal _IArmFTPEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnSendCommandDelegate = null;
            this.m_OnResponseDelegate = null;
            this.m_OnErrorDelegate = null;
        }

        public void OnError(string bstrError)
        {
            // Reads the delegate once so the null check and the call use the same value; with no
            // handler the event is ignored.
            _IArmFTPEvents_OnErrorEventHandler handler = this.m_OnErrorDelegate;
            if (handler != null)
            {
                handler(bstrError);
            }
        }

        public void OnResponse(string bstrResponse)
        {
            // Same forwarding as OnError, for the response event.
            _IArmFTPEvents_OnResponseEventHandler handler = this.m_OnResponseDelegate;
            if (handler != null)
            {
                handler(bstrResponse);
            }
        }

        public void OnSendCommand(string bstrCommand)
        {
            // Same forwarding as OnError, for the send-command event.
            _IArmFTPEvents_OnSendCommandEventHandler handler = this.m_OnSendCommandDelegate;
            if (handler != null)
            {
                handler(bstrCommand);
            }
        }
    }

    internal sealed partial class _IArmFTPEvents_EventProvider : _IArmFTPEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Throws InvalidCastException if the object does not implement IConnectionPointContainer.
        /// No connection is made here; that waits until the first handler is added.
        /// </summary>
        public _IArmFTPEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        public void add_OnError(_IArmFTPEvents_OnErrorEventHandler handler)
        {
            // Locks on the provider itself, so all adds and removes on one provider run one at a
            // time.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Lazily finds the connection point and creates the helper list. This also
                    // runs again after the last handler was removed, since removal nulls both.
                    this.Init();
                }
                _IArmFTPEvents_SinkHelper helper = new _IArmFTPEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise connects the new helper before its delegate is stored. If Advise throws,
                // the helper is never added to the list.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Combining with the still-null field yields just handler, so the helper holds
                // this one delegate, which remove_OnError later matches with Equals.
                helper.m_OnErrorDelegate = (_IArmFTPEvents_OnErrorEventHandler) System.Delegate.Combine(helper.m_OnErrorDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_OnResponse(_IArmFTPEvents_OnResponseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IArmFTPEvents_SinkHelper helper = new _IArmFTPEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Same pattern as add_OnError, storing the response delegate instead.
                helper.m_OnResponseDelegate = (_IArmFTPEvents_OnResponseEventHandler) System.Delegate.Combine(helper.m_OnResponseDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_OnSendCommand(_IArmFTPEvents_OnSendCommandEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IArmFTPEvents_SinkHelper helper = new _IArmFTPEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Same pattern as add_OnError, storing the send-command delegate instead.
                helper.m_OnSendCommandDelegate = (_IArmFTPEvents_OnSendCommandEventHandler) System.Delegate.Combine(helper.m_OnSendCommandDelegate, handler);
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            // Runs the object's Finalize through reflection, which MethodInfo.Invoke dispatches
            // virtually. SuppressFinalize then stops the garbage collector from running it a
            // second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point = null;
            // Interface id of the outgoing event interface whose connection point is requested
            // from the container.
            System.Guid riid = new System.Guid(new byte[] { 235, 0xd4, 0x9e, 0x42, 0xf7, 0xb0, 0x1d, 0x4e, 0xbb, 0x55, 0x6a, 0xa4, 0x31, 0xb6, 3, 0xd3 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void remove_OnError(_IArmFTPEvents_OnErrorEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null means no handler is connected, so the call does nothing. It also does
                // nothing when no helper matches.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is taken before any removal; the loop returns right after RemoveAt, so
                    // shifted indexes never matter.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IArmFTPEvents_SinkHelper helper = (_IArmFTPEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Helpers made for other events have a null OnError delegate and are
                        // skipped. If the same handler was added twice, each call removes only the
                        // first matching helper.
                        if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count <= 1 means the removed helper was the last one. Example: with
                            // two handlers added, the first remove sees count 2 and keeps the
                            // point. The second sees count 1, releases the COM connection point
                            // and nulls both fields, so the next add calls Init again.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_OnResponse(_IArmFTPEvents_OnResponseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IArmFTPEvents_SinkHelper helper = (_IArmFTPEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Same search and teardown as remove_OnError, matching on the response
                        // delegate.
                        if ((helper.m_OnResponseDelegate != null) && helper.m_OnResponseDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_OnSendCommand(_IArmFTPEvents_OnSendCommandEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IArmFTPEvents_SinkHelper helper = (_IArmFTPEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Same search and teardown as remove_OnError, matching on the send-command
                        // delegate.
                        if ((helper.m_OnSendCommandDelegate != null) && helper.m_OnSendCommandDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
