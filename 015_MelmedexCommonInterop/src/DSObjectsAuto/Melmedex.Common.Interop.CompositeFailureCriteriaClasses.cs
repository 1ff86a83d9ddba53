/*
 * Declares managed wrappers for two COM classes: a composite failure criteria object and a group
 * that holds such objects. Neither class has managed bodies; every member is extern with
 * InternalCall, so the runtime routes each call to the underlying COM object and marshals strings
 * as BSTRs and object results as IDispatch pointers. Both classes share a common object surface
 * (name, identifiers, parent and children, state, tags, comments, figures, images). The criteria
 * class adds read-only per-criterion flags plus an indexed item table addressed by idCriteria and
 * idProperty. The group class reaches its criteria through CompositeFailureCriteria and
 * AddCompositeFailureCriteria.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid on a ComImport class is the CLSID the runtime uses when managed code creates an
    /// instance with new, and ClassInterfaceType.None means COM clients see the object only through
    /// its implemented interfaces. Because every member is virtual extern, any validation of
    /// arguments, and the effect of each call, lives in the COM object. A failing result from it
    /// reaches managed callers as an exception, not as a return value. DispIds here are specific to
    /// this class: several match the group class, but the comment, figure and image members do not.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("656b4b3d-1779-4b25-9ef7-2fa012bee1c8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSCompositeFailureCriteriaAutoClass : IDSCompositeFailureCriteriaAuto
    {
        /// <summary>
        /// Name is the only string property in this class's opening block that can be both read and
        /// written; the getter and setter share DispId 1, which marks them as the two halves of one
        /// property for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The returned BSTR is converted into a managed string by the interop marshaler, so
            // callers receive an ordinary string and do not free anything themselves.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute limits marshaling to the caller-to-callee direction, so the string
            // handed in is not copied back after the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID has only a getter, so managed code cannot assign it through this wrapper; the value
        /// comes from the COM object on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Class is read-only and returned as a plain int; the wrapper gives it no enum type, so
        /// any meaning of its values is defined by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Parent, Children, Parameters, ParameterSet, Comments, Figures and Images are typed as
        /// object and marshaled as IDispatch. A caller therefore receives a runtime-callable
        /// wrapper, which it must cast to a suitable interface or use late-bound before calling
        /// anything on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Children shares DispId 5 with the group class, so late-bound code that reads Children by
        /// DispId works the same on both wrappers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// DispIds 6 and 8 (Parameters and ParameterSet) appear only on this class; the group
        /// wrapper exposes neither, and its DispIds jump from 5 to 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State returns the eObjectState enum, so the integer coming back from COM is typed as
        /// that enum; a value outside its declared members still arrives unchanged as an enum
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, making them the read and write halves of one
        /// indexed member. C# cannot declare an indexed property here, so the pair is written as
        /// two methods that take the same uint index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index) ;
        
        /// <summary>
        /// newVal goes in as a BSTR under the same index used by get_Tag. The COM object decides
        /// whether an index at or above TagCount is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal) ;
        
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds 10002 to 10005. The group
        /// class uses the same numbers, so tag handling written against these DispIds applies to
        /// either wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal) ;
        
        /// <summary>
        /// RemoveTag selects the tag by its text, not by index, unlike get_Tag and set_Tag. Callers
        /// who hold only an index must read the text with get_Tag first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove) ;
        
        /// <summary>
        /// get_IsTagInUse is exposed as a method named like a property getter, with no matching
        /// setter. It takes a tag string and returns a bool computed by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck) ;
        
        /// <summary>
        /// TagCount is the read-only count that callers pair with get_Tag to walk the tags. It is a
        /// uint, so a loop that counts down to zero with an unsigned index must not decrement past
        /// zero.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// AddComment here is DispId 16, while the group's AddComment is DispId 13. Late-bound code
        /// that invokes DispId 13 on this object reaches Comments instead, so DispIds must not be
        /// copied between the two classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment() ;
        
        /// <summary>
        /// AddFigure is DispId 15 here but 16 on the group. The new figure comes back as an
        /// IDispatch-marshaled object, not as a typed interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure() ;
        
        /// <summary>
        /// AddImage is the only Add method whose DispId, 18, is the same on both classes. Its
        /// result is returned as an IDispatch-marshaled object like the other Add methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage() ;
        
        /// <summary>
        /// Images is DispId 17 here but 19 on the group. On the group class, 17 is Figures, so a
        /// late-bound read of 17 returns different collections on the two objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Comments is DispId 13 here and 12 on the group. The collection object is returned
        /// through IDispatch, like the items added with AddComment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Figures is DispId 14 here; on the group, 14 is CompositeFailureCriteria. The same DispId
        /// therefore yields a figure collection on one wrapper and the criteria collection on the
        /// other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// GloballyAvailable is the only bool in this class with both a getter and a setter; both
        /// halves use DispId 19, and the setter's In attribute passes the value only toward the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern bool GloballyAvailable
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The per-criterion bool properties run in unbroken order from DispId 21 to 33 and have
        /// only getters. Managed code therefore reads these flags here but cannot switch any of
        /// them through these properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool MaxStrainActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool MaxStressActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern bool TsaiWuActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool TsaiHillActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool HoffmanActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern bool HashinActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern bool PuckActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
        }
        
        /// <summary>
        /// LaRCActive is read like the other flags, through a getter alone; its name is kept
        /// exactly as the COM type exposes it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern bool LaRCActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern bool CuntzeActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern bool WrinklingActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern bool CoreFailureActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern bool VonMisesActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
        }
        
        /// <summary>
        /// CrimpingActive, DispId 33, ends the run of read-only criterion flags. The indexed item
        /// members that follow use the separate range 41 to 46.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern bool CrimpingActive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            get;
        }
        
        /// <summary>
        /// get_NumCriteriaItems returns how many items one criterion holds, selected by idCriteria.
        /// Any range check on idCriteria happens on the COM side, since the wrapper has no body to
        /// check it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern uint get_NumCriteriaItems([System.Runtime.InteropServices.InAttribute()] uint idCriteria) ;
        
        /// <summary>
        /// get_CriteriaItemName, get_CriteriaItemActive and get_CriteriaItemValue take the same two
        /// keys, idCriteria and idProperty, so one pair of indices names one item across all three.
        /// The name comes back as a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_CriteriaItemName([System.Runtime.InteropServices.InAttribute()] uint idCriteria, [System.Runtime.InteropServices.InAttribute()] uint idProperty) ;
        
        /// <summary>
        /// get_CriteriaItemActive and set_CriteriaItemActive share DispId 42, forming one indexed
        /// read/write member keyed by the two uint ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern bool get_CriteriaItemActive([System.Runtime.InteropServices.InAttribute()] uint idCriteria, [System.Runtime.InteropServices.InAttribute()] uint idProperty) ;
        
        /// <summary>
        /// vbActive is the value to store for the item chosen by idCriteria and idProperty; the two
        /// ids must match those used with get_CriteriaItemActive to affect the same item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void set_CriteriaItemActive([System.Runtime.InteropServices.InAttribute()] uint idCriteria, [System.Runtime.InteropServices.InAttribute()] uint idProperty, [System.Runtime.InteropServices.InAttribute()] bool vbActive) ;
        
        /// <summary>
        /// get_CriteriaItemValue and set_CriteriaItemValue share DispId 44 and carry a double, for
        /// example reading item (idCriteria, idProperty) and writing back an adjusted double
        /// through the setter with the same two ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern double get_CriteriaItemValue([System.Runtime.InteropServices.InAttribute()] uint idCriteria, [System.Runtime.InteropServices.InAttribute()] uint idProperty) ;
        
        /// <summary>
        /// dValue is passed in only; if the COM side rejects it, the failure reaches managed code
        /// as an exception, not as a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern void set_CriteriaItemValue([System.Runtime.InteropServices.InAttribute()] uint idCriteria, [System.Runtime.InteropServices.InAttribute()] uint idProperty, [System.Runtime.InteropServices.InAttribute()] double dValue) ;
        
        /// <summary>
        /// ResetCriterionToDefault takes only idCriteria, so it acts on a whole criterion and not
        /// on a single idProperty item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern void ResetCriterionToDefault([System.Runtime.InteropServices.InAttribute()] uint idCriteria) ;
        
        /// <summary>
        /// AuxInfo, DispId 46, is a read/write BSTR property and the last member of the criteria
        /// class; like Name, its getter and setter share a single DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern string AuxInfo
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// The group wrapper declares its own CLSID and a member set that overlaps with the criteria
    /// class for DispIds 1 to 5, 7 and the tag range. It differs in the comment, figure and image
    /// DispIds, and adds access to contained criteria through DispIds 14 and 15.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("a8aa9a86-5b5e-4823-b212-c88c5b1e7aa4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSCompositeFailureCriteriaGroupAutoClass : IDSCompositeFailureCriteriaGroupAuto
    {
        /// <summary>
        /// Name on the group uses DispId 1 for both halves, the same as on the criteria class, so
        /// code that renames either object by DispId behaves alike.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State is DispId 7 here as well, with no member at 6, so the group keeps the same
        /// numbering as the criteria class for its shared members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// The group's tag members repeat the criteria class's DispIds 10002 to 10006 and
        /// signatures, so tag code written for one wrapper needs no change for the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index) ;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal) ;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal) ;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove) ;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// Comments on the group is DispId 12 and AddComment is 13, one lower in each case than
        /// Comments on the criteria class, which is 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment() ;
        
        /// <summary>
        /// Figures is DispId 17 here and AddFigure is 16, the reverse of the criteria class's 14
        /// and 15 order, which is why each class's own numbers must be used.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure() ;
        
        /// <summary>
        /// Images is DispId 19 on the group, while AddImage stays at 18 on both classes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage() ;
        
        /// <summary>
        /// CompositeFailureCriteria, DispId 14, returns the group's contained criteria as an
        /// IDispatch-marshaled object; callers cast or late-bind it to reach the individual
        /// criteria objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern object CompositeFailureCriteria
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// AddCompositeFailureCriteria sends piSelectMgr to the COM object as an IDispatch pointer
        /// and returns the result as an IDispatch-marshaled object. The argument must therefore be
        /// an object the marshaler can expose as IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddCompositeFailureCriteria([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr) ;
    }
}
