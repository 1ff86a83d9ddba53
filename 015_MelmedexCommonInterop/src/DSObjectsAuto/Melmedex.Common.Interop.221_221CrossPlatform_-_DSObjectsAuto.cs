/*
 * Declares a COM class wrapper whose members are all extern internal calls, forwarded by dispatch
 * ID to the COM object, with no managed state kept between calls. Besides the name, ID, class,
 * state, parent, children, comments and tag members, it exposes a list of entries addressed by a
 * uint index. NumFeatureDetections gives the entry count, AddFeatureDetection and
 * DeleteFeatureDetection change the list, and get_ and set_ method pairs read and write each
 * entry's type, name, criteria, operator, criteria value, minimum and maximum bound, angle and
 * mesh treatment. Geometry, component and worksheet settings and images are set through separate
 * members. DetectFeatures takes no arguments and returns nothing, so its outcome can only be read
 * back through other members.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    
    
    /// <summary>
    /// This class is creatable through COM by its own class ID, like the figure class, but it
    /// implements IDSFeatureDetectionAuto. With ClassInterfaceType.None no class interface is
    /// generated, so COM sees the members through that interface and its dispatch IDs.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b5801a50-2048-4d9a-9fe0-12c0070cdacf")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSFeatureDetectionAutoClass : IDSFeatureDetectionAuto
    {
        
        /// <summary>
        /// Dispatch IDs 1 to 7, and 8 for ParameterSet, match the figure class. Late-bound code
        /// that reads Name, ID, Class, Parent, Children, Parameters, State or ParameterSet by ID
        /// therefore works the same way on either object.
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
        
        /// <summary>
        /// ID and Class have only getters, so they can be read but not assigned from managed code.
        /// </summary>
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
        
        /// <summary>
        /// Parent, Children and Parameters are IDispatch references typed as object, so a caller
        /// must cast them or use late binding to reach their members.
        /// </summary>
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
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State carries the enum's underlying integer without validation, so a value outside the
        /// declared members still comes through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// Comments has dispatch ID 10 here, while in the figure class ID 10 is Text and Comments
        /// is 12. AddComment likewise has ID 20 here against 11 there, so IDs for these members
        /// cannot be carried from one object to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// NumFeatureDetections is read-only and is the bound a caller would use for the index
        /// passed to the per-entry methods below. This declaration does not enforce that bound; the
        /// COM object checks the index, and a failing HRESULT becomes an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern uint NumFeatureDetections
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(70)]
            get;
        }
        
        /// <summary>
        /// Each per-entry value is one COM property with a uint index parameter, split into a get_
        /// and a set_ method that share a dispatch ID, which is 74 for the type. The getter returns
        /// the value at the given index. The setter takes the index first and the new value second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern int get_FeatureDetectionType(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// The type, criteria, operator and mesh treatment are plain ints here rather than enums,
        /// so the compiler accepts any integer and only the COM object can reject one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern void set_FeatureDetectionType(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] int newVal);

        /// <summary>
        /// The entry name crosses as a BSTR under ID 75, and a null newVal is passed as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_FeatureDetectionName(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern void set_FeatureDetectionName(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Criteria, operator and criteria value (IDs 67, 68 and 69) are three separate properties
        /// of the same entry. Changing one entry's test means setting each of them at the same
        /// index, and every set is its own COM call with nothing that updates them together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern int get_FeatureDetectionCriteria(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern void set_FeatureDetectionCriteria(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] int newVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern int get_FeatureDetectionOperator(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern void set_FeatureDetectionOperator(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] int newVal);

        /// <summary>
        /// The criteria value is a double, unlike the int criteria and operator it is stored
        /// beside.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern double get_FeatureDetectionCriteriaValue(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern void set_FeatureDetectionCriteriaValue(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] double newVal);

        /// <summary>
        /// The minimum and maximum bounds (IDs 62 and 63) are independent doubles. Nothing in this
        /// declaration keeps the minimum at or below the maximum, so any such rule is left to the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern double get_FeatureMinBound(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void set_FeatureMinBound(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] double val);

        /// <summary>
        /// The maximum-bound setter, like the minimum-bound one, names its value parameter val, but
        /// it follows the same index-then-value order as the other setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern double get_FeatureMaxBound(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void set_FeatureMaxBound(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] double val);

        /// <summary>
        /// The angle is a per-entry double under ID 64 and is read and written by index like the
        /// bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern double get_FeatureAngle(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern void set_FeatureAngle(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] double val);

        /// <summary>
        /// Mesh treatment uses ID 61 and is an int per entry, set and read by the same index as the
        /// entry's other values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern int get_FeatureDetectionMeshTreatment(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern void set_FeatureDetectionMeshTreatment(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] int newVal);

        /// <summary>
        /// AddComment has ID 20 here and returns an IDispatch reference typed as object, with no
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// AddFeatureDetection takes no arguments and returns nothing, so it does not give back the
        /// index of the new entry. Reading NumFeatureDetections before and after the call shows
        /// whether the count changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern void AddFeatureDetection();

        /// <summary>
        /// DeleteFeatureDetection works by position. Whether later entries shift down to fill the
        /// gap is decided by the COM object, so an index saved before a delete may no longer refer
        /// to the same entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern void DeleteFeatureDetection(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Images is read-only and returns an IDispatch reference, while AddImage under ID 30
        /// returns another one without taking any arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// The tag members reuse IDs 10002 to 10006 from the figure class, with get_Tag and set_Tag
        /// again forming one indexed property under ID 10006.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag(
            [System.Runtime.InteropServices.InAttribute()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag(
            [System.Runtime.InteropServices.InAttribute()] uint index, 
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag value rather than a position, and the
        /// COM object decides how duplicates and tags that are absent are handled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// DetectFeatures has neither arguments nor a return value under ID 40. Any input it uses
        /// must already be set on the object or come from elsewhere, and any result must be read
        /// back through other members. A failing HRESULT is raised as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void DetectFeatures();
        
        /// <summary>
        /// GeometryDefineBy is read and written as the enum's underlying integer, and both
        /// accessors share ID 31.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ComponentSelection is a plain int under ID 32 with both accessors, so the compiler
        /// accepts any value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern int ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GeometrySelection declares only a setter, so it can be assigned but never read from
        /// managed code. The value is passed as an IDispatch reference, so a managed object is
        /// wrapped for COM on the way in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// FeatureDetectionWorksheetType reads and writes an enum by its integer value under ID 79,
        /// with both accessors declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSFeatureDetectionWorksheetType FeatureDetectionWorksheetType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(79)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(79)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

#pragma warning restore
