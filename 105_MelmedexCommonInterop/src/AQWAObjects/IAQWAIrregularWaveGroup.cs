namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
#pragma warning disable 169
#pragma warning disable 108

    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface identity, so the
    /// Guid must stay unchanged. Because the interface is dual, early-bound calls use vtable slots
    /// in declaration order, so reordering, inserting or removing members shifts every later slot
    /// and calls the wrong native method.
    /// </summary>
    [Guid("73cdffaf-d2b1-4b28-899f-1defe2bbe16a")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAIrregularWaveGroup
    {

        /// <summary>
        /// Each property and its accessors carry the same DispId so late-bound IDispatch callers
        /// and vtable callers reach the same member. A property with only a getter is read-only
        /// from managed code.
        /// </summary>
        [DispId(51)]
        uint ID
        { 
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(52)]
        KAQWAClassID Class
        { 
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        /// <summary>
        /// Strings cross the boundary as BSTRs, which the marshaller converts to and from managed
        /// strings on both get and set.
        /// </summary>
        [DispId(1)]
        string Name
        { 
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(64)]
        bool IsPropagated
        { 
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(65)]
        bool IsLinked
        { 
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(63)]
        string LinkedItemName
        { 
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
        }
    
        [DispId(53)]
        string Image
        { 
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(5)]
        string NameSuffix
        { 
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(6)]
        string Hash
        { 
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(54)]
        string SelectedImage
        { 
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
        }
    
        [DispId(55)]
        int ChildrenCount
        { 
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(56)]
        int PropertiesCount
        { 
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(2)]
        string Visibility
        { 
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
             get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        /// <summary>
        /// The second argument is passed as an IDispatch pointer, so the object given must be
        /// visible to COM as a dispatch object. The dispid argument is an ordinary integer chosen
        /// by the caller.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    
        [DispId(4)]
        KAQWAUpdateType UpdateType
        { 
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(7)]
        bool ShowIfBetaOnly
        { 
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(60)]
        KAQWAIconState UptoDateState
        { 
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(61)]
        bool IsAnalysisSpecific
        { 
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        [DispId(62)]
        bool IsHiddenFromTree
        { 
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    
        /// <summary>
        /// C# cannot declare a non-indexer property that takes an argument, so this parameterised
        /// getter appears as a method named get_ that is called with an integer dispid.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
    
        /// <summary>
        /// Like the method above, this parameterised getter takes a dispid as its argument and
        /// returns a KAQWAType.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);
    
        /// <summary>
        /// MarshalAs Struct returns the value as a COM VARIANT converted to a managed object, so
        /// callers must cast the result themselves. The valid range of i is set by the COM object,
        /// not checked here.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
    
        /// <summary>
        /// StateCheck and StateCheckOnce take no arguments and return nothing, so any result shows
        /// only through this object's state properties.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();
    
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheckOnce();
    
        /// <summary>
        /// Ramping is a double exchanged directly with the COM object and RampingMethod an enum,
        /// with no range checks on the managed side.
        /// </summary>
        [DispId(103)]
        double Ramping
        { 
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        [DispId(104)]
        KAQWAIWGRampingMethod RampingMethod
        { 
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    
        /// <summary>
        /// This count is an unsigned integer, unlike the signed ChildrenCount, so comparing or
        /// mixing the two needs an explicit conversion.
        /// </summary>
        [DispId(105)]
        uint NumberOfChildWaves
        { 
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
             get;
        }
    }

}
