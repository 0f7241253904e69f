namespace AlreRex
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of the FTP events; its IID is the one that
    /// _IArmFTPEvents_EventProvider.Init asks the connection point container for.
    /// </summary>
    [ComImport, Guid("429ED4EB-B0F7-4E1D-BB55-6AA431B603D3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArmFTPEvents
    {
        [DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError([MarshalAs(UnmanagedType.BStr)] string bstrError);
        [DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnResponse([MarshalAs(UnmanagedType.BStr)] string bstrResponse);
        [DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSendCommand([MarshalAs(UnmanagedType.BStr)] string bstrCommand);
    }

    [ComVisible(false)]
    public delegate void _IArmFTPEvents_OnErrorEventHandler([MarshalAs(UnmanagedType.BStr)] string bstrError);

    [ComVisible(false)]
    public delegate void _IArmFTPEvents_OnResponseEventHandler([MarshalAs(UnmanagedType.BStr)] string bstrResponse);

    [ComVisible(false)]
    public delegate void _IArmFTPEvents_OnSendCommandEventHandler([MarshalAs(UnmanagedType.BStr)] string bstrCommand);

    /// <summary>
    /// Event interface: ComEventInterface binds it to the source interface and to the provider
    /// that advises a sink helper for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IArmFTPEvents), typeof(_IArmFTPEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArmFTPEvents_Event
    {
        event _IArmFTPEvents_OnErrorEventHandler OnError;
        event _IArmFTPEvents_OnResponseEventHandler OnResponse;
        event _IArmFTPEvents_OnSendCommandEventHandler OnSendCommand;
    }

    internal sealed partial class _IArmFTPEvents_EventProvider
    {
        event _IArmFTPEvents_OnErrorEventHandler _IArmFTPEvents_Event.OnError
        {
            add { this.add_OnError(value); }
            remove { this.remove_OnError(value); }
        }

        event _IArmFTPEvents_OnResponseEventHandler _IArmFTPEvents_Event.OnResponse
        {
            add { this.add_OnResponse(value); }
            remove { this.remove_OnResponse(value); }
        }

        event _IArmFTPEvents_OnSendCommandEventHandler _IArmFTPEvents_Event.OnSendCommand
        {
            add { this.add_OnSendCommand(value); }
            remove { this.remove_OnSendCommand(value); }
        }

        /// <summary>
        /// Reached by Dispose as well as by the garbage collector: unadvises every sink still in
        /// the list and releases the connection point, under the lock the add_/remove_ methods
        /// take. Nothing that fails here may escape a finalizer.
        /// </summary>
        ~_IArmFTPEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IArmFTPEvents_SinkHelper helper = (_IArmFTPEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
