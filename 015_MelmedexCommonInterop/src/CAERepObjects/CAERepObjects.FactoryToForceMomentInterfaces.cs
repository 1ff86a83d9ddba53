/*
 * Declares managed views of native COM interfaces so .NET code can call an unmanaged CAE object
 * model: a factory that builds identities, objects, vectors, maps and property values; fatigue
 * tool, tool input and result input interfaces; and several items that carry a Scoping string,
 * such as force and fixed rotation. Every interface is a ComImport, IUnknown-based declaration, so
 * the runtime calls each member through the native vtable by declaration order, and each Guid must
 * equal the native IID for the cast (QueryInterface) to succeed. Because PreserveSig is not set, a
 * failing HRESULT is raised as an exception, and each declared return value is the native method's
 * last out/retval parameter.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Factory for the other CAE interop objects; callers usually build values here, such as an
    /// identity before passing it to createCAEObject. Inserting, removing or reordering members
    /// shifts every later vtable slot and would make calls reach the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("6d1e5d25-ef3c-4c59-a185-f783cbd27a14")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFactory
    {
        
        /// <summary>
        /// The identity is passed as a COM interface pointer and the result comes back the same
        /// way, wrapped in a runtime callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEObject createCAEObject([In, MarshalAs(UnmanagedType.Interface)] ICAEIdentity pId);
        
        /// <summary>
        /// type and name are marshalled as BSTRs; uId crosses as a 32-bit unsigned integer with no
        /// conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEIdentity createCAEIdentity([In, MarshalAs(UnmanagedType.BStr)] string type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In] uint uId);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so data must be a
        /// type the interop layer can convert to a VARIANT, such as a number, string or bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue createCAEPropertyValue([In, MarshalAs(UnmanagedType.Struct)] object data);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue createCAEPropertyValueByVector([In, MarshalAs(UnmanagedType.Interface)] ICAEVector pVector);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue createCAEPropertyValueByMap([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValueMap pMap);
        
        /// <summary>
        /// Unit-bearing variant: the double travels with a unit category and a unit name as two
        /// separate BSTRs, so both must be supplied for the value to be interpreted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue createCAEPropertyValueByDouble([In] double data, [In, MarshalAs(UnmanagedType.BStr)] string unitCategory, [In, MarshalAs(UnmanagedType.BStr)] string units);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue createCAEPropertyValueByDoubleVector([In, MarshalAs(UnmanagedType.Interface)] ICAEVector pVector, [In, MarshalAs(UnmanagedType.BStr)] string unitCategory, [In, MarshalAs(UnmanagedType.BStr)] string units);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue createCAEPropertyValueByDoubleMap([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValueMap pMap, [In, MarshalAs(UnmanagedType.BStr)] string unitCategory, [In, MarshalAs(UnmanagedType.BStr)] string units);
        
        /// <summary>
        /// Takes no input and returns an empty container that callers fill and can then pass to the
        /// ByVector or ByDoubleVector overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector createCAEVector();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValueMap createCAEPropertyMap();
        
        /// <summary>
        /// The name is the only input; it crosses as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEExternalObject createCAEExternalObject([In, MarshalAs(UnmanagedType.BStr)] string name);
    }

    /// <summary>
    /// DispId values here and in the interfaces below only matter for IDispatch calls; through this
    /// IUnknown-only interface the vtable position selects the method.
    /// </summary>
    [ComImport()]
    [Guid("c09272a2-8ca0-4541-9e3b-1b09991b20a4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFatigueRep

    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getNumberOfFatigueTools();

    }

    /// <summary>
    /// Settings for one fatigue result; plain properties get and set values directly, while the
    /// design life goes through an explicit method pair because it needs a units argument.
    /// </summary>
    [ComImport()]
    [Guid("34777916-062c-4561-8f7f-e62849f8de55")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFatigueResultInput

    {
        
        /// <summary>
        /// Each property maps to two vtable slots, getter then setter, in the order the accessors
        /// are written.
        /// </summary>
        [DispId(1)]
        uint ResId 
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// Declared before its getter, so the setter occupies the earlier slot; swapping the two
        /// methods would exchange their native targets.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_DesignLife([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dDesignLife);

        /// <summary>
        /// Returns the stored design life expressed in the units named by bsUnits.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_DesignLife([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

        /// <summary>
        /// The BStr getter hands back a BSTR that the marshaler turns into a managed string.
        /// </summary>
        [DispId(3)]
        string ResultType 
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(4)]
        string ResultSubType 
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        int LowerBound 
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        int UpperBound 
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(6)]
            set;
        }

        [DispId(7)]
        int NumPoints 
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(7)]
            set;
        }

        /// <summary>
        /// The bool carries no MarshalAs attribute, so the interop default for COM method arguments
        /// decides its native size.
        /// </summary>
        [DispId(8)]
        bool GetAvgBiax 
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(8)]
            set;
        }
    }

    /// <summary>
    /// Reports fatigue results and their counts; the counts let callers size their handling of what
    /// getResults delivers.
    /// </summary>
    [ComImport()]
    [Guid("9682c9c3-6517-482e-863b-8909dbe27369")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFatigueTool

    {

        /// <summary>
        /// The caller supplies the vector by interface pointer and the bool selects between contour
        /// and chart results; the uint return is whatever the native method reports.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getResults([In] bool bContours, [In, MarshalAs(UnmanagedType.Interface)] ICAEVector piVector);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getNumContourResults();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getNumChartResults();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getNumResults();

    }

    /// <summary>
    /// Fatigue tool settings; the factors are read and written through method pairs that take a
    /// units string, while plain settings are properties.
    /// </summary>
    [ComImport()]
    [Guid("7b4fd04c-c383-4e65-8dc7-e26e13125dca")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFatigueToolInput

    {
        
        /// <summary>
        /// Here too the setter comes before its getter, so vtable order is set then get for each
        /// factor pair.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_EnduranceFactor([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dEnduranceFactor);
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_EnduranceFactor([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// Declared between the EnduranceFactor and ScaleFactor pairs, so its two accessors sit
        /// between them in the vtable.
        /// </summary>
        [DispId(2)]
        string LoadingType 
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ScaleFactor([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dScaleFactor);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_ScaleFactor([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// AnalysisType is exchanged as a raw int; no enum is applied on the managed side.
        /// </summary>
        [DispId(4)]
        int AnalysisType 
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(4)]
            set;
        }
        
        [DispId(5)]
        string FatigueInputType 
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This property and isConstAmp below are separate native members with their own slots.
        /// </summary>
        [DispId(6)]
        bool IsLoadingConstAmp 
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(6)]
            set;
        }
        
        [DispId(7)]
        int StressComponent 
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(7)]
            set;
        }
        
        /// <summary>
        /// The parameter name abbreviates the factor; it sits last among the unit-based pairs in
        /// slot order.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_LifeConversionFactor([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dLifeConvFactor);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_LifeConversionFactor([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// Carries DispId 16 while the other members use 1 to 8, which is only relevant to
        /// IDispatch callers.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isConstAmp();
    }

    /// <summary>
    /// Holds only a Scoping string, read and written as a BSTR through one getter/setter pair.
    /// </summary>
    [ComImport()]
    [Guid("442676ef-ebd9-4820-b58b-1fda59f0360c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFixedRotation

    {
        
        [DispId(1)]
        string Scoping 
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Combines a Scoping string with an integer interface number; Scoping's accessors occupy the
    /// first two slots.
    /// </summary>
    [ComImport()]
    [Guid("87491b26-448d-4180-86c7-8184ad8b0961")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFluidSolidInterface

    {
        
        [DispId(1)]
        string Scoping 
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The number is marshalled as a plain 32-bit int in both directions.
        /// </summary>
        [DispId(2)]
        int InterfaceNumber 
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(2)]
            set;
        }
    }

    /// <summary>
    /// Same single Scoping property shape as the fixed rotation interface but with its own IID, so
    /// the two are not interchangeable.
    /// </summary>
    [ComImport()]
    [Guid("bb227d90-c0e9-49c7-ad39-9417c2c80d08")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFluxParallel

    {
        [DispId(1)]
        string Scoping 
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Its DispIds start at 2, which has no effect on vtable dispatch.
    /// </summary>
    [ComImport()]
    [Guid("eeadce27-01fa-4c5d-8209-a5139dcb9a7d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEForce

    {
        [DispId(2)]
        string Scoping 
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Returns the boundary-condition vector as a separate COM object rather than a value copy
        /// of its components.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICAEBCVector getVector();
    }
    
    /// <summary>
    /// Exposes one fixed-size array of doubles and no other members.
    /// </summary>
    [ComImport()]
    [Guid("73317f15-f2dd-4358-97ca-16ae4c5dc02e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEForceMoment

    {

        /// <summary>
        /// No DispId is given, so this interface can only be reached through its vtable.
        /// </summary>
        double[] Value 
        {
            // SizeConst=6 makes the marshaler treat the native buffer as exactly six doubles, so
            // the managed array crossing in either direction is tied to that length.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.LPArray, SizeConst=6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)]
            set;
        }
    }
}
