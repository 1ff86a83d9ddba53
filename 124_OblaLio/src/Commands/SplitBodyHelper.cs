using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Additional methods for support of Offset Faces and Extract Faces
	/// </summary>
	public static class SplitBodyHelper
	{
		#region Inherit body name

		/// <summary>
		/// Inherit the name for child bodies created with the split process
		/// </summary>
		/// <param name="resultBody2SourceBody"></param>
		public static void InheritBodyName( IDictionary<INominalBody, INominalBody> resultBody2SourceBody )
		{
			// Inverts the map so every result body is grouped under its source body, which lets
			// the overload number siblings of one source in sequence.
			var sourceBody2ResultBody = new MultiValueDictionary<INominalBody, INominalBody>();

			foreach ( INominalBody newBody in resultBody2SourceBody.Keys )
			{
				sourceBody2ResultBody.Add( resultBody2SourceBody[ newBody ], newBody );
			}

			InheritBodyName( sourceBody2ResultBody );
		}

		/// <summary>
		/// Inherit the name from the source body for each result body
		/// </summary>
		/// <param name="sourceBody2ResultBody"></param>
		public static void InheritBodyName( MultiValueDictionary<INominalBody, INominalBody> sourceBody2ResultBody )
		{
			// Documents opened with legacy behavior at or below this level keep their result
			// bodies' names unchanged.
			if ( LegacyBehavior.IsLegacy( 1.307 ) ) return;

			foreach ( INominalBody sourceBody in sourceBody2ResultBody.Keys )
			{
				// Numbering restarts at 1 for each source body, so a source named "Solid" yields
				// "Solid1", "Solid2" and so on for its results.
				int index = 1;
				string name = String.Empty;

				if ( NominalHelper.IsAlive( sourceBody ) && CaptionHelper.TryGetName( sourceBody, out name ) )
				{
					ICollection<INominalBody> resultBodies = sourceBody2ResultBody.GetValues( sourceBody );
					foreach ( INominalBody newBody in resultBodies )
					{
						// A result that is the source body itself keeps its name and does not use
						// up an index; dead or locked results are skipped too.
						if ( ( newBody != sourceBody ) && NominalHelper.IsAlive( newBody ) && !NominalHelper.IsLocked( newBody ) )
						{
							string newName = string.Format( "{0}{1}", name, index++ );

							NominalHelper.SetName( newBody, String.Empty, newName );
						}
					}
				}
			}
		}

		#endregion

		private static ISolidBody CreateExtendedTorus( ITorus torusSurface )
		{
			ISolidBody extendedTorus = null;

			// The V range is made symmetric about zero, from -MaxV to MaxV, and U covers a full
			// turn from -pi to pi.
			double v = torusSurface.MaxV;
			double minU = -Math.PI;
			double maxU = Math.PI;
			double minV = -v;
			double maxV = v;

			// On ACIS, create a trimmed sheet as OCS does not support open-closed faces and ISheet can't handle trimmed surfaces.
			if ( DefaultModeler.IsAcis )
				extendedTorus = DefaultModeler.Modeler.CreatePatchSheet( torusSurface, minU, maxU, minV, maxV );
			else
				extendedTorus = DefaultModeler.Modeler.CreateModel().CreateSheet( torusSurface );

			return extendedTorus;
		}
		
		private static ISolidBody CreateExtendedCone( ICone inputCone, double extendDistance )
		{
#pragma warning disable 162

			// This local is always false, so only the modeler check decides; the 162 warning for
			// unreachable code is silenced around it.
			bool isParasolidWithCones = false;
			if ( DefaultModeler.IsParasolid || isParasolidWithCones )
				return DefaultModeler.Modeler.CreateModel().CreateSheet( inputCone );

			var configurationCone = inputCone;

			//if cone is negative, we need to turn it into a positive cone so we extend with the proper subtraction.
			if ( inputCone.HalfAngle > 0 )
			{
				var newDirX = inputCone.DirX;
				var newDirY = -inputCone.DirY;
				var newDirZ = -inputCone.Direction;
				var origin = inputCone.Origin; //origin doesn't move since it's all about half angle
				var radius = inputCone.Radius; //radius is unchanged
				var halfAngle = -inputCone.HalfAngle;
				configurationCone = new Cone( origin, newDirX, newDirY, radius, halfAngle );
			}

			double r = configurationCone.HalfAngle;
			double coneR = configurationCone.Radius;
			
			double tanR = Math.Tan( r );
			double dis = extendDistance;
			// The distance is clamped so the radius at the far end is not negative; for example
			// radius 2 with tan 0.5 clamps any distance past -4 to -4.
			if ( coneR + dis * tanR < 0 )
			{
				dis = -( coneR / tanR );
			}

			double extendDis = extendDistance;
			// The new cone starts extendDistance back along the axis, and its radius is adjusted
			// by the same distance times the tangent of the half angle.
			double newConeR = coneR - extendDis * tanR;
			double newConeRA = r;

			var dirX = configurationCone.DirX;
			var dirY = configurationCone.DirY;
			var dirZ = configurationCone.Direction;

			Cone newCone = new Cone(
				configurationCone.Origin - extendDis * configurationCone.Direction, 
				dirX,
				dirY,
				newConeR, 
				newConeRA
				);

			double minU = -Math.PI;
			double maxU = Math.PI;
			double minV = 0.0;
			// The V span runs from the shifted origin to the clamped far end, so the patch covers
			// both the extension and the original face.
			double maxV = dis + extendDis;
			return DefaultModeler.Modeler.CreatePatchSheet( newCone, minU, maxU, minV, maxV );
#pragma warning restore 162
		}

		#region Create Body from Nominal Faces
		/// <summary>
		/// Create a body from the SplinedFace.  This does not place the body in the active part.
		/// </summary>
		/// <param name="model"></param>
		/// <param name="nomBody"></param>
		/// <param name="nomFaces"></param>
		/// <param name="extend"></param>
		/// <param name="extendDistance"></param>
		/// <param name="extentsBox"></param>
		/// <returns></returns>
		public static INominalBody CreateSplitterBodyFromFaces( IModel model, INominalBody nomBody, ICollection<INominalFace> nomFaces, bool extend, double extendDistance, Box extentsBox )
		{
			// Several faces, or no extension, always take the copy-based path; the
			// surface-specific shortcuts below apply only to one extended face.
			if (nomFaces.Count != 1 || !extend)
			{
				return CreateExtendedSheetBody(nomBody, nomFaces, extend, extendDistance);
			}

			var firstNominalFace = nomFaces.GetFirstMember();
			var modelerFace = firstNominalFace.ModelerFace;
			var surfaceType = modelerFace.SurfaceType;

			// Handle case for Torus, we create a patch to avoid errors with SplinedFaces on open-closed surfaces
			if ( surfaceType == SurfaceType.Torus )
			{
				ISolidBody extendedTorusBody = CreateExtendedTorus(modelerFace.GetGeometry<ITorus>());
				return NominalBody.Create(nomBody.Parent.GetMaster(), extendedTorusBody);
			}

			// Handle Cone case so that we can extend 
			if ( surfaceType == SurfaceType.Cone )
			{
				ISolidBody extendedConeBody = CreateExtendedCone(modelerFace.GetGeometry<ICone>(), extendDistance);
				return NominalBody.Create(nomBody.Parent.GetMaster(), extendedConeBody);
			}

			switch ( firstNominalFace.ModelerFace.SurfaceType )
			{
			case SurfaceType.Plane:
			case SurfaceType.Revolution:
				// Planes and surfaces of revolution are clipped to the extents box rather than
				// extended edge by edge.
				ISolidBody planeBody = model.CreateSheet(firstNominalFace.ModelerFace.Surface, extentsBox);
				return NominalBody.Create(nomBody.Parent.GetMaster(), planeBody);

			case SurfaceType.Cylinder: // Any fillets must be extracted normally rather than taking the
				// full revolution, as that will probably include parts we don't want.
				// But the behavior is different, depending on the type of fillet...
				if ( FilletFace.IsFilletFace( firstNominalFace.ModelerFace ) )
				{
					return CreateExtendedSheetBody(nomBody, nomFaces, extend, extendDistance);
				}
				else
				{
					// We can just create a sheet body from the whole thing for blend (face) fillets, since
					// we know they don't include any extraneous parts.
					ISolidBody cylinderBody = model.CreateSheet(firstNominalFace.ModelerFace.Surface, extentsBox);
					return NominalBody.Create(nomBody.Parent.GetMaster(), cylinderBody);
				}

			case SurfaceType.Spline:
				return CreateExtendedSheetBody(nomBody, nomFaces, extend, extendDistance);

			default:
				// don't know, don't want, don't care
				return null;
			}
		}

		/// <summary>
		/// After the sheet has been extended, spline faces of the source body are given the
		/// extended surface, along with any other spline faces sharing the same surface.
		/// </summary>
		private static void ReplaceOldSplineFaceWithNewExtendedSurface(INominalBody nomBody, ICollection<INominalFace> oldNomFaces, CopyTracker copyTracker)
		{
			if (copyTracker == null || nomBody == null) { return; }

			var faceGeometryFixes = new List<IFaceGeometry>();

			// Faces outside the selection are the candidates checked for coincident spline
			// surfaces.
			var nomFaces = new Set<INominalFace>(nomBody.Faces);
			nomFaces.RemoveRange(oldNomFaces);

			foreach (INominalFace nomFace in oldNomFaces)
			{
				//only fix spline faces (since we already handled cylinder faces earlier)
				if (nomFace.ModelerFace.SurfaceType == SurfaceType.Spline)
				{
					var oldFace = nomFace.ModelerFace;

					//look for a new face that's there now
					IFace newFace;
					if (copyTracker.TryGetNewestFace(oldFace, out newFace) && 
						newFace != null &&
						!newFace.IsDeleted)
					{
						//but it needs to have laminar edges
						var edges = newFace.GetLaminarEdges();
						// The replacement is used only when the new face is open, meaning it has
						// laminar edges.
						if (edges != null && edges.Count > 0)
						{
							faceGeometryFixes.Add(new FaceGeometry(oldFace, newFace.Surface, null));

							//also find other faces on the original body
							foreach (var otherNomFace in nomFaces)
							{
								var otherFace = otherNomFace.ModelerFace;
								if (otherFace.SurfaceType == SurfaceType.Spline &&
									GeometryComparisonHelper.CoincidentForms(otherFace.Surface, oldFace.Surface))
								{
									faceGeometryFixes.Add(new FaceGeometry(otherFace, newFace.Surface, null));
								}
							}
						}
					}
				}
			}

			if (faceGeometryFixes.Count == 0) { return; }

			var bodyOnPart = nomBody.Form.Body;
			bodyOnPart.ReplaceFaceGeometry(faceGeometryFixes, null, null, null, null, new BodyTracker(nomBody), new ModelerStatus());
		}

		//used in CreateSplitterBodyFromFaces above
		private static INominalBody CreateExtendedSheetBody(INominalBody nomBody, ICollection<INominalFace> nomFaces, bool extend, double extendDistance)
		{
			var originalOccurrence = nomBody.GetMaster();

			//create a copy of the faces to be derived on the body
			var modelerFaces = NominalHelper.GetModelerFaces(nomFaces.GetMasters());
			var copyTracker = new CopyTracker(TrackerOptions.DeletedFaces | TrackerOptions.ConvertSheets);
			
			// The copy is taken from the master occurrence and then moved by the occurrence
			// transform, so it lands where the selected instance is.
			var copyBody = originalOccurrence.Form.Body.CopyFaces(modelerFaces, copyTracker);

			copyBody.Transform(nomBody.GetTransformFromMaster());

			INominalBody newNomBody;
			IFace firstFace;
			if (copyBody.Faces.TryGetSingleMember(out firstFace) && firstFace.SurfaceType == SurfaceType.Spline)
			{
				//the copy is the extracted trim curve extended on the spline
				//we need to untrim the spline separately, or we'll get SurfaceA failures with trimmed splines
				ISolidBody newCopyBodyUntrimmed;
				// If untrimming fails, the copy is disposed and null is returned; no body is
				// created.
				if (!UntrimModelerFace.Untrim(firstFace, out newCopyBodyUntrimmed))
				{
					copyBody.Dispose();
					return null;
				}

				//now we have the full spline without any trim curve
				//we need to track the copy of the original face
				copyBody.Dispose();
				copyTracker.OnCopyFace(firstFace, newCopyBodyUntrimmed.Faces.GetFirstMember());

				newNomBody = NominalBody.Create(originalOccurrence.Parent, newCopyBodyUntrimmed);
			}
			else
			{
				newNomBody = NominalBody.Create(originalOccurrence.Parent, copyBody);
				PatchBody(newNomBody);
			}

			if (extend)
			{
				//figure out which are the outside edges
				var extendableEdges = GetExtendableEdges(newNomBody, copyTracker);

				//if there are edges to extend, run extend
				if (extendableEdges.Count > 0)
				{
					using (var trans = new Transaction())
					{
						//get the modeler body, which may be deleted and replaced during the extend
						var bodyTracker = new BodyTracker(newNomBody);

						var bodyOnPart = newNomBody.Form.Body;
						// The extend uses twice the requested distance. The tracker follows the
						// body in case the extend replaces it.
						bool success = bodyOnPart.Extend(extendableEdges, extendDistance * 2, null, bodyTracker);
						if (success && bodyOnPart.IsDeleted)
						{
							success = false;
						}

						// The transaction commits only when the extended body survives with faces;
						// otherwise disposing it rolls the extend back.
						if (success && bodyOnPart.Faces.Count > 0)
						{
							ReplaceOldSplineFaceWithNewExtendedSurface(nomBody, nomFaces, copyTracker);
							trans.Commit();
						}
					}

					return newNomBody;
				}

			}
			
			return newNomBody;
		}

		private static ICollection<IEdge> GetExtendableEdges(INominalBody nomBody, CopyTracker copyTracker)
		{
			// Use this body to get the laminar edges...
			var extendableEdges = new List<IEdge>();
			foreach ( INominalFace nomFace in nomBody.Faces )
			{
				var surfaceType = nomFace.ModelerFace.SurfaceType;
				switch ( surfaceType )
				{
					case SurfaceType.Plane:
						extendableEdges.AddRange(nomFace.ModelerFace.GetLaminarEdges());
						break;

					case SurfaceType.Revolution:
					case SurfaceType.Torus:
						extendableEdges.AddRange(nomFace.ModelerFace.GetLaminarEdges());
						break;

					case SurfaceType.Cylinder: //the fillet faces need to be special handled
						extendableEdges.AddRange(GetExtendableEdgesForCylindricalFace(nomFace, copyTracker));
						break;

					case SurfaceType.Cone:
						extendableEdges.AddRange(nomFace.ModelerFace.GetLaminarEdges());
						break;

					case SurfaceType.Spline:
						extendableEdges.AddRange(nomFace.ModelerFace.GetLaminarEdges());
						break;

					default:
						// don't know, don't want, don't care
						break;
				}
			}
			return extendableEdges;

		}

		/// <summary>
		/// Fillet faces extend only across their non-smooth cross edges, mapped onto the copy; a
		/// face the tracker cannot map gives no edges.
		/// </summary>
		private static ICollection<IEdge> GetExtendableEdgesForCylindricalFace(INominalFace nomFace, CopyTracker copyTracker)
		{
			IFace oldModelerFace;
			if (!copyTracker.TryGetOldFace(nomFace.ModelerFace, out oldModelerFace))
			{
				//we couldn't map it, just return empty collection
				return EmptyCollection<IEdge>.Default;
			}
			
			if (oldModelerFace == null) { return EmptyCollection<IEdge>.Default; }

			FilletFace filletFace;
			if (FilletFace.GetFilletFace(oldModelerFace, out filletFace))
			{
				//we need just the cross edges
				ICollection<IEdge> crossEdges;
				Fillet3DHelper.GetCrossEdges(filletFace, out crossEdges);

				//however those cross edges won't be part of the extracted face
				//so we need to return only the cross edges that are on the extracted face
				var extendableEdges = new List<IEdge>();
				foreach (IEdge crossEdge in crossEdges)
				{
					//blend faces ignore smooth edges
					if (!crossEdge.IsSmooth)
					{
						//the new edges on the extracted face map to the cross edges on the original fillet face
						IEdge newEdge = copyTracker.GetNewEdge(crossEdge);
						if (newEdge != null && !newEdge.IsDeleted)
						{
							extendableEdges.Add(newEdge);
						}
					}
				}

				return extendableEdges;
			}

			//if it wasn't a fillet face fall back to laminar edges from the copied face
			return nomFace.ModelerFace.GetLaminarEdges();
		}

		/// <summary>
		/// Patch the body and “Close” any holes in it.  Leaves the body unmodified,
		/// if the body is already closed (i.e. it has no internal holes).
		/// </summary>
		/// <param name="newNomBody"></param>
		public static void PatchBody( INominalBody newNomBody )
		{
			// find any internal loops and plug them
			var laminarEdgeChains = newNomBody.Form.Body.GetLaminarEdgeChains();

			var edgeChains = new List<NominalEdgeChain>();
			foreach ( var edgeChain in laminarEdgeChains )
			{
				var chainList = NominalEdgeChain.CreateChains( newNomBody.GetNominalEdges( edgeChain ), false );

				edgeChains.AddRange( chainList );
			}

			var edgeChainsToPatchClosed = new List<NominalEdgeChain>();
			foreach ( NominalEdgeChain edgeChain in edgeChains )
			{
				// Inner loops are plugged directly; closed outer loops try a closed-loop patch
				// first; open chains and failed loops fall through to a general patch.
				var faceToBePlug = PatchHelper.EdgeListIsInnerLoop( newNomBody, edgeChain.Edges );
				if ( faceToBePlug != null )
				{
					PatchHelper.PatchInternalLoop( newNomBody, edgeChain.Edges );
				}
				else if ( edgeChain.IsClosed )
				{
					if ( !PatchHelper.PatchClosedLoop( newNomBody, edgeChain.Edges, false ) )
					{
						edgeChainsToPatchClosed.Add( edgeChain );
					}
				}
				else
				{
					edgeChainsToPatchClosed.Add( edgeChain );
				}
			}

			foreach ( NominalEdgeChain edgeChain in edgeChainsToPatchClosed )
				using ( Transaction trans = new Transaction() )
				{
					PatchHelper.PatchBody( newNomBody, edgeChain.Edges );
					// A patch is kept only when the body is still not closed, so a sheet is never
					// turned into a solid.
					if ( !newNomBody.Form.Body.IsClosedBody ) trans.Commit();
				}

		}

		#endregion
	}
}
