/*
 * The definition of a mating condition. It refers to its geometry and components through monikers,
 * not direct objects, keeps the offset and flags, and yields the evaluated IMatingCondition for a
 * context.
 */
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMatingConditionDef : IDefinition, ICloneable, IVersionedDefinition
	{
		ExtensibleEnum<MatingConditionType> Type { get; }

		IMoniker<IGeometric> GeometricA { get; }

		IMoniker<IGeometric> GeometricB { get; }

		IMoniker<IComponent> ComponentA { get; }

		IMoniker<IComponent> ComponentB { get; }

		/// <summary>
		/// Stores one MatingGeometry for each side as last evaluated, and each can be set as well
		/// as read.
		/// </summary>
		MatingGeometry LastEvaluatedGeometryA { get; set; }

		MatingGeometry LastEvaluatedGeometryB { get; set; }

		double Offset { get; set; }

		bool IsReversed { get; set; }

		bool IsEnabled { get; set; }

		bool IsRotationDirectionReversed { get; set; }

		void UpgradeNoBackup(bool disable);

		IMatingCondition GetEvaluation(IEvalContext context);
	}
}
