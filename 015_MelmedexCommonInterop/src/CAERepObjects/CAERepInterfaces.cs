using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melviren.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.CAERepObjects
{
	/// <summary>
	/// Represents a generic boundary condition that involves the three Cartesian degrees of freedom (X,Y,Z).
	/// </summary>
	[ComImport, Guid("48b54e84-a55e-4044-9b48-a1bb11bd14e7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBCConstraints
	{
		/// <summary>
		/// Determines whether or not this boundary condition has a load along the X axis.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool hasDOFX();

		/// <summary>
		/// Determines whether or not this boundary condition has a load along the Y axis.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool hasDOFY();

		/// <summary>
		/// Determines whether or not this boundary condition has a load along the Z axis.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool hasDOFZ();

		/// <summary>
		/// Determines whether or not this boundary condition has a load along the X rotation axis.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool hasDOFRotX();

		/// <summary>
		/// Determines whether or not this boundary condition has a load along the Y rotation axis.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool hasDOFRotY();

		/// <summary>
		/// Determines whether or not this boundary condition has a load along the Z rotation axis.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool hasDOFRotZ();

		/// <summary>
		/// Returns the scalar defining the X DOF for this boundary condition.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getDOFX();

		/// <summary>
		/// Returns the scalar defining the Y DOF for this boundary condition.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getDOFY();

		/// <summary>
		/// Returns the scalar defining the Z DOF for this boundary condition.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getDOFZ();

		/// <summary>
		/// Returns the scalar defining the X Rotation DOF for this boundary condition.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getDOFRotX();

		/// <summary>
		/// Returns the scalar defining the Y Rotation DOF for this boundary condition.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getDOFRotY();

		/// <summary>
		/// Returns the scalar defining the Z Rotation DOF for this boundary condition.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getDOFRotZ();
	}
	
	/// <summary>
	/// Used to characterize the load value for a number of boundary conditions. This interface enables the consumer to determine the form of the load value (e.g. constant, tabular, function, or expression).
	/// </summary>
	[ComImport, Guid("200e3a2c-852d-4d48-a120-b1320f246b95"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBCScalar
	{
		/// <summary>
		/// Gets the type of load specified for this boundary condition (i.e. constant, table, function, or general expression).
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		_eCAEScalarType getType();

		/// <summary>
		/// Returns the constant property value for this load. If this load is not constant then a nullptr is returned.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue getConstant();

		/// <summary>
		/// Returns the workbench table that is used to define this load. If this load is nor determined by a table then a nullptr is returned.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAETable getTable();

		/// <summary>
		/// Returns the workbench function that is used to define this load. If this load is not determined by a function then a nullptr is returned.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEFunction getFunction();

		/// <summary>
		/// Returns an array containing the independent variable values.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue getIndependentVariables();

		/// <summary>
		/// Returns a workbench constant or array property corresponding to the value of this load when its independent variable is evaluatede at a given time value. If the input time value is not contained within the expression date range, an appropriate property type containing all NaN values is returned.
		/// </summary>
		/// <param name="pDoubleTime">The double to be evaluated.</param>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue evaluateAtTime([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoubleTime);

		/// <summary>
		/// Returns a workbench constant or array property that corresponds to the value of this load when its independent variable is evaluatede at a given x-coordinate value. If the input x-coordinate value is not contained within the expression date range, an appropriate property type containing all NaN values is returned.
		/// </summary>
		/// <param name="pDoubleX">The double to be evaluated.</param>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue evaluateAtX([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoubleX);

		/// <summary>
		/// Returns a workbench constant or array property that corresponds to the value of this load when its independent variable is evaluated at a given y-coordinate value. If the input y-coordinate value is not contained within the expression date range, an appropriate property type containing all NaN values is returned.
		/// </summary>
		/// <param name="pDoubleY">The double to be evaluated.</param>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue evaluateAtY([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoubleY);

		/// <summary>
		/// Returns a workbench constant or array property that corresponds to the value of this load when its independent variable is evaluated at a given z-coordinate value. If the input z-coordinate value is not contained within the expression date range, an appropriate property type containing all NaN values is returned.
		/// </summary>
		/// <param name="pDoubleZ">The double to be evaluated.</param>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue evaluateAtZ([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoubleZ);

		/// <summary>
		/// Returns a workbench constant or array property that corresponds to the value of this load when its independent variable is evaluated at a path coordinate value between 0 and 1 (inclusive) where 0 corresponds to the first point in the path, 1 corresponds to the last point in the path, 0.5 corresponds to the midpoint of the curve (i.e. symmetric in graph coordinates), and lying along the path in a linear fashion in between. If this load depends on more than one independent variable, or its independent variable is not a double, an exception will be thrown. If the input path coordinate value is not contained within the expression date range, an appropriate property type containing all NaN values will be returned.
		/// </summary>
		/// <param name="pDoublePath">The double coordinate to be evaluated.</param>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPropertyValue evaluateAtPath([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoublePath);
	}
	
	/// <summary>
	///  Represents a vector boundary condition object that provides interfaces to access the ICAEBCScalar definiing the X, Y, and Z components.
	/// </summary>
	[ComImport, Guid("5dd03c2f-92e2-49b2-b573-15c772581af0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBCVector
	{
		/// <summary>
		/// Returns the loading along the local X axis.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getComponentX();

		/// <summary>
		/// Returns the loading along the local Y axis.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getComponentY();

		/// <summary>
		/// Returns the loading along the local Z axis.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getComponentZ();
	}
	
	/// <summary>
	/// Enables access to beam connection properties.
	/// </summary>
	[ComImport, Guid("99d37cf6-6403-4970-902d-854e32bdd3dd"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBeamConnectionRep
	{
		/// <summary>
		/// Scoping Id for reference body end, for Scoping Type as Spot Welds with Beam End.
		/// </summary>
		[DispId(1)]
		string ReferenceScoping { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Scoping Id for mobile body end, for Scoping Type as Spot Welds with Beam End.
		/// </summary>
		[DispId(11)]
		string MobileScoping { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(11)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Anchor point for reference body mesh.
		/// </summary>
		[DispId(2)]
		uint ReferenceMelvirenPoint { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// Anchor point for mobile body mesh.
		/// </summary>
		[DispId(3)]
		uint MobileMelvirenPoint { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// Property CrossSectionType.
		/// </summary>
		[DispId(4)]
		string CrossSectionType { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Scoping type.
		/// </summary>
		[DispId(5)]
		string ScopingType { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Beam Radius.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Radius([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dRadius);

		/// <summary>
		/// Gets the Radius property.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Radius([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

		/// <summary>
		/// Material Name.
		/// </summary>
		[DispId(7)]
		string MaterialName { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Mesh reference Id.
		/// </summary>
		[DispId(10)]
		uint MeshReferenceId { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		///  Gets the Reference location.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPoint3D GetReferenceLocation();

		/// <summary>
		/// Gets the Mobile reference location
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEPoint3D GetMobileLocation();
	}
	
	/// <summary>
	/// Representation of a hollow cross-section (e.g. hollow tube, square tube, etc.).
	/// </summary>
	[ComImport, Guid("f8c1b3fb-95d4-4f9d-b59d-9a78eb447127"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBeamCrossSection {

		/// <summary>
		/// Sets the Cross-section Area.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Area([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dArea);

		/// <summary>
		/// Gets the Cross-section Area.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Area([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

		/// <summary>
		/// Sets the Iyy (area moment of inertia about the local Y axis).
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Iyy([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dIyy);

		/// <summary>
		/// Gets the Iyy (area moment of inertia about the local Y axis).
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Iyy([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

		/// <summary>
		/// Sets the Izz (area moment of inertia about the local Z axis).
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Izz([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dIzz);

		/// <summary>
		/// Gets the Izz (area moment of inertia about the local Z axis).
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Izz([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

		/// <summary>
		/// Name of the Design Modeler Source.
		/// </summary>
		[DispId(4)]
		string SourceName { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
	
	/// <summary>
	/// Enables access to the Beam end release properties.
	/// </summary>
	[ComImport, Guid("5c4d7c9d-82f8-4934-82d6-19c4d8b1731a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBeamEndReleaseRep
	{
		/// <summary>
		/// Edge scoping.
		/// </summary>
		[DispId(1)]
		string EdgeScoping { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Vertex scoping.
		/// </summary>
		[DispId(2)]
		string VertexScoping { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Degree of freedom mask.
		/// </summary>
		[DispId(3)]
		uint NodeDOFMask { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// Connection method.
		/// </summary>
		[DispId(4)]
		string ConnectionMethod { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
	
	/// <summary>
	/// Used to characterize a bearing load boundary condition. 
	/// </summary>
	[ComImport, Guid("d21f82ae-6430-4864-984e-4234c20407da"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBearingLoad
	{
		/// <summary>
		/// Gets the scoping applied to this bearing load boundary condition.
		/// </summary>
		[DispId(1)]
		string Scoping { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		
		/// <summary>
		/// Gets the interface that represents the force value applied in the load vector direction.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCVector getVector();
	}
	
	/// <summary>
	/// Enables access to body attribute and behavior information.
	/// </summary>
	[ComImport, Guid("8a665196-af91-4b8b-99d4-48513cedc6f6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBodyAttributes
	{
		/// <summary>
		/// Gets/sets the reference ID assigned by the prototype's CAE representation.
		/// </summary>
		[DispId(1)]
		uint ProtoReferenceId { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Stiffness behavior.
		/// </summary>
		[DispId(2)]
		string StiffnessBehavior { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Mass.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Mass([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dMass);

		/// <summary>
		/// Gets the mass.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Mass([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

		/// <summary>
		/// Geometry type.
		/// </summary>
		[DispId(4)]
		string GeometryType { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Bounding box diagonal measure.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_BoundingBoxDiagonal([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dBoundBoxDiagonal);

		/// <summary>
		/// Gets the Bounding-box diagonal measure of associated geometry.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_BoundingBoxDiagonal([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

		/// <summary>
		/// Gets nonlinear material effects.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool getNonlinearMaterialEffects();

		/// <summary>
		/// Determine whether thermal strain calculation is active (applicable to Multiphysics).
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool getThermalStrainCalculation();

		/// <summary>
		/// Determine whether Polarization is active (applicable to Electric Field on an Acoustic Harmonic model).
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool isPolarizationActive();
	}
}
