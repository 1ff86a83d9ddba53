/*
 * Pilot node scoped to a coordinate system 0 or construction point 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRemotePointPilotNodeScopingType : int
	{	// Members:
		DSPilotNodeScopingTypeCoordinateSystem = 0,
		DSPilotNodeScopingTypeConstructionPoint = 1
	}
}
