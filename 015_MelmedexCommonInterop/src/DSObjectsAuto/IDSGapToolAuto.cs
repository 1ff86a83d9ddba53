/*
 * Declares the managed view of a COM dual interface for a gap tool object, so .NET code can call
 * it through its vtable or by dispatch ID while the COM object supplies the implementation. A
 * caller gets an instance by casting a COM object that supports this GUID. Related objects come
 * back as untyped IDispatch objects: parent, children, parameters, parameter set, comments,
 * figures, images and those returned by the Add methods. The caller must cast these to a known
 * interface or call them late-bound. Tags are read and written by index through a get/set pair,
 * with separate methods to add, remove and check tags.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
    
    
    /// <summary>
    /// ComImport and this GUID bind the interface to its COM type. Because the interface is dual,
    /// the declaration order of members fixes the vtable slots, so members must not be reordered,
    /// inserted or removed, even where their DispIds are out of sequence.
    /// </summary>
    [ComImport()]
    [Guid("BC3C7959-DAB9-4782-A374-9C06D09D0ED0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGapToolAuto
    {
        
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        int ID
        {
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int Class
        {
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Marshaled as IDispatch, so the managed type is object and callers cast it or use late
        /// binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// Under the COM interop default marshaling, the bool argument crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(10)]
        void SetSuppressedStateAll([In()] bool bVal);
        
        [DispId(11)]
        void InvertSuppressedStateAll();
        
        [DispId(12)]
        void DeleteAll();
        
        /// <summary>
        /// DispId 17 sits between 12 and 13 in declaration order. The vtable follows the
        /// declaration while IDispatch lookup follows the DispId, so both must stay as they are to
        /// match the COM type.
        /// </summary>
        [DispId(17)]
        uint Suppressed
        {
            [DispId(17)]
            get;
            [DispId(17)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        [DispId(14)]
        object Comments
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        [DispId(16)]
        object Figures
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// These tuning values are unsigned 32-bit integers, so negative values cannot be expressed
        /// from the managed side.
        /// </summary>
        [DispId(18)]
        uint GapBetween
        {
            [DispId(18)]
            get;
            [DispId(18)]
            [param: In()]
            set;
        }
        
        [DispId(40)]
        uint GapDefinedBy
        {
            [DispId(40)]
            get;
            [DispId(40)]
            [param: In()]
            set;
        }
        
        [DispId(41)]
        string GapDistanceMinParameter
        {
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(41)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(42)]
        string GapDistanceMaxParameter
        {
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(42)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(43)]
        double MinimumGap
        {
            [DispId(43)]
            get;
            [DispId(43)]
            [param: In()]
            set;
        }
        
        [DispId(44)]
        double MaximumGap
        {
            [DispId(44)]
            get;
            [DispId(44)]
            [param: In()]
            set;
        }
        
        [DispId(45)]
        uint GapAspectRatio
        {
            [DispId(45)]
            get;
            [DispId(45)]
            [param: In()]
            set;
        }
        
        [DispId(46)]
        uint GapDensity
        {
            [DispId(46)]
            get;
            [DispId(46)]
            [param: In()]
            set;
        }
        
        [DispId(47)]
        uint GapRefresh
        {
            [DispId(47)]
            get;
            [DispId(47)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The progress argument is marshaled as a plain interface pointer, not IDispatch, so the
        /// object passed must implement IAnsProgress. The call returns only when the COM method
        /// returns.
        /// </summary>
        [DispId(48)]
        void AutoGapSize([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress Progress);
        
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddGapSize();
        
        [DispId(51)]
        bool ValidParameters
        {
            [DispId(51)]
            get;
        }
        
        /// <summary>
        /// DispId 8 is declared here, after DispId 51, which is another sign that vtable order and
        /// DispId order are independent.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(52)]
        object Images
        {
            [DispId(52)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// Tag is an indexed property expressed as two methods. Both share DispId 10006, so
        /// late-bound callers see a single property named Tag taking an unsigned index.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// The method form of a parameterized read-only property, taking the tag text rather than
        /// an index.
        /// </summary>
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            get;
        }
    }
}
