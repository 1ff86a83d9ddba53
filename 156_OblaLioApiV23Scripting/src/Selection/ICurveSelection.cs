using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a curve.
	/// </summary>
	public interface ICurveSelection : ITypedCurveSelection< ICurveItem, ICurveSelection>
	{
		/// <summary>
		/// Represents a collection of geometric shapes that have trimmed curves derived from the curves in this selection.  It is
		/// the developer's responsibility to ensure that these shapes are released through <see cref="ScriptFoundation.IDisposableHelper.ReleaseAndNull"/> 
		/// when they are done using them.
		/// </summary>
		ICollection<IHasTrimmedCurve> Curves { get; }
	}
}
