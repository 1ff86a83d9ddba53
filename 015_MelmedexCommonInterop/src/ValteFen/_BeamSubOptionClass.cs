/*
 * Declares a COM-imported class that wraps an eBeamSubOption value and implements both
 * IBeamSubOption and IIOption. Type reads and writes the value, five read-only properties return
 * individual enum values, and four methods convert between the enum and strings, one pair plain
 * and one pair locale-based. InitializeEnumLocaleStrings takes a string table, and Equals compares
 * against another sub-option. All members are extern InternalCall forwarded to the COM object.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using Melmedex.Common.Interop.BeamEnums;
    using Melmedex.Common.Interop.WBUtils;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport plus this GUID make `new` create the registered COM object, and the two interfaces
    /// let the same object be used as either IBeamSubOption or IIOption.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("ABD3C80D-CB54-4523-BE94-3A41F505C6B1")]
    public class _BeamSubOptionClass : IBeamSubOption, IIOption
    {
        [DispIdAttribute(1)]
        public virtual extern string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Each of the five kBeamSubOption getters (DispIds 2 to 6) is a separate read-only COM
        /// call returning an eBeamSubOption, marshaled as its underlying integer. Because they are
        /// instance properties, reading one requires a created object.
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern eBeamSubOption kBeamSubOptionUndefined
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        [DispIdAttribute(3)]
        public virtual extern eBeamSubOption kBeamSubOptionCentroid
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
        
        [DispIdAttribute(4)]
        public virtual extern eBeamSubOption kBeamSubOptionShearCenter
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
        }
        
        [DispIdAttribute(5)]
        public virtual extern eBeamSubOption kBeamSubOptionOrigin
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            get;
        }
        
        [DispIdAttribute(6)]
        public virtual extern eBeamSubOption kBeamSubOptionUser
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
        }
        
        /// <summary>
        /// The only settable enum value on this class. The five fixed getters above have no
        /// setters.
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern eBeamSubOption Type
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumLocaleStrings([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IWBStringTable pVal);
        
        /// <summary>
        /// Enum parameters cross as their integer values, so a value cast from an int outside
        /// eBeamSubOption's defined members still marshals. What the COM side returns for such a
        /// value is not determined here.
        /// </summary>
        [DispIdAttribute(9)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string getEnumString([InAttribute()] eBeamSubOption eVal);
        
        /// <summary>
        /// Goes the other way from getEnumString: a BSTR in, an eBeamSubOption out.
        /// </summary>
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern eBeamSubOption getEnumValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Same signature shape as getEnumString, reached at a different DispId.
        /// </summary>
        [DispIdAttribute(11)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string getEnumLocaleString([InAttribute()] eBeamSubOption eVal);
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern eBeamSubOption getEnumLocaleValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Like Equals on the section class, this overloads Object.Equals for an IBeamSubOption
        /// argument. An argument statically typed as object does not reach it.
        /// </summary>
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IBeamSubOption pOtherInterface);
    }
}
