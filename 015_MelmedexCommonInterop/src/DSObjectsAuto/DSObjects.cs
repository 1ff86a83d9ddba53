using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Wrapper class for the Generalized Plane Strain boundary condition COM object.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("2EBFDFD5-F24A-4F44-BA5E-93ED168A23D1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSGenPlaneStrainAutoClass
        : IDSGenPlaneStrainAuto
    {

        /// <summary>
        /// Every member is extern with InternalCall. The runtime routes each call to the COM object
        /// through its interface, and there is no managed body. The DispId on the property and on
        /// each accessor must agree with the COM type library, or late-bound callers reach the
        /// wrong member.
        /// </summary>
        [DispId(1)]
        public virtual extern System.String Name
        {
            // BStr marshaling converts between System.String and a COM BSTR. The runtime allocates
            // and frees the BSTR on each call.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The [In] parameter marks the value as passed one way only. The COM side's changes to
            // it are not copied back.
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Unique Identifier for the object - The "ID" property of the Jobsystem "DSGenPlaneStrain" object is an "Int32" (Read Only)
        /// </summary>
        [DispId(2)]
        public virtual extern System.Int32 ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Unique object type for the current JobItem - The "Class" property of the Jobsystem "DSGenPlaneStrain" object is an "Int32" (Read Only)
        /// </summary>
        [DispId(3)]
        public virtual extern System.Int32 Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The parent object.  For JobItems can be a JobItem or Jobs.  For Analysis, can be a JobItem. - The "Parent" property of the Jobsystem "DSGenPlaneStrain" object is an "IDispatch" (Read Only)
        /// </summary>
        [DispId(4)]
        public virtual extern System.Object Parent
        {
            // IDispatch marshaling hands back a runtime callable wrapper typed as object. Callers
            // use late binding or a cast to reach its members.
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The child collection object. - The "Children" property of the Jobsystem "DSGenPlaneStrain" object is an "IDispatch" (Read Only)
        /// </summary>
        [DispId(5)]
        public virtual extern System.Object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The parameter set object. - The "Parameters" property of the Jobsystem "DSGenPlaneStrain" object is an "IDispatch" (Read Only)
        /// </summary>
        [DispId(6)]
        public virtual extern System.Object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The current state of the object. - The "State" property of the Jobsystem "DSGenPlaneStrain" object is an "eObjectState" (Read Only)
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Geometry Selection for a Generalized Plane Strain boundary condition. - The "GeometrySelection" property of the Jobsystem "DSGenPlaneStrain" object is an "BSTR" (Read Only)
        /// </summary>
        [DispId(10)]
        public virtual extern System.String GeometrySelection
        {
            // The getter only returns the geometry as a BSTR string. There is no setter, so
            // geometry cannot be assigned through this wrapper.
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Coordinate System Selection for a Generalized Plain Strain boundary condition. - The "CoordinateSystemSelection" property of the Jobsystem "DSGenPlaneStrain" object is an "Int32"
        /// </summary>
        [DispId(13)]
        public virtual extern System.Int32 CoordinateSystemSelection
        {
            // Declared as Int32. The axisymmetric class's CoordinateSystem is UInt32 with the same
            // DispId 13, so values moved between the two need a cast.
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// X Coordinate of reference point for a Generalized Plane Strain boundary condition. - The "xCoordOfRefPoint" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(11)]
        public virtual extern System.Double xCoordOfRefPoint
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Y Coordinate of reference point for a Generalized Plane Strain boundary condition. - The "yCoordOfRefPoint" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(12)]
        public virtual extern System.Double yCoordOfRefPoint
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// BC along the length of the fiber. - The "BoundaryConditionAlongFiber" property of the Jobsystem "DSGenPlaneStrain" object is an "DSBoundCondAlongFiber"
        /// </summary>
        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBoundCondAlongFiber BoundaryConditionAlongFiber
        {
            // The enum value crosses as an integer. The range it accepts is set by the COM side.
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Magnitude along the length of the fiber. - The "MagnitudeAlongFiber" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(15)]
        public virtual extern System.Double MagnitudeAlongFiber
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// BC for rotation about the X axis. - The "BoundaryConditionRotationX" property of the Jobsystem "DSGenPlaneStrain" object is an "DSBoundCondRotation"
        /// </summary>
        [DispId(16)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBoundCondRotation BoundaryConditionRotationX
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Magnitude for rotation about the X axis. - The "MagnitudeRotationX" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(17)]
        public virtual extern System.Double MagnitudeRotationX
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// BC for rotation about the Y axis. - The "BoundaryConditionRotationY" property of the Jobsystem "DSGenPlaneStrain" object is an "DSBoundCondRotation"
        /// </summary>
        [DispId(18)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBoundCondRotation BoundaryConditionRotationY
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Magnitude for rotation about the Y axis. - The "MagnitudeRotationY" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(19)]
        public virtual extern System.Double MagnitudeRotationY
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Suppressed is DispId 20 here, but DispId 15 on the axisymmetric class.
        /// </summary>
        [DispId(20)]
        public virtual extern System.Boolean Suppressed
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The child collection of comments.
        /// </summary>
        [DispId(21)]
        public virtual extern System.Object Comments
        {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The child collection of figures (object screen captures) for this object.
        /// </summary>
        [DispId(22)]
        public virtual extern System.Object Figures
        {
            // Figures (22) and Images (29) are separate collections. AddFigure (50) and AddImage
            // (52) add to them.
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Adds a DSCommentAuto to this object.
        /// </summary>
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddComment();

        /// <summary>
        /// Adds a DSFigureAuto to this object.
        /// </summary>
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddFigure();

        /// <summary>
        /// Parameterized object property. - The "ParameterSet" property of the Jobsystem "DSGenPlaneStrain" object is an "AnsObjectParameters" (Read Only)
        /// </summary>
        [DispId(8)]
        public virtual extern System.Object ParameterSet
        {
            // ParameterSet (DispId 8) is separate from Parameters (DispId 6). Both return
            // IDispatch.
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Fiber length Chnage for a Generalized Plane Strain boundary condition. - The "FiberLengthChange" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(23)]
        public virtual extern System.Double FiberLengthChange
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Rotation component about the X axis for a Generalized Plane Strain boundary condition. - The "RotationComponentX" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(24)]
        public virtual extern System.Double RotationComponentX
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Rotation component about the Y axis for a Generalized Plane Strain boundary condition. - The "RotationComponentY" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(25)]
        public virtual extern System.Double RotationComponentY
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Reaction force for a Generalized Plane Strain boundary condition. - The "ReactionForce" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(26)]
        public virtual extern System.Double ReactionForce
        {
            // Has a setter like the other Doubles. These wrappers place no limit on what may be
            // written.
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Moment component about the X axis for a Generalized Plane Strain boundary condition. - The "MomentComponentX" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(27)]
        public virtual extern System.Double MomentComponentX
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(27)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Moment component about the Y axis for a Generalized Plane Strain boundary condition. - The "MomentComponentY" property of the Jobsystem "DSGenPlaneStrain" object is an "Double"
        /// </summary>
        [DispId(28)]
        public virtual extern System.Double MomentComponentY
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(28)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The child collection of images (object screen captures) for this object.
        /// </summary>
        [DispId(29)]
        public virtual extern System.Object Images
        {
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Adds a DSImageAuto to this object.
        /// </summary>
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddImage();

        /// <summary>
        /// Takes the DispId of another member on this object, for example 11 for xCoordOfRefPoint,
        /// not a property name. Because the lookup is keyed by DispId, renumbering a property also
        /// changes which entry this call returns.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Int32 get_UnitTypeByDispid([In] System.Int32 dispid);

        /// <summary>
        /// Keyed by DispId in the same way as get_UnitTypeByDispid. Pass the DispId of the member
        /// whose unit string is wanted.
        /// </summary>
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.String get_UnitStringByDispid([In] System.Int32 dispid);

        /// <summary>
        /// Keyed by DispId. This call returns a name string for the member with that DispId.
        /// </summary>
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.String get_ParamNameByDispid([In] System.Int32 dispid);

        /// <summary>
        /// Reads the tag at the given index of the indexed Tag property. The index is a UInt32, so
        /// a negative index cannot be passed. TagCount (DispId 10002) gives the number of tags to
        /// index over.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.String get_Tag([In] System.UInt32 index);

        /// <summary>
        /// set_Tag shares DispId 10006 with get_Tag because both halves form one indexed COM
        /// property. C# cannot declare an indexed property with a name, so the getter and setter
        /// are exposed as two methods. Renumbering either one alone would split the property.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag(
            [In] System.UInt32 index, 
            [In, MarshalAs(UnmanagedType.BStr)] System.String newVal);

        /// <summary>
        /// Adds a tag string. Whether a duplicate is rejected is decided by the COM object, and
        /// get_IsTagInUse can be checked first.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] System.String newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] System.String tagToRemove);

        /// <summary>
        /// Declared as a method because it takes an argument. It is read as a parameterized
        /// property with DispId 10005.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] System.String tagToCheck);

        /// <summary>
        /// Upper bound for the index passed to get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern System.UInt32 TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }


    /// <summary>
    /// ComImport with a Guid means instances come from the COM class with this CLSID, and the class
    /// cannot be given managed members. FCanCreate allows the object to be created with new. The
    /// DispIds here differ from _DSGenPlaneStrainAutoClass for members with the same name, such as
    /// Suppressed, Comments and AddComment, so DispIds cannot be shared between the two classes.
    /// </summary>
    [Guid("618DAF93-3EA2-473B-8718-0C9E9FFC0C5A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSGeneralAxisymmetricAutoClass
        : IDSGeneralAxisymmetricAuto
    {
        /// <summary>
        /// Same DispId 1 as the Name property on the plane strain class. Members 1 through 7 keep
        /// the same numbering on both classes, but Parameters (6) is absent here.
        /// </summary>
        [DispId(1)]
        public virtual extern System.String Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Unique Identifier for the object - The "ID" property of the Jobsystem "DSGeneralAxisymmetric" object is an "Int32" (Read Only)
        /// </summary>
        [DispId(2)]
        public virtual extern System.Int32 ID
        {
            // Read-only. The ID cannot be assigned from .NET.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Unique object type for the current JobItem - The "Class" property of the Jobsystem "DSGeneralAxisymmetric" object is an "Int32" (Read Only)
        /// </summary>
        [DispId(3)]
        public virtual extern System.Int32 Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The parent object.  For JobItems can be a JobItem or Jobs.  For Analysis, can be a JobItem. - The "Parent" property of the Jobsystem "DSGeneralAxisymmetric" object is an "IDispatch" (Read Only)
        /// </summary>
        [DispId(4)]
        public virtual extern System.Object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The child collection object. - The "Children" property of the Jobsystem "DSGeneralAxisymmetric" object is an "IDispatch" (Read Only)
        /// </summary>
        [DispId(5)]
        public virtual extern System.Object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The current state of the object. - The "State" property of the Jobsystem "DSGeneralAxisymmetric" object is an "eObjectState" (Read Only)
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // Read-only state enum. Changes happen on the COM side only.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Boundary Condition Type of Boundary Condition selection for a General Axisymmetric boundary condition. - The "GeometryDefineBy" property of the Jobsystem "DSGeneralAxisymmetric" object is an "DSGeometryDefineByType"
        /// </summary>
        [DispId(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Enum values are passed as their underlying integer. A value outside the COM enum
            // still marshals, and rejecting it is up to the COM object.
            [DispId(10)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Geometry Selection for a General Axisymmetric boundary condition. - The "GeometrySelection" property of the Jobsystem "DSGeneralAxisymmetric" object is an "IDispatch" (Write Only)
        /// </summary>
        [DispId(11)]
        public virtual extern System.Object GeometrySelection
        {
            // This property has a setter only, so reading it from .NET does not compile. The value
            // is marshaled as IDispatch, unlike GeometrySelection on the plane strain class, which
            // is a read-only BSTR string. Script code cannot treat the two alike.
            [DispId(11)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Nodal Planes Selection for a General Axisymmetric boundary condition. - The "NodalPlanes" property of the Jobsystem "DSGeneralAxisymmetric" object is an "UInt32"
        /// </summary>
        [DispId(12)]
        public virtual extern System.UInt32 NodalPlanes
        {
            // UInt32 count, so it cannot be set below zero from .NET.
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Coordinate System Selection for a General Axisymmetric boundary condition. - The "CoordinateSystem" property of the Jobsystem "DSGeneralAxisymmetric" object is an "UInt32"
        /// </summary>
        [DispId(13)]
        public virtual extern System.UInt32 CoordinateSystem
        {
            // UInt32, so a negative selection cannot be written. The plane strain class uses Int32
            // for the same DispId.
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Axis Selection for a General Axisymmetric boundary condition. - The "AxisSelection" property of the Jobsystem "DSGeneralAxisymmetric" object is an "eAnsCSysData"
        /// </summary>
        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData AxisSelection
        {
            // The enum type comes from the AnsCoreObjects namespace, not DSObjectTypes like the
            // other enums here.
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 15, not the 20 that the plane strain class uses for Suppressed.
        /// </summary>
        [DispId(15)]
        public virtual extern System.Boolean Suppressed
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A value which defines if the nodal planes will be visible. - The "NodalPlanesVisible" property of the Jobsystem "DSGeneralAxisymmetric" object is an "DSNodalPlanesVisible"
        /// </summary>
        [DispId(22)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSNodalPlanesVisible NodalPlanesVisible
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Boundary Condition Plane selection for a General Axisymmetric boundary condition. - The "StartPlane" property of the Jobsystem "DSGeneralAxisymmetric" object is an "UInt32"
        /// </summary>
        [DispId(23)]
        public virtual extern System.UInt32 StartPlane
        {
            // StartPlane and EndPlane are both UInt32. These wrappers do not check that StartPlane
            // is no greater than EndPlane, or that either falls within NodalPlanes. That is left
            // to the COM object.
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Boundary Condition Plane selection for a General Axisymmetric boundary condition. - The "EndPlane" property of the Jobsystem "DSGeneralAxisymmetric" object is an "UInt32"
        /// </summary>
        [DispId(24)]
        public virtual extern System.UInt32 EndPlane
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The child collection of comments.
        /// </summary>
        [DispId(16)]
        public virtual extern System.Object Comments
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Adds a DSCommentAuto to this object.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddComment();

        /// <summary>
        /// The child collection of figures (object screen captures) for this object.
        /// </summary>
        [DispId(18)]
        public virtual extern System.Object Figures
        {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Adds a DSFigureAuto to this object.
        /// </summary>
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddFigure();

        /// <summary>
        /// The child collection of images (object screen captures) for this object.
        /// </summary>
        [DispId(20)]
        public virtual extern System.Object Images
        {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Adds a DSImageAuto to this object.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddImage();

        /// <summary>
        /// Same indexed Tag property as on the plane strain class, with the same DispId 10006. The
        /// tag members share DispIds 10002 to 10006 across both classes, so script code that walks
        /// tags can treat the two objects alike.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.String get_Tag([In] System.UInt32 index);

        /// <summary>
        /// Setter half of the indexed Tag property. It must keep DispId 10006 to match get_Tag
        /// above.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag(
            [In] System.UInt32 index, 
            [In, MarshalAs(UnmanagedType.BStr)] System.String newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] System.String newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] System.String tagToRemove);

        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] System.String tagToCheck);

        [DispId(10002)]
        public virtual extern System.UInt32 TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
