/*
 * An evaluated mating condition between two geometric objects in two components, typed by an
 * extensible enum. It carries an offset with its value info, reverse and rotation-direction flags,
 * and enabled, valid and satisfied states. It also links to its IMatingConditionDef and to its
 * parent part.
 */
using System;
using System.ComponentModel;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface IMatingCondition : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IMatingCondition>
	{
		ExtensibleEnum<MatingConditionType> Type { get; }

		IGeometric GeometricA { get; }

		IGeometric GeometricB { get; }

		IComponent ComponentA { get; }

		IComponent ComponentB { get; }

		double Offset { get; set; }

		PhysicalValueInfo OffsetValueInfo { get; }

		bool IsReversed { get; set; }

		bool IsRotationDirectionReversed { get; set; }

		bool IsEnabled { get; set; }

		bool IsValid { get; }

		bool IsSatisfied { get; }

		void UpgradeNoBackup(bool disable);

		IMoniker<IMatingCondition> Moniker { get; }

		IMatingConditionDef Definition { get; }

		IPart Parent { get; }
	}
}
