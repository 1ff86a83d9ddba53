#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// ComImport and the Guid tell the runtime which CLSID to activate. FCanCreate marks the class
    /// as creatable. ClassInterfaceType.None means no class interface is generated, so clients
    /// reach the members only through the interface the class implements.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2821b147-680c-4c11-b641-53733ffdf045")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSMappingValidationAutoClass : IDSMappingValidationAuto {
        
        /// <summary>
        /// Dispatch identifier 1 is what IDispatch clients use to find this member. The Name, ID,
        /// Class, Parent, Children and State members use identifiers 1 to 5 and 7 in both classes
        /// of this document.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name { 
            // The native getter returns a BSTR. The marshaller copies it into a managed string and
            // then frees the native BSTR, so callers own nothing that needs releasing.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is in-only. The managed string is copied into a temporary BSTR for the
            // duration of the call, and a null string arrives on the native side as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID is read-only because only a getter is declared, so assigning to it from C# is a
        /// compile error. The int crosses unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID { 
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Class is another read-only int, and its value is produced entirely by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class { 
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The result is a runtime callable wrapper around an IDispatch pointer, typed as object. A
        /// null native pointer comes back as null, so check for null before casting or making
        /// late-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent { 
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Children is handed back the same way as Parent: an IDispatch-based wrapper, or null for
        /// a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children { 
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters { 
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer. If the native side returns a number that has
        /// no named member, the property still yields that number cast to eObjectState, so a switch
        /// over it needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { 
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ParameterSet is an IDispatch-based object result, separate from Parameters, which has
        /// identifier 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet { 
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Comments uses identifier 10 here, while the material assignment class puts its comment,
        /// image and figure members at 21 to 26. Identifiers belong to each class's own interface
        /// and differ between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments { 
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object Figures { 
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object Images { 
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddComment takes no arguments and returns the new item as an IDispatch-based wrapper.
        /// The object is typed only as object, so it must be cast or used late-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// AddFigure and AddImage follow AddComment at identifiers 21 and 22. Each returns its
        /// created item through the same IDispatch marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// The progress argument is passed as a COM interface pointer. A managed implementation of
        /// IAnsProgress is therefore exposed to native code through a COM callable wrapper, and
        /// passing null sends a null pointer. The call is synchronous and returns only when the
        /// native method does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Analyze([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// ValidationObject and ValidationSettings, at identifiers 24 and 25, are read-only
        /// IDispatch-based results that may be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern object ValidationObject { 
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern object ValidationSettings { 
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Clean takes no arguments and returns nothing. Any failure the native side reports
        /// arrives as an exception thrown from this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clean();
        
        /// <summary>
        /// filePath goes in as an in-only BSTR, and the result is a separate BSTR. The marshaller
        /// converts that result to a managed string and then frees it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string CreateTabbedFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// Identifier 13 appears after 28 in this class. The position of a member here does not
        /// change which native member it reaches, because the call is routed through the
        /// implemented interface member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int FileIdentifierIndex { 
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes a plain in-only int, so any value in the int range is passed
            // through unchanged.
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ValidationType is a read-only int with identifier 29.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern int ValidationType { 
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share identifier 10006, which is how a COM indexed property appears
        /// as an accessor pair. The index is an unsigned 32-bit value, so a C# int must be cast,
        /// and in unchecked code (uint)-1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// set_Tag takes the index first and the new value last, as a COM property put does. The
        /// value crosses as an in-only BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse use identifiers 10003 to 10005, and the material
        /// assignment class uses the same three numbers for its tag methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// tagToRemove is passed as an in-only BSTR. This method returns nothing, so the only sign
        /// of failure is an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// In COM interop the bool result is marshalled by default as a VARIANT_BOOL, where true
        /// travels as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is unsigned, so when it is 0 the unchecked expression TagCount - 1 wraps to
        /// 4294967295 instead of -1. Any loop bound built from it must test for zero first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount { 
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DisplayOnParent crosses as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern bool DisplayOnParent { 
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is in-only and sends false as 0 and true as -1.
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The double is passed and returned as an 8-byte IEEE value with no conversion. No range
        /// check happens on the managed side, because the accessors have no managed body.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern double BoundingTolerance { 
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
#pragma warning restore 1591
