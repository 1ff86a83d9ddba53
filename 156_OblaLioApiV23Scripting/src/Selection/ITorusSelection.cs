/*
 * Declares a typed face selection of torus faces. Each filter returns ITorusSelection, so filters
 * can be chained, and Tori exposes the torus geometry of the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public interface ITorusSelection : ITypedFaceSelection<ITorusFaceItem, ITorusSelection>, ITypedSelection<ITorusFaceItem, ITorusSelection>, ITypedSelection, ISelection, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, IEnumerator<ITorusFaceItem>, IDisposable, IEnumerator
	{
		[ScriptIntellisenseCustomUsage("Filter")]
		ITorusSelection FilterMaxRadius();

		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("distance", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptDistance")]
		ITorusSelection FilterByCenterDistance(OblaLio.Api.V23.Geometry.Point center, double distance);

		[ScriptIntellisenseCustomUsage("Filter")]
		ITorusSelection FilterByRadius(double minMinorRadius, double? maxMinorRadius, double minMajorRadius, double? maxMajorRadius);

		[ScriptIntellisenseCustomUsage("Filter")]
		ITorusSelection FilterMinRadius();

		[ScriptIntellisenseCustomUsage("Filter")]
		ITorusSelection FilterByAxisDirection(Direction direction, double tolerance, bool includeReverseDirection = true);
		ICollection<OblaLio.Api.V23.Geometry.Torus> Tori { get; }
	}
}
