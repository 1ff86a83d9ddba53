#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// The attributes match the other class: activation by this CLSID, creatable, and no generated
    /// class interface. Members are reached through IDSMaterialAssignmentAuto.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("efe58b4a-8522-4401-bd35-dd50aa98c0cd")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSMaterialAssignmentAutoClass : IDSMaterialAssignmentAuto {
        
        /// <summary>
        /// Name shares identifier 1 with the other class. Its accessors pass strings as BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name { 
            // The returned BSTR is converted to a managed string and freed by the marshaller.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is in-only. A null string goes across as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID is read-only, so assigning to it from C# is a compile error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID { 
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class { 
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent comes back as an IDispatch-based wrapper, and a null native pointer becomes null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent { 
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Children is another IDispatch-based result that may be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children { 
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// State crosses as the enum's underlying integer. An unnamed value still arrives as that
        /// number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { 
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// GeometryDefineBy sends and receives the enum's integer value. An int cast to the enum
        /// outside its named members is passed on unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { 
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// GeometrySelection is write-only: only a setter is declared, so reading it from C# does
        /// not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object GeometrySelection { 
            // The assigned object is handed to native code as an IDispatch pointer, and assigning
            // null sends a null pointer.
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ComponentSelection is a plain int in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int ComponentSelection { 
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// MaterialId (identifier 13) and MaterialName (identifier 14) are separate properties,
        /// each with its own native call. Nothing on the managed side keeps one in step with the
        /// other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int MaterialId { 
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the int in-only and unchanged.
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// MaterialName marshals its strings as BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string MaterialName { 
            // The getter's BSTR is converted and then freed by the marshaller.
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is in-only. null becomes a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// NonlinearMaterialEffects crosses as a VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern bool NonlinearMaterialEffects {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// ThermalStrainCalculation uses the same VARIANT_BOOL marshalling, at identifier 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern bool ThermalStrainCalculation {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// UseReferenceTemperature and ReferenceTemperature are set through separate native calls.
        /// Setting one does not change the other from the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern bool UseReferenceTemperature {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The double crosses unchanged as an 8-byte IEEE value, and no range is checked on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern double ReferenceTemperature {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// FieldCoordinateSystemId is unsigned, so assigning an int needs a cast, and in unchecked
        /// code (uint)-1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern uint FieldCoordinateSystemId {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the unsigned value in-only, without any conversion.
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Suppressed crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// In this class Images is identifier 21, whereas the mapping validation class uses 12.
        /// Each collection getter here is followed by its Add method at the next identifier.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern object Images { 
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddImage returns the created item as an IDispatch-based wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Comments (identifier 23) is paired with AddComment (identifier 24).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern object Comments { 
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddComment returns an IDispatch-based wrapper that must be cast or used late-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Figures (identifier 25) is paired with AddFigure (identifier 26).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern object Figures { 
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddFigure returns its created item the same way as the other Add methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// The tag methods reuse identifiers 10003 to 10005 from the other class. The bool result
        /// is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// newVal crosses as an in-only BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// tagToRemove crosses as an in-only BSTR. This method returns nothing, so failure shows
        /// only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// AddCommandEditor takes no arguments and returns an IDispatch-based wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddCommandEditor();
        
        /// <summary>
        /// The three lookups at identifiers 29 to 31 each take an in-only int named dispid. This
        /// one returns a plain int, and both values cross unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// The result is a BSTR that the marshaller converts to a managed string and then frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// This lookup returns its string the same way, as a BSTR converted and then freed by the
        /// marshaller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// EDAMaterial is read-only and returns an IDispatch-based wrapper that may be null. Its
        /// identifier 163 lies outside the 1 to 31 range used by this class's other non-tag
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        public virtual extern object EDAMaterial { 
            [System.Runtime.InteropServices.DispIdAttribute(163)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
