/*
 * Exposes a COM object to .NET: UserKeyClass forwards each call to the COM object, and
 * __UserKey_EventProvider turns the object's OnDriveLeave source event into a .NET event. When a
 * handler is added, the provider finds the object's connection point for __UserKey on first use,
 * advises a new __UserKey_SinkHelper on it, and keeps the sink with its cookie in a list. The COM
 * object then calls OnDriveLeave on that sink, which invokes the stored delegate. Removing the
 * last handler, or calling Dispose, unadvises and releases the connection point, so a later add
 * starts over with a fresh lookup. Warning 1591 (missing XML comment) is switched off until the
 * restore at the end.
 */
#pragma warning disable 1591

namespace QuasaRex
{
    /// <summary>
    /// Handler type for the OnDriveLeave event: it takes no arguments and returns nothing, so a
    /// handler learns only that the event fired. ComVisible(false) keeps it out of what COM clients
    /// see.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __UserKey_OnDriveLeaveEventHandler();
    
    /// <summary>
    ///The default event handler class of the __UserKey interface.
    ///</summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __UserKey_SinkHelper : QuasaRex.__UserKey
    {
        /// <summary>
        /// Set by the provider right after Advise succeeds, and compared with Equals when a handler
        /// is removed. Each sink holds exactly one handler, so adding the same handler twice makes
        /// two sinks.
        /// </summary>
        public __UserKey_OnDriveLeaveEventHandler m_OnDriveLeaveDelegate;
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs this exact value to detach this sink from the
        /// connection point.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The COM source calls this through the dispatch interface __UserKey with DispId 1 once
        /// the sink is advised. The delegate is only assigned after Advise returns, so an event
        /// that arrives in between reaches a sink with no handler yet.
        /// </summary>
        public void OnDriveLeave()
        {
            // If there's no registered event listener, this will be null so we need to check.
            if ((this.m_OnDriveLeaveDelegate != null))
            {
                // Runs the handler on whatever thread the COM object uses to raise the event; an
                // exception thrown by the handler goes back out through this call.
                this.m_OnDriveLeaveDelegate();
            }
        }
        
        // Constructor.
        internal __UserKey_SinkHelper()
        {
            // Zero means no cookie yet. The provider overwrites it with the value from Advise
            // before the sink goes into its list.
            this.m_dwCookie = 0;
            // Internal, so only this assembly creates sinks. In the shown code the provider does
            // this, once per added handler.
            this.m_OnDriveLeaveDelegate = null;
        }
    }
    
    /// <summary>
    ///The event provider class of the __UserKey interface.
    ///</summary>
    internal sealed class __UserKey_EventProvider : QuasaRex.__UserKey_Event, System.IDisposable
    {
        /// <summary>
        /// Set once in the constructor and never cleared; Init asks it for the connection point
        /// each time that point has been released.
        /// </summary>
        private global::System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink per added handler, in the order they were added. It is null before the first
        /// add, and again after the last handler is removed or Dispose runs.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Doubles as the initialised flag: null means Init must run before the next Advise. It is
        /// released and set back to null together with the sink list.
        /// </summary>
        private global::System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from add_OnDriveLeave while the lock is held and the connection point is
        /// null. It finds the point for the __UserKey event interface and starts an empty sink
        /// list.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.UCOMIConnectionPoint pConnectionPoint = null;
            // Sixteen bytes that name the source interface; the Guid constructor used next needs
            // exactly 16 and throws ArgumentException for any other length.
            byte[] bIID___UserKey = new byte[] {26, 27, 16, 48, 126, 37, 60, 78, 140, 47, 137, 39, 141, 84, 157, 230};
            global::System.Guid tmp__UserKeyTemp = new System.Guid(bIID___UserKey);
            // The IID goes in by ref because FindConnectionPoint's signature requires it; a local
            // copy is passed.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp__UserKeyTemp, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            // A new list each time, so after a full removal or Dispose the next handler starts
            // with a list of one.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Add accessor behind the event. The lock on this serialises it with remove and Dispose,
        /// so two adds cannot both run Init or touch the list together.
        /// </summary>
        public void add_OnDriveLeave(QuasaRex.__UserKey_OnDriveLeaveEventHandler tmp__UserKey_OnDriveLeaveDelegate)
        {
            // Every path below releases this lock in the finally block, including when Init or
            // Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: the connection point is looked up on the first add, and again after
                // the last handler has been removed or the provider disposed.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A separate sink per handler, so each one gets its own cookie and can be
                // unadvised alone.
                QuasaRex.__UserKey_SinkHelper tmp__UserKey_SinkHelper = new QuasaRex.__UserKey_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the sink never enters the list and the handler is not stored.
                this.m_ConnectionPoint.Advise(tmp__UserKey_SinkHelper, out dwCookie);
                tmp__UserKey_SinkHelper.m_dwCookie = dwCookie;
                tmp__UserKey_SinkHelper.m_OnDriveLeaveDelegate = tmp__UserKey_OnDriveLeaveDelegate;
                // The list keeps the sink reachable and is what remove and Dispose walk to find
                // cookies.
                this.m_aEventSinkHelpers.Add(tmp__UserKey_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Remove accessor. It does nothing if no sink holds an equal delegate, or if no sink is
        /// advised at all.
        /// </summary>
        public void remove_OnDriveLeave(QuasaRex.__UserKey_OnDriveLeaveEventHandler tmp__UserKey_OnDriveLeaveDelegate)
        {
            // Same lock as add and Dispose, so the list is never walked while another thread
            // changes it.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int sinkCount;
                // The count is taken before any removal; it tells whether the sink found is the
                // last one.
                sinkCount = m_aEventSinkHelpers.Count;
                int index = 0;

                for ( ; index < sinkCount; index++)
                {
                    QuasaRex.__UserKey_SinkHelper tmp__UserKey_SinkHelper = ((QuasaRex.__UserKey_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The null check skips sinks without a handler. Delegate.Equals matches on the
                    // same target and method, so an equal delegate made elsewhere also matches.
                    if (((tmp__UserKey_SinkHelper.m_OnDriveLeaveDelegate != null) 
                                && (tmp__UserKey_SinkHelper.m_OnDriveLeaveDelegate.Equals(tmp__UserKey_OnDriveLeaveDelegate) == true)))
                    {
                        // The loop breaks right after this RemoveAt, so the shifted indexes are
                        // never read. Only the first match goes: a handler added twice must be
                        // removed twice.
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(tmp__UserKey_SinkHelper.m_dwCookie);
                        // With 3 sinks, the count before removal is 3, so only this sink is
                        // detached and the connection point stays. With 1 sink, the count is 1 and
                        // the code below tears down the connection point.
                        if ((sinkCount > 1))
                        {
                            break;
                        }
                        // Last sink gone: the connection point is released and both fields are
                        // cleared, so the next add runs Init again.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only stores the source object. The cast throws InvalidCastException if the object does
        /// not expose a connection point container, and no lookup happens until the first add.
        /// </summary>
        public __UserKey_EventProvider(object ObjectWithConnectionPoint)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.UCOMIConnectionPointContainer)(ObjectWithConnectionPoint));
        }

        /// <summary>
        /// Dispose unadvises every sink still advised and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as add and remove, so no add or remove runs while the sinks are
            // being unadvised.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null means no handler is attached, or teardown has already happened, so a second
                // Dispose does nothing.
                if ((this.m_ConnectionPoint != null))
                {
                    // Every cookie still in the list is unadvised before the point itself is
                    // released. Unadvise runs while the point is still alive.
                    foreach (QuasaRex.__UserKey_SinkHelper tmp__UserKey_SinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(tmp__UserKey_SinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // After this a later add runs Init again and finds a fresh connection point,
                    // so the provider can still be used.
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Runs outside the lock on every call, even when nothing was torn down.
            System.GC.SuppressFinalize(this);
        }        
    }
    
    /// <summary>
    /// The ComSourceInterfaces string is a list of interface names, each ended by a null character
    /// with one more at the end; here it names only QuasaRex.__UserKey. That is how the runtime
    /// links the class to the event interface and its provider.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("QuasaRex.__UserKey\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(32)))]
    [global::System.Runtime.InteropServices.GuidAttribute("F6BE2674-AC22-481C-83EC-6500165E9F0E")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class UserKeyClass : QuasaRex._UserKey, QuasaRex.UserKey, QuasaRex.__UserKey_Event
    {
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void _VtblGap7_482();

        /// <summary>
        /// Each extern method here has no managed body; a call goes through the runtime to the COM
        /// object created for this class's GUID. The return value comes back as a plain int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        public virtual extern int CheckUser();

        /// <summary>
        /// The BSTR the COM method returns is turned into a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809373)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ReadSerialNO();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ReadSerialNOUser();

        /// <summary>
        /// A bool return on a COM call is marshalled as VARIANT_BOOL by default, so any nonzero
        /// value reads as true.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        public virtual extern bool WriteSerialNO();

        /// <summary>
        /// The three strings are marked In, so each goes to COM as a BSTR copy and nothing is
        /// copied back into them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        public virtual extern bool WriteValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vValue);

        /// <summary>
        /// Takes the same first two strings as WriteValue and returns a BSTR converted to string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809377)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ReadValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        public virtual extern bool RemoveAll();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809379)]
        public virtual extern bool DelField([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        public virtual extern bool DelFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName);

        /// <summary>
        /// The flag goes to COM with bool's default COM marshalling, VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        public virtual extern bool UpdateData([global::System.Runtime.InteropServices.InAttribute()] bool vFlag);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        public virtual extern int LockPassword();

        /// <summary>
        /// Returns a 16-bit value; this DispId does not follow straight on from LockPassword's, so
        /// keep it exactly as the object defines it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        public virtual extern short CheckDevice();
    }
    
    /// <summary>
    /// The coclass interface: what "new UserKey()" creates is a UserKeyClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A8186D04-F578-44FB-917C-8E2193D920D0")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(QuasaRex.UserKeyClass))]
    public interface UserKey : QuasaRex._UserKey, QuasaRex.__UserKey_Event
    {
    }

    /// <summary>
    /// The event interface over __UserKey. Its add and remove methods are carried out by
    /// __UserKey_EventProvider, which the runtime creates for it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(QuasaRex.__UserKey), typeof(QuasaRex.__UserKey_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface __UserKey_Event
    {
    }

    /// <summary>
    /// Interface the class's calls go through. UserKey has the same GUID, so a cast to either asks
    /// the COM object for the same interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [global::System.Runtime.InteropServices.GuidAttribute("A8186D04-F578-44FB-917C-8E2193D920D0")]
    public interface _UserKey
    {
    
        /// <summary>
        /// In a ComImport interface, declaration order sets which slot each call uses, so this
        /// entry and the members after it must keep their order.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        void _VtblGap7_482();

        /// <summary>
        /// DispIds here match UserKeyClass one for one; a change on one side alone would send calls
        /// by name or number to different members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        int CheckUser();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809373)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadSerialNO();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadSerialNOUser();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        bool WriteSerialNO();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        bool WriteValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vValue);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809377)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        bool RemoveAll();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809379)]
        bool DelField([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        bool DelFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        bool UpdateData([global::System.Runtime.InteropServices.InAttribute()] bool vFlag);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        int LockPassword();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        short CheckDevice();
    }
    
    /// <summary>
    /// Repeats the _UserKey member list and DispIds under a different GUID, so a cast to it asks
    /// the object for a separate interface whose layout must still match this order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0F976D6D-4593-4BBC-A217-B0658A7EFADF")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    public interface UserKey___v0
    {
    
        /// <summary>
        /// Kept first for the same slot ordering as in _UserKey.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        void _VtblGap7_482();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        int CheckUser();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809373)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadSerialNO();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadSerialNOUser();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        bool WriteSerialNO();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        bool WriteValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vValue);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809377)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        bool RemoveAll();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809379)]
        bool DelField([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFieldname);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        bool DelFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string vFileName);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        bool UpdateData([global::System.Runtime.InteropServices.InAttribute()] bool vFlag);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        int LockPassword();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        short CheckDevice();
    }
    
    /// <summary>
    /// Dispatch-only source interface: the COM object raises events by calling IDispatch on each
    /// advised sink, which is why __UserKey_SinkHelper implements it.
    /// </summary>
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.GuidAttribute("30101B1A-257E-4E3C-8C2F-89278D549DE6")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4240)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface __UserKey
    {
    
        /// <summary>
        /// DispId 1 is the number the source invokes for this event, so it must stay matched to the
        /// COM object's event. PreserveSig means no HRESULT is turned into an exception on this
        /// call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnDriveLeave();
    }
}

#pragma warning restore 1591
