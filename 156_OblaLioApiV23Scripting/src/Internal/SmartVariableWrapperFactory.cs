/*
 * Picks the scripting wrapper for a smart variable by resolving the script object type named by
 * its master, then testing that type against component, part, body, face, edge, sketch curve and
 * point interfaces in that order. Faces and edges are refined further by the first shape
 * characteristic on the master. An unresolvable type name yields null, and any other type gets the
 * generic wrapper, the only one that receives the environment.
 */
using OblaLio;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands.ScriptObject;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Internal
{
	class SmartVariableWrapperFactory : ISmartVariableWrapperFactory
	{
		public ISmartVariableWrapper Create(IScriptSmartVariable smartVariable, IScriptEnvironment environment)
		{
			Type scriptObjectTypeFromName = ScriptObjectHelper.GetScriptObjectTypeFromName(((ISmartVariable)smartVariable.OccurrenceSmartVariable.Master).TypeName);
			// A type name with no matching script object type gives null, so callers must handle a
			// missing wrapper.
			if (scriptObjectTypeFromName == null)
			{
				return null;
			}
			// The first interface that matches wins, so a type implementing several of these
			// interfaces gets the earliest wrapper in this chain.
			if (typeof(IComponent).IsAssignableFrom(scriptObjectTypeFromName))
			{
				return new ComponentSmartVariableWrapper(smartVariable);
			}
			if (typeof(IPart).IsAssignableFrom(scriptObjectTypeFromName))
			{
				return new PartSmartVariableWrapper(smartVariable);
			}
			if (typeof(INominalBody).IsAssignableFrom(scriptObjectTypeFromName))
			{
				return new BodySmartVariableWrapper(smartVariable);
			}
			if (typeof(INominalFace).IsAssignableFrom(scriptObjectTypeFromName))
			{
				// Only the first face shape characteristic is consulted, and a face without one
				// keeps the plain face wrapper.
				IFaceShapeCharacteristic faceShapeCharacteristic = ((ISmartVariable)smartVariable.OccurrenceSmartVariable.Master).RefineCharacteristics.OfType<IFaceShapeCharacteristic>().FirstOrDefault<IFaceShapeCharacteristic>();
				if (faceShapeCharacteristic == null)
				{
					return new FaceSmartVariableWrapper(smartVariable);
				}
				switch (faceShapeCharacteristic.SurfaceType)
				{
					case SurfaceType.Plane:
						return new PlaneSmartVariableWrapper(smartVariable);
					case SurfaceType.Cylinder:
						return new CylinderSmartVariableWrapper(smartVariable);
					case SurfaceType.Cone:
						return new CylinderSmartVariableWrapper(smartVariable);
					case SurfaceType.Sphere:
						return new SphereSmartVariableWrapper(smartVariable);
					case SurfaceType.Torus:
						return new TorusSmartVariableWrapper(smartVariable);
				}
				// Surface types not handled by the switch fall back to the plain face wrapper.
				return new FaceSmartVariableWrapper(smartVariable);
			}
			if (typeof(INominalEdge).IsAssignableFrom(scriptObjectTypeFromName))
			{
				// Edges follow the same pattern as faces, using the first curve shape
				// characteristic on the master.
				ICurveShapeCharacteristic curveShapeCharacteristic = ((ISmartVariable)smartVariable.OccurrenceSmartVariable.Master).RefineCharacteristics.OfType<ICurveShapeCharacteristic>().FirstOrDefault<ICurveShapeCharacteristic>();
				if (curveShapeCharacteristic == null)
				{
					return new EdgeSmartVariableWrapper(smartVariable);
				}
				switch (curveShapeCharacteristic.CurveType)
				{
					case CurveType.Line:
						return new LineSmartVariableWrapper(smartVariable);
					case CurveType.Circle:
						return new CircleSmartVariableWrapper(smartVariable);
					case CurveType.Ellipse:
						return new EllipseSmartVariableWrapper(smartVariable);
					case CurveType.Helix:
						return new CircleSmartVariableWrapper(smartVariable);
				}
				// Curve types not handled by the switch fall back to the plain edge wrapper.
				return new EdgeSmartVariableWrapper(smartVariable);
			}
			if (typeof(ISketchCurve).IsAssignableFrom(scriptObjectTypeFromName))
			{
				return new SketchCurveVariableWrapper(smartVariable);
			}
			if (typeof(ISegmentPoint).IsAssignableFrom(scriptObjectTypeFromName))
			{
				return new PointSmartVariableWrapper(smartVariable);
			}
			return new SmartVariableWrapper(smartVariable, environment);
		}
	}
}
