/*
 * Declares a COM dual interface through which managed code reaches a geometry-file container
 * object that lives outside the runtime. Callers obtain the object elsewhere, cast it to this
 * interface, and each member call is forwarded by COM interop either through the vtable or through
 * IDispatch by its DispId. Strings cross as BSTRs, collection-like members come back as late-bound
 * IDispatch objects typed as object, and the progress arguments are passed as COM interface
 * pointers. A failing HRESULT from any member surfaces as an exception, because no member uses
 * PreserveSig.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid must match the interface identifier the COM object answers to in QueryInterface, or
    /// the cast fails. Because the interface is dual, member declaration order defines the vtable
    /// slots, so the members must not be reordered, including the interleaved Properties and
    /// Methods regions.
    /// </summary>
    [ComImport()]
    [Guid("fb94d94c-7ae2-4fa3-999d-2584ba5d1838")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGeometryFileContainerAuto
    {
        
        #region Properties
        /// <summary>
        /// A property's getter and setter share one DispId, so late-bound callers reach both
        /// through the same identifier with different invoke flags.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // InternalCall has no managed body, so the runtime routes the call to the COM object.
            // BStr makes the string come back as a BSTR that the marshaller converts and frees.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This property is read-only, so it occupies a single vtable slot, while Name above uses
        /// two, one for its getter and one for its setter.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// IDispatch marshaling hands back a runtime callable wrapper typed as object, and its
        /// members are reachable only by late binding or a cast to a known interface.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The enum is marshaled as its underlying integer, so values outside the declared members
        /// can still arrive.
        /// </summary>
        [DispId(7)]
        Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// With no MarshalAs, a bool on a COM interface member is marshaled as VARIANT_BOOL. In()
        /// limits the setter argument to the caller-to-callee direction.
        /// </summary>
        [DispId(12)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        string StlFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(14)]
        bool ShowAlways
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In()]
            set;
        }
        
        [DispId(15)]
        int LengthUnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The progress argument is passed as a raw COM interface pointer, so the object passed
        /// must implement IAnsProgress as a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void UpdateStlFile([MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Unlike the neighbouring object-typed members, this getter returns a strongly typed
        /// interface pointer, so no late binding is needed.
        /// </summary>
        [DispId(31)]
        Common.Interop.GfxObjects.IDSGeometryData GeometryFileData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(16)]
        double TranslateX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In()]
            set;
        }
        
        [DispId(17)]
        double TranslateY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In()]
            set;
        }
        
        [DispId(18)]
        double TranslateZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In()]
            set;
        }
        
        [DispId(23)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(22)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(24)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// All three Add methods take no arguments and hand back the result as an IDispatch
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// C# interfaces cannot declare named indexed properties, so the indexed Tag property
        /// appears as explicit get_ and set_ methods that share DispId 10006. The index is an
        /// unsigned integer, and TagCount gives the number of tags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        /// <summary>
        /// The new value goes in only, as a BSTR, beside the same unsigned index that get_Tag uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is the getter of a parameterized property, written as a method for the same reason
        /// as get_Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Its unsigned type matches the index type of get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        #endregion
        
        #region Properties
        [DispId(28)]
        int StlColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In()]
            set;
        }
        
        [DispId(29)]
        uint StlStatistics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In()]
            set;
        }
        
        [DispId(33)]
        double SmoothingInput
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In()]
            set;
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// This member has no DispId attribute, unlike the rest of the interface. Its vtable
        /// position still follows from where it is declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunSmoothingAlgorithm();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void ObsoleteObject();
        #endregion
        
        #region Properties
        [DispId(35)]
        bool ExportModel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In()]
            set;
        }
        
        [DispId(36)]
        string ModelExportPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(37)]
        bool GloballyAvailable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In()]
            set;
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// The file name travels as a BSTR and the progress object as an interface pointer, as in
        /// UpdateStlFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void ExportStl([MarshalAs(UnmanagedType.BStr)] string bstrFileName, [MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        #endregion
    }
}
