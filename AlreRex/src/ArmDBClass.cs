/*
 * Exposes a native COM database object to managed code through a class whose members are all
 * extern stubs. Every call goes through the runtime's COM interop layer, which converts arguments
 * and forwards the call to one shared native instance: strings become BSTRs, object becomes
 * VARIANT, and int stays a 32-bit value. Connection state, cursors and error details live on that
 * native instance between calls, and this class keeps no managed state of its own. Many members
 * take an int HCursor that the caller must supply. A failing HRESULT surfaces as an exception,
 * while the int results carry the native status unchanged.
 */
namespace AlreRex
{
    /// <summary>
    /// This class is a runtime-callable wrapper. Because of ComImport and the Guid, `new
    /// ArmDBClass()` asks COM to create the native object registered under that CLSID instead of
    /// running managed code. It fails at construction if that class is not registered for the
    /// process's bitness.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A8007D13-2456-11D6-8B07-70A34FC10000")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class ArmDBClass : IArmDB, ArmDB
    {
        
        /// <summary>
        /// DispIds are the dispatch identifiers that late-bound callers use. Renumbering one here
        /// without changing the native type library routes IDispatch calls to the wrong member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Connect(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Server, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Database, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string User, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Password, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Application = "");
        
        /// <summary>
        /// Takes no arguments, so it acts on whatever state the shared native instance already
        /// holds. Its int result is the native return value as is; a failing HRESULT raises an
        /// exception instead of producing a result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Disconnect();
        
        /// <summary>
        /// The file name crosses as a BSTR. A null managed string arrives as a null BSTR and an
        /// empty string as a zero-length BSTR, so native code can tell those two cases apart.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int OpenDBF(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string cFileName);
        
        /// <summary>
        /// FetchCount and FetchOverwrite default to 0 and -1. C# writes these defaults into each
        /// caller when that caller is compiled, so editing them here leaves already built callers
        /// sending the old values. Late-bound callers do not see these C# defaults at all.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int OpenSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request, 
            int FetchCount = 0, 
            int FetchOverwrite = -1);
        
        /// <summary>
        /// Takes the int HCursor used throughout this class; the value is passed through unchanged,
        /// and nothing here checks that it refers to anything on the native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Fetch(int HCursor);
        
        /// <summary>
        /// Takes only the request text, with none of OpenSQL's fetch arguments. The string is
        /// forwarded exactly as given, so any quoting or escaping inside it is the caller's
        /// responsibility.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ExecuteSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request);
        
        /// <summary>
        /// After this call, managed code can still hold and pass the same HCursor value. The
        /// wrapper keeps no record of closed cursors, so what later calls with that value do
        /// depends entirely on the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Close(int HCursor);
        
        /// <summary>
        /// First, Next, Previous and Last each take only the cursor and return an int, so any
        /// current position they change is kept in the native object, not in managed state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int First(int HCursor);
        
        /// <summary>
        /// A loop that steps with Next has to stop on a value read back from the native side, such
        /// as Eof below, because this class keeps no row counter of its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Next(int HCursor);
        
        /// <summary>
        /// Same shape as Next. Moving before the first row is handled natively, and the matching
        /// check for that side is Bof.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Previous(int HCursor);
        
        /// <summary>
        /// Same shape as First. Its int result is returned straight from the native call without
        /// any translation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Last(int HCursor);

        /// <summary>
        /// Bof and Eof return int rather than bool. Test them against the values the native side
        /// uses, not against true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Bof(int HCursor);
        
        /// <summary>
        /// DispId 14 directly follows Bof's 13. Both are queried per cursor, so each HCursor is
        /// asked separately and no combined managed flag exists.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Eof(int HCursor);
        
        /// <summary>
        /// Marked SpecialName with a get_ prefix because it is a property that takes an argument.
        /// C# cannot declare a named property with a parameter, so code here calls get_RowCount(h)
        /// as a method, and each call is a fresh native query.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_RowCount(int HCursor);
        
        /// <summary>
        /// Uses the same indexed-getter pattern as get_RowCount. The count is a plain int, and
        /// nothing in managed code checks that it matches the length of arrays returned by GetRow.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_FieldCount(int HCursor);
        
        /// <summary>
        /// The return value is marshalled from a VARIANT (UnmanagedType.Struct), so the object's
        /// runtime type depends on what the native side puts in it. An array variant arrives as a
        /// managed array, and the caller must cast it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetRow(int HCursor);
        
        /// <summary>
        /// Differs from GetRow only by the extra RowIndex, passed as a 32-bit int. The valid range
        /// and base of that index are decided natively, not checked here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetRowAt(int HCursor, int RowIndex);
        
        /// <summary>
        /// Field is ref object, marshalled as a pointer to a VARIANT. The native side may write
        /// through it, so after the call the caller's variable can hold a different value from the
        /// one passed in.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetFields(int HCursor, ref object Field);
        
        /// <summary>
        /// Row-indexed form of GetFields. Field keeps the same in-and-out VARIANT behaviour, and
        /// the result comes back as a VARIANT-derived object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetFieldsAt(int HCursor, int RowIndex, ref object Field);
        
        /// <summary>
        /// Values goes out as a VARIANT, so a managed object[] becomes a SAFEARRAY of VARIANTs.
        /// Whatever the native side leaves in that VARIANT is copied back into the caller's
        /// variable when the call returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetRow(int HCursor, ref object Values);
        
        /// <summary>
        /// Row-indexed form of SetRow. RowIndex is an extra 32-bit argument, and Values still
        /// travels in both directions as a VARIANT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetRowAt(int HCursor, int RowIndex, ref object Values);
        
        /// <summary>
        /// Nothing on the managed side checks that Fields and Values agree in length or order. Both
        /// are handed over as they are, for example two field names with three values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetFields(int HCursor, ref object Fields, ref object Values);
        
        /// <summary>
        /// Row-indexed form of SetFields, with the same unchecked pairing of the Fields and Values
        /// VARIANTs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetFieldsAt(int HCursor, int RowIndex, ref object Fields, ref object Values);
        
        /// <summary>
        /// Uses the same Values marshalling as SetRow, including copy-back into the caller's
        /// variable. The int result is exactly what the native object returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Append(int HCursor, ref object Values);
        
        /// <summary>
        /// Takes only the cursor, so the row it affects is determined by native position state, not
        /// by any managed argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Delete(int HCursor);
        
        /// <summary>
        /// Takes an explicit RowIndex instead of relying on the native position. The index is not
        /// range-checked before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int DeleteAt(int HCursor, int RowIndex);
        
        /// <summary>
        /// get_Fields and set_Fields share DispId 28 because COM identifies a property's get and
        /// put by one dispatch id plus the kind of call. Giving them different ids would split the
        /// property for late-bound callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern object get_Fields(int HCursor);
        
        /// <summary>
        /// This is the setter half of the indexed property. pVal is marked [In], so unlike the ref
        /// object parameters elsewhere, nothing is copied back to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Fields(int HCursor, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Indexed getter paired with set_SortFields under DispId 29, following the same shared-id
        /// rule as get_Fields.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern object get_SortFields(int HCursor);
        
        /// <summary>
        /// Setter for DispId 29. Its [In] VARIANT means the caller's object is only read, never
        /// replaced.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_SortFields(int HCursor, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Field travels as a VARIANT, so marshalling accepts a string or a number alike. Which
        /// kinds the native side actually accepts is decided there. Field is ref, so it can be
        /// changed on return.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetFieldIndex(int HCursor, ref object Field);
        
        /// <summary>
        /// Returns a BSTR that the marshaller converts to a managed string and then frees, so the
        /// caller owns only the managed copy. A null BSTR comes back as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetFieldName(int HCursor, int Index);
        
        /// <summary>
        /// Returns the field type as an int code. This class defines no constants for those codes,
        /// so any mapping has to be kept by the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetFieldType(int HCursor, ref object Field);
        
        /// <summary>
        /// Same Field-as-ref-VARIANT shape as GetFieldType, returning the size as a 32-bit int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetFieldSize(int HCursor, ref object Field);
        
        /// <summary>
        /// Orders is marked [In] and [Optional]. A C# caller may leave it out, and the compiler
        /// then passes Type.Missing, which reaches native code as a VARIANT marked "parameter not
        /// supplied". Because of [In], nothing is copied back into it even though it is declared
        /// ref. AutoClose defaults to 0 at the call site.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Sort(int HCursor, ref object Fields, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] ref object Orders, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0);
        
        /// <summary>
        /// Takes two cursor handles and one join field for each side. AutoClose is a plain int that
        /// defaults to 0 when the caller omits it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Join(int HCursorLeft, int HCursorRight, ref object JoinFieldLeft, ref object JoinFieldRight, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0);
        
        /// <summary>
        /// Combines two cursors with no join fields, only the two handles and the same defaulted
        /// AutoClose int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int JoinAnd(int HCursorLeft, int HCursorRight, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0);

        /// <summary>
        /// Has the same signature as JoinAnd with its own DispId; only the native side separates
        /// the two behaviours.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int JoinOr(int HCursorLeft, int HCursorRight, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0);
        
        /// <summary>
        /// StartRowIndex and Flags default to 0. To resume a search from a later row, the caller
        /// must pass the new start index, because no position is remembered in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Find(int HCursor, ref object Fields, ref object Values, int StartRowIndex = 0, int Flags = 0);
        
        /// <summary>
        /// Condition is text passed as a BSTR alongside the Field and Value VARIANTs. Its form is
        /// not checked here, so a mistyped condition only shows up inside the native call, either
        /// as an int status or as an exception from the HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Filter(int HCursor, ref object Field, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Condition, ref object Value, int Flags = 0, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0);
        
        /// <summary>
        /// Fields is [In] and [Optional], so it can be omitted the same way as Sort's Orders,
        /// arriving as a "not supplied" VARIANT. AutoClose defaults to 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Distinct(int HCursor, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] ref object Fields, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0);
        
        /// <summary>
        /// Takes one cursor and returns an int. Any new handle the native side creates comes back
        /// only through that int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Copy(int HCursor);
        
        /// <summary>
        /// Takes a file name rather than a cursor, so it acts on the file as named and not on any
        /// open HCursor.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int PackDBF(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName);
        
        /// <summary>
        /// Returns a VARIANT, so the managed type of the result follows whatever the native side
        /// reports for the field. An empty VARIANT comes back as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Max(int HCursor, ref object Field);
        
        /// <summary>
        /// Uncompress and IsDirectory are int flags that default to 0 rather than bool, matching
        /// the 32-bit integers the native method takes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BlobToFileSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileOrDirectoryName, 
            int Uncompress = 0, 
            int IsDirectory = 0);
        
        /// <summary>
        /// CompressionLevel and ZipMaxSize default to 0 at each call site. The request and the file
        /// name travel as separate BSTRs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FileToBlobSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName, 
            int CompressionLevel = 0, 
            int ZipMaxSize = 0);
        
        /// <summary>
        /// Has three defaulted trailing ints: AutoClose 0, WriteDBF -1 and AutoSort -1. A caller
        /// passing arguments by position must supply both earlier ones to set AutoSort, or use a
        /// named argument such as AutoSort: 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CompareCursors(int HCursorOld, int HCursorNew, ref object KeyFields, ref object ActionField, int HCursorResult, ref object ExceptFields, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0, [global::System.Runtime.InteropServices.InAttribute()] int WriteDBF = -1, [global::System.Runtime.InteropServices.InAttribute()] int AutoSort = -1);
        
        /// <summary>
        /// Values is a ref VARIANT, as in SetRow, so a managed array goes over as a SAFEARRAY and
        /// may be rewritten on return.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int AddToDBF(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName, ref object Values);
        
        /// <summary>
        /// BeginTrans, EndTrans and TextTrans each take a TranString. The wrapper does not pair
        /// begin and end calls, so keeping them matched is up to the callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BeginTrans(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string TranString);
        
        /// <summary>
        /// Takes the same kind of string as BeginTrans. No managed check ties it to the string
        /// passed when the transaction began.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int EndTrans(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string TranString);
        
        /// <summary>
        /// TranType defaults at the call site to a one-letter string. Omitting it therefore sends
        /// that letter, not an empty or null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int TextTrans(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string TranString, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string TranType = "X");
        
        /// <summary>
        /// Read-only indexed property: only the get_ accessor exists, so nothing can be assigned
        /// through it. Index is a plain 32-bit int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_Cursors(int Index);
        
        /// <summary>
        /// Returns its int as soon as the native call returns. Checking on progress is a separate
        /// call the caller must make, because this class starts no waiting or polling of its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ExecuteAsynchSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request);
        
        /// <summary>
        /// Each poll is a separate interop call with no managed caching, so a tight polling loop
        /// spends its time crossing into native code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int StillExecutingSQL(int HCursor);
        
        /// <summary>
        /// Returns a VARIANT per cursor. When it holds an array, the caller receives a managed
        /// array of whatever element type the SAFEARRAY had.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern object get_SQLAsynchErrorCodes(int HCursor);
        
        /// <summary>
        /// Pairs with get_SQLAsynchErrorCodes, but the two are fetched by separate calls. Matching
        /// their elements by index assumes the native state did not change between the two calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern object get_SQLAsynchErrorMessages(int HCursor);

        /// <summary>
        /// Indexed getter that returns a 32-bit int per cursor, read fresh from the native side on
        /// each call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_SQLAsynchRowsAffected(int HCursor);
        
        /// <summary>
        /// Takes no arguments and returns an int status. Whatever it clears is held natively, so no
        /// managed field changes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ResetCache();
        
        /// <summary>
        /// Keyed by file name rather than by handle. The name is compared on the native side, so
        /// how case and path form are matched is not decided in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int IsCursorOpenOn(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName);
        
        /// <summary>
        /// Handles already stored in managed variables are not cleared or marked by this call,
        /// because this class keeps no handle table.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CloseAllCursors();
        
        /// <summary>
        /// File-name counterpart of CloseAllCursors. As with Close, managed copies of the affected
        /// handles stay as they were.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CloseCursorsOn(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName);
        
        /// <summary>
        /// Has the same Fields and Values shape as Find, but without StartRowIndex or Flags.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindBinary(int HCursor, ref object Fields, ref object Values);

        /// <summary>
        /// Read-only indexed getter that returns a BSTR per cursor. The marshaller converts it to a
        /// managed string and frees the native copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern string get_SQLRequest(int HCursor);
        
        /// <summary>
        /// Unlike OpenSQL, returns a VARIANT instead of an int, so several values can come back at
        /// once, for example as an array. Callers must cast the object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(82)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object OpenSQLMulti(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request);
        
        /// <summary>
        /// All four arguments are required. CompressionLevel and CreateDirectory have no defaults
        /// here, unlike CompressionLevel in FileToBlobSQL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(83)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CompressFile(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string ArchiveName, int CompressionLevel, int CreateDirectory);
        
        /// <summary>
        /// CreateDirectory is required while IsDirectory defaults to 0, so a positional call passes
        /// ArchiveName, FileOrDirectoryName and CreateDirectory at a minimum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int DecompressFile(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string ArchiveName, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileOrDirectoryName, int CreateDirectory, 
            int IsDirectory = 0);
        
        /// <summary>
        /// Has the same parameters and defaults as BlobToFileSQL but a different DispId. The ids
        /// must stay distinct, because late-bound callers choose the member by number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(85)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BlobToFileAsynchSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileOrDirectoryName, 
            int Uncompress = 0, 
            int IsDirectory = 0);
        
        /// <summary>
        /// Has the same parameters and defaults as FileToBlobSQL, under its own DispId 86.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(86)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FileToBlobAsynchSQL(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName, 
            int CompressionLevel = 0, 
            int ZipMaxSize = 0);
        
        /// <summary>
        /// Position and Maximum are ref int, marshalled as pointers to 32-bit integers, so the
        /// values the native side writes are in the caller's variables after the call. Turning them
        /// into a fraction, such as 30 of 120 giving 25 percent, is left to the caller, who must
        /// allow for Maximum being 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(87)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetProgressAsynchSQL(int HCursor, ref int Position, ref int Maximum);
        
        /// <summary>
        /// Returns the identifier as a BSTR string rather than an int, so the value is not limited
        /// to the 32-bit range that the int members use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(89)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string SQLNextID(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string ID_Key);
        
        /// <summary>
        /// Takes and returns a BSTR. A null result comes back as a null managed string, so callers
        /// should check for it before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(90)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetIdConfigData(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string ID_Key);

        /// <summary>
        /// Takes a single request string and returns an int status. No file handling happens in
        /// managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(93)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SendLogFile(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request);
        
        /// <summary>
        /// FormatCode is a plain int with no named constants in this class. The Data string goes
        /// over as a BSTR unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(94)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int AddToLog(int FormatCode, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Data);
        
        /// <summary>
        /// The three SharedKey members move between an int cursor and a string. This one takes
        /// both, GetSharedKey takes the int and returns a string, and GetSharedCursor takes the
        /// string and returns an int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(95)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetSharedKey(int HCursor, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string SharedKey);
        
        /// <summary>
        /// Returns a BSTR converted to a managed string. A null BSTR comes back as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(96)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetSharedKey(int HCursor);
        
        /// <summary>
        /// Returns only an int, so a key that has no match can be recognised only by a value the
        /// native side chooses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(97)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetSharedCursor(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string SharedKey);

        /// <summary>
        /// A form of CompareCursors without HCursorResult or WriteDBF. Its remaining defaults,
        /// AutoClose 0 and AutoSort -1, match those of CompareCursors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(99)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CompareCursorsMem(int HCursorOld, int HCursorNew, ref object KeyFields, ref object ActionField, ref object ExceptFields, [global::System.Runtime.InteropServices.InAttribute()] int AutoClose = 0, [global::System.Runtime.InteropServices.InAttribute()] int AutoSort = -1);
        
        /// <summary>
        /// FieldNames, FieldTypes and FieldLens are three separate VARIANTs. Nothing here checks
        /// that they have equal element counts, such as three names with three types and three
        /// lengths.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CreateDBF(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName, ref object FieldNames, ref object FieldTypes, ref object FieldLens);

        /// <summary>
        /// Takes two BSTRs, a request and a target file name, and returns an int. The file name is
        /// passed through without any path handling in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int OpenSQLToFile(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Request, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName);
        
        /// <summary>
        /// Unlike CompareCursors and CompareCursorsMem, AutoSort here has no default and is not
        /// marked [In], so every caller must supply it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CompareCursorsFromFile(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileNameOld, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileNameNew, 
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileNameResult, 
                        ref object KeyFields, ref object ActionField, ref object ExceptFields, int AutoSort);
        
        /// <summary>
        /// A true read-only property with no index, so C# callers use property syntax for it. Each
        /// read makes a new native call rather than returning a cached value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern int IsConnected
        {
            // The accessor, not the property, is the extern method. The return and InternalCall
            // attributes must sit on get for the call to be routed to native code.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Reports state left on the native instance by earlier calls, so the value read depends on
        /// which calls ran before it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern int LastErrorCode
        {
            // Returns a 32-bit int that is read fresh on every access.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// String counterpart of LastErrorCode, also read from the native instance rather than
        /// stored in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern string LastErrorMessage
        {
            // The BSTR returned here is converted to a managed string and the native copy is freed
            // by the marshaller.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no cursor argument, unlike get_SQLAsynchErrorCodes, so it reports on the instance
        /// as a whole and not on any single HCursor.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern object SQLErrorCodes
        {
            // Returns a VARIANT; an array in it arrives as a managed array, and an empty one
            // arrives as null.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Pairs with SQLErrorCodes but is read by a separate call, so matching the two by index
        /// relies on no native change between the reads.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern object SQLErrorMessages
        {
            // Same VARIANT return marshalling as SQLErrorCodes, read fresh on every access.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
