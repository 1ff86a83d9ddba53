/*
 * Read-only tolerance value: a required primary value, optional second and unequally disposed
 * profile values, a material condition modifier, a set of zone and feature flags, an optional unit
 * value, and IsValid.
 */
namespace OblaLio
{
	public interface IToleranceValue
	{
		double Value { get; }

		double? Value2 { get; }

		double? UnequallyDisposedProfileValue { get; }

		MaterialConditionModifier Modifier { get; }

		bool ProjectedToleranceZone { get; }

		double? MinimumProjectedToleranceZoneHeight { get; }

		bool FreeState { get; }

		bool TangentPlane { get; }

		bool StatisticalTolerance { get; }

		bool MedianFeature { get; }

		bool NonUniformZone { get; }

		bool NonCylindricalToleranceZone { get; }

		double? UnitValue { get; }

		bool CircularUnitArea { get; }

		bool IsValid { get; }
	}
}
