/*
 * Collects, per face, lists of text solid bodies queued through AddFaces, then on Update builds
 * one face rendering for the body plus polyline outlines of each text body's edges. Update moves
 * the queued map into the displayed map, so Contains sees faces from both stages. Dispose clears
 * the graphics and disposes every text body in either map.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	internal class SheetMetalTextDisplay : IDisposable
	{
		/// <summary>
		/// Faces shown by the last Update; TryGetFaceRendering reads text lists from here.
		/// </summary>
		internal IDictionary<IFace, IList<IList<ISolidBody>>> oldFaces;

		/// <summary>
		/// Faces queued since the last Update; set to null once Update consumes them.
		/// </summary>
		internal IDictionary<IFace, IList<IList<ISolidBody>>> newFaces;

		internal List<Point3D[]> edges;

		internal IBodyRendering sheetMetalTextRendering;

		internal List<Point3D[]> creases;

		/// <summary>
		/// Each call appends one body list per face, so queuing the same face twice gives it two
		/// text lists rather than replacing the first.
		/// </summary>
		internal void AddFaces(IDictionary<IFace, IList<ISolidBody>> faces)
		{
			if (newFaces == null)
			{
				newFaces = new Dictionary<IFace, IList<IList<ISolidBody>>>();
			}
			foreach (KeyValuePair<IFace, IList<ISolidBody>> newFace in faces)
			{
				if (!newFaces.TryGetValue(newFace.Key, out var value))
				{
					value = new List<IList<ISolidBody>>();
					newFaces.Add(newFace.Key, value);
				}
				value.Add(newFace.Value);
			}
		}

		internal void AddCrease(ITrimmedCurve curve)
		{
			if (creases == null)
			{
				creases = new List<Point3D[]>();
			}
			creases.Add(curve.GetPolyline((PolylineAccuracy)6));
		}

		/// <summary>
		/// True for a face that is either displayed or still queued.
		/// </summary>
		internal bool Contains(IFace face)
		{
			if (oldFaces != null && oldFaces.ContainsKey(face))
			{
				return true;
			}
			if (newFaces != null && newFaces.ContainsKey(face))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The creases parameter hides the field of the same name, so only the argument reaches the
		/// rendering call.
		/// </summary>
		internal void Update(ISolidBody solidBody, Dictionary<IFace, OblaLio.Collections.Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
		{
			DisposeGraphics();
			oldFaces = newFaces;
			// With neither queued faces nor creases, no rendering is built and the graphics stay
			// cleared.
			if (newFaces != null || creases != null)
			{
				sheetMetalTextRendering = ((IBodyWithFacesInternal)solidBody).GetFacetRenderingWithText((System.Collections.Generic.IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>>)newFaces, creases, tessellationInfo);
				if (newFaces != null)
				{
					edges = new List<Point3D[]>();
					foreach (KeyValuePair<IFace, IList<IList<ISolidBody>>> newFace in newFaces)
					{
						foreach (IList<ISolidBody> item in newFace.Value)
						{
							foreach (ISolidBody item2 in item)
							{
								foreach (IEdge edge in ((IBodyWithEdgesInternal)item2).Edges)
								{
									edges.Add(((ITrimmedCurve)edge).GetPolyline((PolylineAccuracy)6));
								}
							}
						}
					}
					newFaces = null;
				}
			}
		}

		internal bool TryGetFaceRendering(IFace face, out IFaceRendering faceRendering, out IList<IList<ISolidBody>> text)
		{
			text = null;
			if (sheetMetalTextRendering != null && sheetMetalTextRendering.FaceRendering.TryGetValue(face, out faceRendering))
			{
				if (oldFaces != null)
				{
					oldFaces.TryGetValue(face, out text);
				}
				return true;
			}
			faceRendering = null;
			return false;
		}

		internal void DisposeGraphics()
		{
			sheetMetalTextRendering = null;
			edges = null;
		}

		/// <summary>
		/// Disposes each text body in both maps, not only the graphics.
		/// </summary>
		public void Dispose()
		{
			DisposeGraphics();
			if (oldFaces != null)
			{
				foreach (IList<IList<ISolidBody>> value in oldFaces.Values)
				{
					foreach (IList<ISolidBody> item in value)
					{
						foreach (ISolidBody item2 in item)
						{
							((IDisposable)item2).Dispose();
						}
					}
				}
				oldFaces = null;
			}
			if (newFaces != null)
			{
				foreach (IList<IList<ISolidBody>> value2 in newFaces.Values)
				{
					foreach (IList<ISolidBody> item3 in value2)
					{
						foreach (ISolidBody item4 in item3)
						{
							((IDisposable)item4).Dispose();
						}
					}
				}
				newFaces = null;
			}
		}
	}
}
