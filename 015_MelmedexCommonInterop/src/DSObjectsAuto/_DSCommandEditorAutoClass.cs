/*
 * Wraps a native COM object in a managed class, so .NET code can create it and read or change its
 * name, text, input arguments, tags and child collections through the IDSCommandEditorAuto
 * interface. Every member is extern and marked for runtime implementation, so the CLR forwards
 * each call to the native object and marshals the data in both directions. Strings cross as BSTR,
 * returned collections and objects as IDispatch wrappers, and the InputArgument values and default
 * parameter values as VARIANT. No state is kept on the managed side: every read asks the native
 * object again, and a failing HRESULT from any member reaches the caller as a managed exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with FCanCreate makes `new _DSCommandEditorAutoClass()` ask COM to create the
    /// coclass whose CLSID is the Guid attribute, and the runtime wraps the result in a runtime
    /// callable wrapper. The native object lives while that wrapper is reachable, unless
    /// Marshal.ReleaseComObject releases it earlier.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6CA5A62F-766A-4227-BEF4-CA0F46EC43B0")]
    [ComImport()]
    public class _DSCommandEditorAutoClass : IDSCommandEditorAuto
    {
        
        /// <summary>
        /// The getter receives a BSTR that the marshaler turns into a managed string. The setter
        /// marshals the assigned string into a new BSTR for the server, so editing a string read
        /// earlier changes nothing on the native object.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so assigning ID does not compile; the value comes from the
        /// server on each read.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Marked IDispatch, so the caller gets an untyped COM wrapper. Casting it to an interface
        /// performs a QueryInterface and throws InvalidCastException if the native object does not
        /// support that interface.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// Each read is a fresh call into the server, so code that uses the collection repeatedly
        /// should keep the returned reference instead of reading the property inside a loop.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer, so a number from the server that matches no
        /// named member still arrives as that number instead of failing.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// DispIds jump here from 7 to 10. Dispatch binds by number, so each DispId must keep
        /// matching the server's member no matter where it is declared in this file.
        /// </summary>
        [DispId(10)]
        public virtual extern string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(10)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(11)]
        public virtual extern string SnippetFilePath
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            get;
        }
        
        [DispId(12)]
        public virtual extern int SnippetFileStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(12)]
            get;
        }
        
        /// <summary>
        /// In a COM signature a bool marshals by default as VARIANT_BOOL, where true is -1 and
        /// false is 0. The marshaler converts in both directions, so managed code sees an ordinary
        /// bool.
        /// </summary>
        [DispId(13)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(13)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The HRESULT is hidden behind void. Without PreserveSig the runtime turns a failing
        /// HRESULT into an exception, usually a COMException, so callers handle failure with catch
        /// blocks instead of checking a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern void SaveTo([In()] [MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// bsFile is passed as an [In] BSTR, so nothing the server does to its copy is written back
        /// to the caller's string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern void ImportTextFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        [DispId(16)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(16)]
            get;
        }
        
        /// <summary>
        /// Each call is a separate invocation of the server method, so two calls invoke it twice.
        /// The result is an untyped dispatch wrapper that must be cast to an interface before
        /// early-bound use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(17)]
        public virtual extern object AddComment();
        
        [DispId(18)]
        public virtual extern string OutputSearchPrefix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(18)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The get_ prefix marks a property that takes an argument, which C# cannot declare, so it
        /// appears as a method. The server decides the valid range and base of iVal, and if it
        /// rejects an index with a failing HRESULT, that surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(19)]
        public virtual extern string get_FoundCommandParameterByIndex([In()] int iVal);
        
        /// <summary>
        /// Nothing is passed or returned; any effect stays on the native object. Values the caller
        /// read and stored before the call are not updated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern void Refresh();
        
        [DispId(21)]
        public virtual extern int TotalNumOfParameters
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(21)]
            get;
        }
        
        /// <summary>
        /// Returns a plain double, so this signature cannot signal a missing value except through
        /// an exception or a value the server itself picks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        public virtual extern double get_ReturnedParameterValue([In()] int iVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(23)]
        public virtual extern bool get_DoesParamValueExist([In()] int iVal);
        
        [DispId(24)]
        public virtual extern bool AreResultsValid
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(24)]
            get;
        }
        
        /// <summary>
        /// MarshalAs Struct on an object means a VARIANT. Assigning 2.5 sends VT_R8, an int 3 sends
        /// VT_I4, a string sends VT_BSTR and null sends VT_EMPTY. Reading back yields the boxed
        /// managed type that matches the VARIANT type the server returns, so callers cast to match.
        /// </summary>
        [DispId(25)]
        public virtual extern object InputArgument1
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(25)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Marshaled the same way as InputArgument1. The nine InputArgument properties are separate
        /// members with DispIds 25 through 33, not an indexed collection, so code that walks them
        /// has to name each property.
        /// </summary>
        [DispId(26)]
        public virtual extern object InputArgument2
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(26)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(27)]
        public virtual extern object InputArgument3
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(27)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(28)]
        public virtual extern object InputArgument4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(28)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(29)]
        public virtual extern object InputArgument5
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(29)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(30)]
        public virtual extern object InputArgument6
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(30)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(31)]
        public virtual extern object InputArgument7
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(31)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(32)]
        public virtual extern object InputArgument8
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(32)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The last of the nine, with DispId 33; no member in this class uses DispId 34.
        /// </summary>
        [DispId(33)]
        public virtual extern object InputArgument9
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(33)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Declared before SequenceNumber although its DispId is higher (36 against 35). Binding
        /// uses the number, so moving a member must keep its DispId with it.
        /// </summary>
        [DispId(36)]
        public virtual extern int SequenceSelectionMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(36)]
            [param: In()]
            set;
        }
        
        [DispId(35)]
        public virtual extern int SequenceNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(35)]
            [param: In()]
            set;
        }
        
        [DispId(37)]
        public virtual extern bool IsTextDefault
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(37)]
            get;
        }
        
        [DispId(38)]
        public virtual extern object ParsedParameters
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(38)]
            get;
        }
        
        [DispId(39)]
        public virtual extern object AdvancedPostOutputs
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(39)]
            get;
        }
        
        /// <summary>
        /// The VARIANT result decides the managed type. For example, VT_R8 arrives as a boxed
        /// double and VT_EMPTY as null, so test the type before unboxing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(40)]
        public virtual extern object GetDefaultParameterValue([In()] int index);
        
        /// <summary>
        /// DispId 8 appears here, after 40; its position in the class has no effect on which server
        /// member is invoked.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }
        
        [DispId(41)]
        public virtual extern object InputParameters
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(41)]
            get;
        }
        
        [DispId(42)]
        public virtual extern WBUnitTypes.WBUnitSystemType UnitSystemAtTimeObjectCreated
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(42)]
            get;
        }
        
        /// <summary>
        /// Both the argument and the result cross as IDispatch, so the argument must be an object
        /// the marshaler can expose through a dispatch interface. The parameter name is used as
        /// declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(43)]
        public virtual extern object GetCommandEditorParamDBID([In()] [MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000);
        
        [DispId(45)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(45)]
            get;
        }
        
        /// <summary>
        /// DispId 44 follows Figures at 45. As with the other out-of-order members, only the number
        /// ties it to the server method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(44)]
        public virtual extern object AddFigure();
        
        [DispId(46)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(46)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(47)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// The argument is an ordinary int that the server interprets. This lookup,
        /// get_UnitStringByDispid and get_ParamNameByDispid all take the same int key, so one value
        /// can be passed to each of the three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(48)]
        public virtual extern int get_UnitTypeByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(49)]
        public virtual extern string get_UnitStringByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(50)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// A read-write enum that crosses as its underlying integer, so an assigned value outside
        /// the named members is still sent as a number.
        /// </summary>
        [DispId(51)]
        public virtual extern DSObjectTypes.DSCommandEditorTarget SolverTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(51)]
            [param: In()]
            set;
        }
        
        [DispId(52)]
        public virtual extern string Input
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(52)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(53)]
        public virtual extern string TreeScope
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(53)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the read and write halves of one
        /// indexed property. The index is uint, like TagCount, so a negative index cannot be
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public virtual extern string get_Tag([In()] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// The tag members sit in a separate DispId block from 10002 to 10006, apart from the 1 to
        /// 57 range that the other members use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A uint count. A loop that pairs it with get_Tag can keep its counter uint too and avoid
        /// signed-to-unsigned conversions.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(10002)]
            get;
        }
        
        public virtual extern bool ReadOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(55)]
        public virtual extern DSObjectTypes.DSCommandEditorContext Context
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(55)]
            get;
        }
        
        [DispId(56)]
        public virtual extern bool IssueSolveCommand
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(56)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike the get_ lookups this is declared as a plain method, but it also takes an int
        /// dispid and returns a bool marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(57)]
        public virtual extern bool IsOutputParameter([In()] int dispid);
        
        /// <summary>
        /// DispId 54 is declared last, after 55 to 57. As elsewhere, the number and not the
        /// position binds it to the server member; its bool crosses as VARIANT_BOOL like the other
        /// flags.
        /// </summary>
        [DispId(54)]
        public virtual extern bool PostInvalidateSolution
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(54)]
            [param: In()]
            set;
        }
    }
}
