/*
 * Moves faceted body geometry into the solver's assembly manager, runs discretization, and manages
 * part inversion and visibility. Each body is serialized into two memory streams, one of face ids
 * with triangle counts and one of vertex coordinates, and handed over with the body's total
 * triangle count. Discretize scales the enclosure box for small-unit documents, refreshes the
 * occupancy estimate, may replace the resolution multiplier, raises Discretizing, discretizes and
 * raises DiscretizeComplete. The static occupancy field is written in OnDiscretizing and read by
 * the multiplier estimate, so that estimate reflects the most recent discretize.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using Collections;
	using Geometry;
	using OblaLio.UserInterface;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using Trace = System.Diagnostics.Trace;

	public static class SpecialResultsAssemblyHelper
	{
		/// <summary>
		/// Raised after occupancy and the resolution multiplier are updated but before the geometry
		/// is discretized; the sender is null.
		/// </summary>
		public static event EventHandler Discretizing;

		/// <summary>
		/// Raised once discretization has finished, with a null sender.
		/// </summary>
		public static event EventHandler DiscretizeComplete;

		/// <summary>
		/// Last occupancy estimate; zero until OnDiscretizing first runs.
		/// </summary>
		private static double occupancy;

		/// <summary>
		/// Adds every body in toAdd, then updates every body in toUpdate, and returns true if
		/// either collection had any element. Example: empty toAdd and two bodies in toUpdate gives
		/// two updates and true; both empty gives false, though the timing trace is still written.
		/// </summary>
		public static bool Transfer(ICollection<ISrFacetedBody> toAdd, ICollection<ISrFacetedBody> toUpdate)
		{
			bool any = false;
			double start = SwissClock.SecondsTick;
			foreach (ISrFacetedBody body in toAdd)
			{
				any = true;
				AddBody(body);
			}
			foreach (ISrFacetedBody body in toUpdate)
			{
				any = true;
				UpdateBody(body);
			}
			Trace.WriteLine(string.Format("Write facets took {0:#.####} s", SwissClock.SecondsTick - start));
			return any;
		}

		/// <summary>
		/// Inversion is applied after the add because InvertPart finds the part by id. The streams
		/// are disposed when this block ends, so the assembly manager has to consume them during
		/// the call.
		/// </summary>
		private static void AddBody(ISrFacetedBody facetedBody)
		{
			using (MemoryStream faceIdStream = new MemoryStream())
			using (MemoryStream faceStream = new MemoryStream())
			using (BinaryWriter facetIdWriter = new BinaryWriter(faceIdStream))
			using (BinaryWriter facetWriter = new BinaryWriter(faceStream))
			{
				uint nTriangles = 0;
				WriteFacets(facetedBody, facetIdWriter, facetWriter, out nTriangles);
				ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().AddPartGeometry(facetedBody.Id, faceIdStream, faceStream, nTriangles);
				InvertPart(facetedBody.Id, facetedBody.Inverted);
			}
		}

		/// <summary>
		/// Same serialization as AddBody, but replaces the geometry stored under an existing part
		/// id.
		/// </summary>
		private static void UpdateBody(ISrFacetedBody facetedBody)
		{
			using (MemoryStream faceIdStream = new MemoryStream())
			using (MemoryStream faceStream = new MemoryStream())
			using (BinaryWriter facetIdWriter = new BinaryWriter(faceIdStream))
			using (BinaryWriter facetWriter = new BinaryWriter(faceStream))
			{
				uint nTriangles = 0;
				WriteFacets(facetedBody, facetIdWriter, facetWriter, out nTriangles);
				ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().UpdatePartGeometry(facetedBody.Id, faceIdStream, faceStream, nTriangles);
				InvertPart(facetedBody.Id, facetedBody.Inverted);
			}
		}

		/// <summary>
		/// For each face the id writer gets the face id followed by its facet count as a uint, and
		/// the face writer gets nine coordinates per facet: P0, P1, then P2, each as X, Y, Z.
		/// Example: faces with 2 and 3 facets write two id and count pairs and 45 coordinates, and
		/// set bodyFacetCount to 5.
		/// </summary>
		private static void WriteFacets(ISrFacetedBody body, BinaryWriter idWriter, BinaryWriter faceWriter, out uint bodyFacetCount)
		{
			bodyFacetCount = 0;
			foreach (ISrFacetedFace face in body.Faces)
			{
				idWriter.Write(face.Id);
				// Materialised once so the written count and the written facets come from the same
				// enumeration.
				List<SrFacetData> faceFacets = face.Facets.ToList();
				uint facetCount = (uint)faceFacets.Count;
				bodyFacetCount += facetCount;
				idWriter.Write(facetCount);
				foreach (SrFacetData facet in faceFacets)
				{
					SrFacetData facetFixed = facet;
					faceWriter.Write(facetFixed.P0.X);
					faceWriter.Write(facetFixed.P0.Y);
					faceWriter.Write(facetFixed.P0.Z);
					faceWriter.Write(facetFixed.P1.X);
					faceWriter.Write(facetFixed.P1.Y);
					faceWriter.Write(facetFixed.P1.Z);
					faceWriter.Write(facetFixed.P2.X);
					faceWriter.Write(facetFixed.P2.Y);
					faceWriter.Write(facetFixed.P2.Z);
				}
			}
		}

		public static void DeleteBody(uint bodyId)
		{
			// Removes only the stored geometry; no rediscretization happens here.
			ApolloAdapter.IApolloAssemblyManager assemblyManager = ApolloAdapter.ApolloInputManager.Instance.AssemblyManager();
			assemblyManager.RemovePartGeometry(bodyId);
		}

		/// <summary>
		/// With an enclosure the estimate is bounded by the given box, narrowed to float; otherwise
		/// the parameterless overload is used.
		/// </summary>
		private static void UpdateOccupancy(Box totalEnclosureBoundingBox, bool isEnclosure)
		{
			if (isEnclosure)
			{
				Box boundingBox = totalEnclosureBoundingBox;
				occupancy = ApolloAdapter.ApolloInputManager.Instance.EstimateVolumetricOccupancy((float)boundingBox.Min.X, (float)boundingBox.Min.Y, (float)boundingBox.Min.Z, (float)boundingBox.Max.X, (float)boundingBox.Max.Y, (float)boundingBox.Max.Z, false);
			}
			else
			{
				occupancy = ApolloAdapter.ApolloInputManager.Instance.EstimateVolumetricOccupancy();
			}
		}
		/// <summary>
		/// Asks the solver for the multiplier at the stored occupancy and rounds it to two decimals
		/// with midpoints away from zero, so 1.125 becomes 1.13.
		/// </summary>
		public static double EstimateMaximumResolutionMultiplierFromOccupancy()
		{
			double estimatedResolutionMultiplier = System.Math.Round(ApolloAdapter.ApolloInputManager.Instance.EstimateMaximumResolutionMultiplierFromOccupancy(occupancy),2,System.MidpointRounding.AwayFromZero);
			System.Diagnostics.Trace.WriteLine(string.Format("Estimated maximum resolution multiplier: {0}", estimatedResolutionMultiplier));
			return estimatedResolutionMultiplier;
		}

		/// <summary>
		/// Occupancy is refreshed first because the multiplier estimate reads it. The estimate
		/// overwrites the multiplier unless the fidelity-multiplier option is on and the solver
		/// reports a custom multiplier; a custom value is kept only when both hold.
		/// </summary>
		public static void OnDiscretizing(Box totalEnclosureBoundingBox, bool isEnclosure)
		{
			UpdateOccupancy(totalEnclosureBoundingBox, isEnclosure);
			if (!IncubatorOptions.EnableApolloFidelityMultiplier || !ApolloAdapter.ApolloInputManager.Instance.IsCustomResolutionMultiplier)
			{
				InputManagerHelper.ResolutionMultiplier = EstimateMaximumResolutionMultiplierFromOccupancy();
			}

			// Handlers run after the multiplier has been set.
			Discretizing?.Invoke(null, EventArgs.Empty);
		}

		/// <summary>
		/// Timing starts here, so the trace covers occupancy estimation, event handlers and
		/// discretization together.
		/// </summary>
		public static void Discretize(IDocument document, Box totalEnclosureBoundingBox, bool isEnclosure)
		{
			double start = SwissClock.SecondsTick;
			if (isEnclosure)
			{
				if(ApolloUnits.IsSmallUnits(document))
				{
					// Small-unit documents have their box scaled by 0.001 before it is passed to
					// the solver; the occupancy estimate below uses the same scaled box.
					totalEnclosureBoundingBox = Matrix.CreateScale(0.001)*totalEnclosureBoundingBox;
				}
			}
			// Runs before discretization, so occupancy and any new multiplier are in place and
			// Discretizing handlers have run before the solver discretizes.
			OnDiscretizing(totalEnclosureBoundingBox, isEnclosure);
			// Turned on for every discretize; nothing in this class turns it off.
			ApolloAdapter.ApolloGraphics.Instance.UseExternalZBuffer(true);
			if (isEnclosure)
			{
				// The box, scaled for small-unit documents, is narrowed to float for the solver.
				ApolloAdapter.ApolloInputManager.Instance.DiscretizeGeometry((float)totalEnclosureBoundingBox.Min.X, (float)totalEnclosureBoundingBox.Min.Y, (float)totalEnclosureBoundingBox.Min.Z, (float)totalEnclosureBoundingBox.Max.X, (float)totalEnclosureBoundingBox.Max.Y, (float)totalEnclosureBoundingBox.Max.Z);
			}
			else
			{
				ApolloAdapter.ApolloInputManager.Instance.DiscretizeGeometry();
			}
			Trace.WriteLine(string.Format("Discretize took {0:#.####} s", SwissClock.SecondsTick - start));
			DiscretizeComplete?.Invoke(null, EventArgs.Empty);
		}

		/// <summary>
		/// Clears all parts, adds every given body as new, then discretizes; the empty update
		/// collection makes Transfer only add.
		/// </summary>
		public static void ReplaceBodies(IDocument document, ICollection<ISrFacetedBody> bodies, Box enclBox, bool isEnclosure)
		{
			ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().ClearParts();
			Transfer(bodies, EmptyCollection<ISrFacetedBody>.Default);
			Discretize(document, enclBox, isEnclosure);
		}

		/// <summary>
		/// Does nothing when there is no geometry; otherwise clears parts and rediscretizes without
		/// a box, without updating occupancy and without raising either event, then sets the
		/// outline draw flag.
		/// </summary>
		public static void ClearBodies()
		{
			if (!ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().HasGeometry)
				return;
			ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().ClearParts();
			ApolloAdapter.ApolloInputManager.Instance.DiscretizeGeometry();
			ApolloAdapter.ApolloGraphics.Instance.SetDrawFlags(ApolloAdapter.DrawFlags.kDrawSolutionOutline);
		}

		/// <summary>
		/// Walks the assemblies and sets the flag on the first part with this id whose flag
		/// differs, then stops; a matching part that already has the value does not stop the
		/// search, and an unknown id changes nothing.
		/// </summary>
		public static void InvertPart(uint bodyId, bool invert)
		{
			foreach (var assembly in ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().Assemblies)
			{
				var part = assembly.GetPartById(bodyId);
				if (part != null && part.Inverted != invert)
				{
					part.Inverted = invert;
					break;
				}
			}
		}

		/// <summary>
		/// Same search as InvertPart, applied to the visibility flag.
		/// </summary>
		public static void SetPartVisibility(uint bodyId, bool visible)
		{
			foreach (var assembly in ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().Assemblies)
			{
				var part = assembly.GetPartById(bodyId);
				if (part != null && part.IsVisible != visible)
				{
					part.IsVisible = visible;
					break;
				}
			}
		}

		/// <summary>
		/// Makes every hidden part visible and sets the outline draw flag only when at least one
		/// part changed.
		/// </summary>
		public static void ResetPartVisibility()
		{
			bool any = false;
			foreach (var assembly in ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().Assemblies)
			{
				foreach (var part in assembly.Parts)
				{
					if (!part.IsVisible)
					{
						part.IsVisible = true;
						any = true;
					}
				}
			}
			if (any)
			{
				ApolloAdapter.ApolloGraphics.Instance.SetDrawFlags(ApolloAdapter.DrawFlags.kDrawSolutionOutline);
			}
		}

		/// <summary>
		/// Returns the visibility of the part found in the first assembly that holds this id; an
		/// unknown id reads as not visible.
		/// </summary>
		public static bool IsPartVisible(uint bodyId)
		{
			foreach (var assembly in ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().Assemblies)
			{
				var part = assembly.GetPartById(bodyId);
				if (part != null)
				{
					return part.IsVisible;
				}
			}
			return false;
		}

		/// <summary>
		/// True as soon as any part in any assembly is hidden; no assemblies or parts gives false.
		/// </summary>
		public static bool AnyPartsHidden()
		{
			foreach (var assembly in ApolloAdapter.ApolloInputManager.Instance.AssemblyManager().Assemblies)
			{
				foreach (var part in assembly.Parts)
				{
					if (!part.IsVisible)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
