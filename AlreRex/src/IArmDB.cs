/*
 * Declares the managed view of a COM interface, so .NET code can call a native component either
 * through vtable slots in declaration order or by DispId through IDispatch. Strings cross as BSTRs
 * and object values cross as VARIANTs. Most members take an int HCursor as their first argument,
 * and several others return an int. The interface itself holds no state, so any link between one
 * call's int result and a later HCursor argument, and any required order of calls, lives in the
 * COM object.
 */
namespace AlreRex
{
    /// <summary>
    /// ComImport with the Guid tells the runtime to generate no implementation. Casting a COM
    /// object to this interface makes the runtime query the object for this interface id, so a
    /// changed Guid makes that cast fail with InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("A8007D12-2456-11D6-8B07-70A34FC10000")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IArmDB
    {
        /// <summary>
        /// With no InterfaceType attribute, the interface is treated as dual, so early-bound calls
        /// use vtable slots laid out in the order members are declared here. Moving, inserting or
        /// deleting a member shifts every later slot and calls the wrong native function.
        /// Application's empty-string default is a C# default compiled into each call site, so
        /// changing it affects only callers rebuilt afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Connect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Server, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Database, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Application = "");
        /// <summary>
        /// No member carries PreserveSig, so each int result is the method's retval, and a failing
        /// HRESULT from the COM object is thrown as a COMException rather than returned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Disconnect();
        /// <summary>
        /// cFileName is passed in only, as a BSTR; a null C# string is marshalled as a null BSTR
        /// rather than as an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int OpenDBF([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string cFileName);
        /// <summary>
        /// FetchCount defaults to 0 and FetchOverwrite to -1. These are C# defaults written into
        /// each compiled call site, so editing them here leaves already-built callers passing the
        /// old values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int OpenSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request, int FetchCount = 0, int FetchOverwrite = -1);
        /// <summary>
        /// The handle is a 32-bit int by value. Widening it to long, or changing any parameter
        /// type, makes the managed signature disagree with the native one and corrupts the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Fetch(int HCursor);
        /// <summary>
        /// Request crosses as a BSTR, which is length-prefixed UTF-16, so embedded null characters
        /// in the C# string are carried across rather than ending it early.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ExecuteSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request);
        /// <summary>
        /// Takes the same int handle type as Fetch and First. Nothing in this interface records
        /// which handles are open, so keeping track of that is left to the caller and the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Close(int HCursor);
        /// <summary>
        /// DispIds give each member a fixed dispatch number that late-bound callers use, so
        /// renumbering breaks IDispatch calls even while vtable calls keep working.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int First(int HCursor);
        /// <summary>
        /// Same shape as First: one int handle in, one int out. The meaning of the result is set by
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Next(int HCursor);
        /// <summary>
        /// Like Next, but a separate vtable slot. Its position between Next and Last must stay as
        /// declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Previous(int HCursor);
        /// <summary>
        /// The last of the four single-handle navigation members. Each has its own DispId and slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Last(int HCursor);
        /// <summary>
        /// Bof returns int rather than bool. No conversion to bool happens in marshalling, so
        /// interpreting zero and nonzero is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Bof(int HCursor);
        /// <summary>
        /// Like Bof, returns a plain int for the handle given; Eof and Bof must keep this relative
        /// order to keep their slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Eof(int HCursor);
        /// <summary>
        /// SpecialName with a get_ prefix and an int argument declares the getter of an indexed COM
        /// property. C# cannot declare non-default indexed properties, so callers invoke
        /// get_RowCount(handle) as an ordinary method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_RowCount(int HCursor);

        /// <summary>
        /// Only a getter is declared for FieldCount, so the property can be read but not assigned
        /// through this interface.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_FieldCount(int HCursor);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. The runtime converts it to a
        /// boxed value, a string, an array or null, depending on the variant type the COM object
        /// sets, so callers should check the runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetRow(int HCursor);

        /// <summary>
        /// Same VARIANT return as GetRow, but with an explicit RowIndex. The valid index range is
        /// decided by the COM object and is not checked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetRowAt(int HCursor, int RowIndex);

        /// <summary>
        /// Field is a VARIANT passed by reference, so the COM side gets a pointer and can write a
        /// new value back into the caller's variable. A caller reusing that variable should not
        /// assume it is unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetFields(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field);

        /// <summary>
        /// Combines GetRowAt's RowIndex with GetFields' ref Field. Arguments must stay in the order
        /// HCursor, RowIndex, Field to match the native signature position for position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetFieldsAt(int HCursor, int RowIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field);

        /// <summary>
        /// Values goes by reference even though it feeds a setter, because the native method takes
        /// a VARIANT pointer. C# lets callers of a ComImport interface omit ref; the compiler then
        /// passes a temporary, and anything written back is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetRow(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);

        /// <summary>
        /// Adds RowIndex between the handle and Values. Otherwise it is marshalled exactly like
        /// SetRow.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetRowAt(int HCursor, int RowIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);

        /// <summary>
        /// Fields and Values are two independent VARIANTs by reference. How their contents pair up
        /// is decided by the COM object, not by the marshaller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetFields(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Fields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);

        /// <summary>
        /// Four arguments in fixed order: handle, row index, then the two ref VARIANTs as in
        /// SetFields.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetFieldsAt(int HCursor, int RowIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Fields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);

        /// <summary>
        /// Values travels as a ref VARIANT like SetRow's. The int result follows the same retval
        /// and COMException rule as the other int members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Append(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);

        /// <summary>
        /// Takes only the handle and returns an int; any row position it acts on is held by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Delete(int HCursor);

        /// <summary>
        /// The indexed counterpart of Delete. RowIndex is a plain int with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int DeleteAt(int HCursor, int RowIndex);

        /// <summary>
        /// get_Fields and set_Fields share DispId 28 because they are the two accessors of one COM
        /// property. IDispatch tells them apart by the property-get or property-put invoke flag, so
        /// giving them different ids would break late binding.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Fields(int HCursor);

        /// <summary>
        /// pVal carries [In] and is passed by value, so unlike the ref parameters nothing is copied
        /// back to the caller. The getter must stay directly before this setter so both keep their
        /// vtable slots.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Fields(int HCursor, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Same accessor pattern as Fields under DispId 29: an indexed getter returning a VARIANT
        /// for the given handle.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_SortFields(int HCursor);

        /// <summary>
        /// The setter paired with get_SortFields. pVal is an in-only VARIANT, and the shared DispId
        /// 29 must match the getter's.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_SortFields(int HCursor, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Field is a VARIANT, so any value the runtime can convert to a VARIANT compiles here.
        /// Which variant types the COM object accepts is not stated in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetFieldIndex(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field);

        /// <summary>
        /// The BSTR return is converted to a .NET string, and the marshaller frees the native BSTR.
        /// A null BSTR comes back as null, not as an empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFieldName(int HCursor, int Index);

        /// <summary>
        /// Same ref VARIANT Field argument as GetFieldIndex, with an int result whose coding is
        /// defined by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetFieldType(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field);

        /// <summary>
        /// Marshalled identically to GetFieldType; only the vtable slot and DispId differ.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetFieldSize(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field);

        /// <summary>
        /// Orders is [Optional] with no C# default, while AutoClose after it defaults to 0. A C#
        /// caller may leave Orders out; the compiler then passes Type.Missing, which reaches the
        /// COM side as a VARIANT of type VT_ERROR with DISP_E_PARAMNOTFOUND.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Sort(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Fields, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Orders, [System.Runtime.InteropServices.In] int AutoClose = 0);

        /// <summary>
        /// Takes two handles and two ref VARIANTs. Left and right arguments share types, so
        /// swapping them still compiles; only their position tells the COM object which is which.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Join(int HCursorLeft, int HCursorRight, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object JoinFieldLeft, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object JoinFieldRight, [System.Runtime.InteropServices.In] int AutoClose = 0);

        /// <summary>
        /// Two handles and an AutoClose int that defaults to 0. It has no VARIANT arguments, unlike
        /// Join.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int JoinAnd(int HCursorLeft, int HCursorRight, [System.Runtime.InteropServices.In] int AutoClose = 0);

        /// <summary>
        /// Declared identically to JoinAnd apart from its DispId and slot, so the two are easy to
        /// confuse at a call site.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int JoinOr(int HCursorLeft, int HCursorRight, [System.Runtime.InteropServices.In] int AutoClose = 0);

        /// <summary>
        /// StartRowIndex and Flags both default to 0. Because they are trailing optional ints, a
        /// caller wanting a non-default Flags must also pass StartRowIndex, or use a named
        /// argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Find(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Fields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values, int StartRowIndex = 0, int Flags = 0);

        /// <summary>
        /// Condition crosses as a BSTR between two ref VARIANTs. The order Field, Condition, Value,
        /// Flags, AutoClose is fixed by the native signature.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Filter(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Condition, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value, int Flags = 0, [System.Runtime.InteropServices.In] int AutoClose = 0);

        /// <summary>
        /// Fields is optional as in Sort, so omitting it passes Type.Missing. AutoClose still
        /// defaults to 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Distinct(int HCursor, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Fields, [System.Runtime.InteropServices.In] int AutoClose = 0);

        /// <summary>
        /// One handle in, one int out, with no other arguments to marshal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Copy(int HCursor);
        /// <summary>
        /// The only argument is a BSTR file name; nothing takes a cursor handle here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int PackDBF([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Returns a VARIANT rather than an int. The result's runtime type depends on the variant
        /// the COM object returns, and Field may be written back through its reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Max(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Field);

        /// <summary>
        /// Uncompress and IsDirectory are ints defaulting to 0 rather than bools, so no
        /// VARIANT_BOOL conversion is involved. How a nonzero value is read is up to the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int BlobToFileSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileOrDirectoryName, int Uncompress = 0, int IsDirectory = 0);

        /// <summary>
        /// CompressionLevel and ZipMaxSize both default to 0. Like the other defaults, they are
        /// fixed into callers at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FileToBlobSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, int CompressionLevel = 0, int ZipMaxSize = 0);

        /// <summary>
        /// Nine parameters. AutoClose defaults to 0, while WriteDBF and AutoSort default to -1.
        /// Many share a type (int handles, ref VARIANTs), so a swapped pair still compiles, and
        /// named arguments keep the mapping visible.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CompareCursors(int HCursorOld, int HCursorNew, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object KeyFields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ActionField, int HCursorResult, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ExceptFields, [System.Runtime.InteropServices.In] int AutoClose = 0, [System.Runtime.InteropServices.In] int WriteDBF = -1, [System.Runtime.InteropServices.In] int AutoSort = -1);

        /// <summary>
        /// Takes a file name BSTR and a ref VARIANT of values; no cursor handle is involved.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddToDBF([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);
        /// <summary>
        /// Takes one BSTR. Nothing in this declaration pairs it with EndTrans, so matching the two
        /// calls is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int BeginTrans([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TranString);

        /// <summary>
        /// Same BSTR-in, int-out shape as BeginTrans, with its own slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int EndTrans([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TranString);

        /// <summary>
        /// TranType defaults to the string "X", compiled into each call site like the other C#
        /// defaults.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int TextTrans([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TranString, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TranType = "X");

        /// <summary>
        /// An indexed getter whose int argument is an index rather than a handle, and which returns
        /// an int.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(60)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_Cursors(int Index);

        /// <summary>
        /// From the managed side the interop call is synchronous: the calling thread blocks until
        /// the native method returns, whatever work the COM object carries on with afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ExecuteAsynchSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request);
        /// <summary>
        /// Takes the handle alone and returns an int, so a caller that polls it repeats a blocking
        /// COM call each time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int StillExecutingSQL(int HCursor);

        /// <summary>
        /// Read-only indexed property returning a VARIANT. Callers must check its runtime type, as
        /// with GetRow.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(63)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_SQLAsynchErrorCodes(int HCursor);

        /// <summary>
        /// Same shape as get_SQLAsynchErrorCodes under DispId 64: a VARIANT result read per handle.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(64)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_SQLAsynchErrorMessages(int HCursor);

        /// <summary>
        /// Read-only indexed property with an int result per handle, and no setter declared.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(65)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_SQLAsynchRowsAffected(int HCursor);


        /// <summary>
        /// Takes no arguments and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ResetCache();
        /// <summary>
        /// Takes a file name, not a handle, and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsCursorOpenOn([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes no arguments; its int result follows the shared retval rule.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CloseAllCursors();
        /// <summary>
        /// BSTR file name in, int out, like IsCursorOpenOn.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CloseCursorsOn([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// The same handle, Fields and Values arguments as Find, but with no StartRowIndex or Flags
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindBinary(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Fields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Values);

        /// <summary>
        /// Indexed getter returning a BSTR as a .NET string; a null BSTR yields null.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(81)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_SQLRequest(int HCursor);
        /// <summary>
        /// Returns a VARIANT rather than the int that OpenSQL returns, so the caller must inspect
        /// its runtime type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object OpenSQLMulti([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request);
        /// <summary>
        /// CompressionLevel and CreateDirectory have no defaults here, unlike FileToBlobSQL's, so
        /// every call must pass both.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CompressFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ArchiveName, int CompressionLevel, int CreateDirectory);

        /// <summary>
        /// CreateDirectory is required, while IsDirectory defaults to 0. The argument order must
        /// match the native signature.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int DecompressFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ArchiveName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileOrDirectoryName, int CreateDirectory, int IsDirectory = 0);

        /// <summary>
        /// Same parameters and defaults as BlobToFileSQL, in its own slot and DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int BlobToFileAsynchSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileOrDirectoryName, int Uncompress = 0, int IsDirectory = 0);

        /// <summary>
        /// Mirrors FileToBlobSQL's parameters and defaults.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FileToBlobAsynchSQL([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, int CompressionLevel = 0, int ZipMaxSize = 0);

        /// <summary>
        /// Position and Maximum are ref ints marshalled as pointers to 32-bit ints. After the call,
        /// each holds whatever the COM object wrote into it, or its earlier value if nothing was
        /// written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProgressAsynchSQL(int HCursor, ref int Position, ref int Maximum);

        /// <summary>
        /// BSTR in and BSTR out; the returned string is null when the COM object returns a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SQLNextID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID_Key);
        /// <summary>
        /// Same BSTR-in, BSTR-out shape as SQLNextID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIdConfigData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID_Key);

        /// <summary>
        /// Takes a single BSTR request and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SendLogFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request);

        /// <summary>
        /// FormatCode is an int whose meaning is set by the COM object; Data crosses as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(94)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddToLog(int FormatCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);

        /// <summary>
        /// Takes a handle and a BSTR key; the key is passed in only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetSharedKey(int HCursor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SharedKey);

        /// <summary>
        /// Returns a BSTR for the given handle, converted to a .NET string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(96)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSharedKey(int HCursor);

        /// <summary>
        /// Takes a BSTR key and returns an int, the same type as the handles the other members
        /// take.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSharedCursor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SharedKey);

        /// <summary>
        /// Like CompareCursors but without HCursorResult and WriteDBF. AutoClose defaults to 0 and
        /// AutoSort to -1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CompareCursorsMem(int HCursorOld, int HCursorNew, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object KeyFields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ActionField, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ExceptFields, [System.Runtime.InteropServices.In] int AutoClose = 0, [System.Runtime.InteropServices.In] int AutoSort = -1);

        /// <summary>
        /// FieldNames, FieldTypes and FieldLens are three separate ref VARIANTs. Their shapes and
        /// agreement with one another are checked, if at all, by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CreateDBF([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldNames, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldTypes, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldLens);

        /// <summary>
        /// Two BSTR arguments in, int out.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int OpenSQLToFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Request, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// AutoSort has no default here, unlike in CompareCursors, so every call must pass it. The
        /// three file names cross as BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CompareCursorsFromFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileNameOld, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileNameNew, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileNameResult, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object KeyFields, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ActionField, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ExceptFields, int AutoSort);

        /// <summary>
        /// A true C# property with only a get accessor. The DispId sits on the property, and its
        /// getter takes the next vtable slot after CompareCursorsFromFile. The result is an int,
        /// not a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        int IsConnected { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only int property with no index, so it reflects state held by the COM object rather
        /// than anything passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        int LastErrorCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only string property. Its getter's BSTR return is converted to a .NET string, and
        /// null stays null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        string LastErrorMessage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only VARIANT property whose runtime type depends on what the COM object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        object SQLErrorCodes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; }

        /// <summary>
        /// Like SQLErrorCodes, a read-only VARIANT property. It is declared last, so it owns the
        /// final vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        object SQLErrorMessages { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; }
    }
}
