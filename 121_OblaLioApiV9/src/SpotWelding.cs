using System;
using System.Collections.Generic;

using OblaLio.Api.V9.Geometry;

using OblaLio.Collections;
using geom = OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Represents the spot weld's weld points.
	/// </summary>
	[Serializable]
	public struct SpotWeld
	{
		#region Fields
		/// <summary>
		/// Maps each face in the weld to the position and normal of the weld point on that face.
		/// </summary>
		private readonly Dictionary<IDesignFace, SurfaceEvaluation> desFaceToSurfaceEval;
		#endregion

		#region Constructor
		internal SpotWeld(Dictionary<IDesignFace, SurfaceEvaluation> desFaceToSurfaceEval)
		{
			this.desFaceToSurfaceEval = desFaceToSurfaceEval;
		}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets the <see cref="IDesignFace"/>/<see cref="SurfaceEvaluation"/> pairs.
		/// </summary>
		/// <returns>The <see cref="IDesignFace"/>/<see cref="SurfaceEvaluation"/> pairs.</returns>
		/// <remarks>
		/// <para>Each spot weld has it's own set of weld points. Each spot weld point contains 
		/// an the underlying modeler face and the location and normal of the weld calculated on the actual surface. 
		/// </para>
		/// </remarks>
		public IDictionary<IDesignFace, SurfaceEvaluation> WeldPoints
		{
			// Returns the internal dictionary directly, so callers can modify it; a
			// default-constructed struct returns null.
			get { return this.desFaceToSurfaceEval; }
		}
		#endregion Properties
	}

	internal static class SpotWeldHelper
	{
		public static ICollection<SpotWeld> GetSpotWelds(ISpotWeld spotWeld)
		{
			LazyList<SpotWeld> spotWelds = new LazyList<SpotWeld>();
			IEvalContext context = spotWeld.Context;
			foreach (Pair<SpotWeldPoint, SpotWeldPoint[]> spot in spotWeld.Geometry.WeldPairs)
			{
				// Ignore single spot welds
                if (spot.Second == null || spot.Second.Length == 0)
					continue;
                
				Dictionary<IDesignFace, SurfaceEvaluation> desFaceToSurfaceEval = new Dictionary<IDesignFace, SurfaceEvaluation>();
				// The first point and all partners go into one dictionary keyed by face.
				AddWeldPoint(desFaceToSurfaceEval, spot.First, context);
                foreach (SpotWeldPoint pnt in spot.Second)
                    AddWeldPoint(desFaceToSurfaceEval, pnt, context);
                spotWelds.Add(new SpotWeld(desFaceToSurfaceEval));
			}
			return spotWelds.List;
		}

		private static void AddWeldPoint(Dictionary<IDesignFace, SurfaceEvaluation> desFaceToSurfaceEval, SpotWeldPoint weldPoint, IEvalContext context)
		{
			IDesignFace designFace = DesignFaceGeneral.Wrap(weldPoint.GetNominalFace(context));
			geom.SurfaceEvaluation surfaceEval = new geom.SurfaceEvaluation(weldPoint.UV, weldPoint.Location, weldPoint.SurfaceNormal);
			// Dictionary.Add throws ArgumentException if two points of one weld lie on the same
			// design face.
			desFaceToSurfaceEval.Add(designFace, new SurfaceEvaluation(designFace.Shape.Geometry, surfaceEval));
		}
	}
}
