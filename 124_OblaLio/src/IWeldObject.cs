/*
 * Declares a weld evaluation exposing its IWeldObjectDef, an IWeldGeometry and AWeldData
 * parameters, with layer, visibility, suppression, bounds and transform support.
 */
using System.ComponentModel;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface IWeldObject : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWeldObject>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable
	{
		new IMoniker<IWeldObject> Moniker { get; }

		IMoniker<IWeldObject> GetTargetMoniker(IEvalContext sourceContext);

		IWeldObjectDef Definition { get; }

		IWeldGeometry Geometry { get; }

		/// <summary>
		/// The same AWeldData type is exposed by IWeldObjectDef.Parameters.
		/// </summary>
		AWeldData Parameters { get; }

		void TryResetCaches();

		[Browsable(false)]
		void UpdateCreatedInVersionToLatest();
	}
}
