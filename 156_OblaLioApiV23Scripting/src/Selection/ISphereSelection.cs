/*
 * Declares a typed face selection of sphere faces. Each filter method returns ISphereSelection, so
 * filter calls can be chained, and Spheres exposes the sphere geometry of the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public interface ISphereSelection : ITypedFaceSelection<ISphereFaceItem, ISphereSelection>, ITypedSelection<ISphereFaceItem, ISphereSelection>, ITypedSelection, ISelection, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, IEnumerator<ISphereFaceItem>, IDisposable, IEnumerator
	{
		[ScriptIntellisenseCustomUsage("Filter")]
		ISphereSelection FilterByRadius(double min, double? max);
		[ScriptIntellisenseCustomUsage("Filter")]
		ISphereSelection FilterMaxRadius();
		[ScriptIntellisenseCustomUsage("Filter")]
		ISphereSelection FilterMinRadius();
		ICollection<OblaLio.Api.V23.Geometry.Sphere> Spheres { get; }
	}
}
