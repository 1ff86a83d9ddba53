/*
 * Keeps face relationships consistent after faces change, then pushes any derived face geometry
 * back into the bodies. UpdateRelationships first refreshes each parent part's context, then
 * records the current geometry of each changed master face and of faces that share a composite
 * relationship with one. It then walks the relationships. Same-parent offsets are re-measured or
 * have their dependent face recomputed from the baseline, and offset or mirror changes are
 * cascaded through MirrorRelationship.CheckDependentMirrorUpdates. Geometries collected per body
 * are applied at the end. The face accessors resolve the stored definitions against the context,
 * and the transform and geometry members throw unless a derived class overrides them.
 */
using System;
using System.Collections.Generic;

using Collections = OblaLio.Collections;
using Geometry = OblaLio.Geometry;
using Modeler = OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary> Instance backing <see cref="IFaceRelationship"/>. Provides the basis for relationships between faces. </summary>
	public abstract partial class FaceRelationship: Evaluation, IFaceRelationship
	{
		/// <summary>
		/// Offset relationships may be deleted or have their Offset rewritten as a side effect.
		/// Changed faces are matched through their masters, so occurrences passed in count as their
		/// master faces.
		/// </summary>
		public static void UpdateRelationships(ICollection<IFaceRelationship> relationships, bool keepMirror, ICollection<INominalFace> changedNomFaces, bool tryUpdateOffsetFaces, MultiValueDictionary<INominalFace, INominalFace> unCoincidentSiblingFacePairs)
		{
			// With nothing to check or nothing changed, the method returns before any context is
			// updated.
			if (relationships.Count == 0)
				return;
			if (changedNomFaces.Count == 0)
				return;

			// Each parent part's context is updated once, however many relationships share it.
			// Deleted relationships do not trigger an update.
			var updatedParts = new Set<IPart>();
			foreach (IFaceRelationship relationship in relationships)
			{
				if (relationship.IsDeleted)
					continue;

				IPart parent = relationship.Parent;
				if (!updatedParts.Contains(parent))
				{
					parent.Context.Update(false);
					updatedParts.Add(parent);
				}
			}

			// The working set is a separate collection, so removals made here do not alter the
			// caller's collection.
			ICollection<IFaceRelationship> remaining = new Set<IFaceRelationship>(relationships);
			// Dependent geometries are grouped by body so that each body receives a single
			// ReplaceFaceGeometry call after the loop.
			var bodyFaceGeometries = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();
			var changedFaceGeometries = new Dictionary<INominalFace, NominalFaceGeometry>();

			// Deleted faces and faces without a modeler face are skipped. If a face appears twice,
			// the first geometry recorded is kept.
			foreach (INominalFace changedFace in Occurrence.GetMasters<INominalFace>(changedNomFaces))
			{
				if (changedFace.IsDeleted || changedFace.ModelerFace == null)
					continue;

				Modeler.IFaceGeometry geometry = changedFace.ModelerFace.Geometry;
				var faceGeometry = new NominalFaceGeometry(changedFace, geometry.Surface, geometry.IsReversed);
				if (!changedFaceGeometries.ContainsKey(changedFace))
					changedFaceGeometries.Add(changedFace, faceGeometry);

				// Faces in the same composite relationship as a changed face are treated as
				// changed too, so their relationships are reconsidered.
				ICompositeFaceRelationship composite = CompositeRelationshipHelper.FindFaceRelationship(changedFace);
				if (composite == null)
					continue;

				foreach (INominalFace compositeFace in composite.Faces)
				{
					if (compositeFace != null && !compositeFace.IsDeleted && compositeFace.ModelerFace != null && !changedFaceGeometries.ContainsKey(compositeFace))
					{
						geometry = compositeFace.ModelerFace.Geometry;
						faceGeometry = new NominalFaceGeometry(compositeFace, geometry.Surface, geometry.IsReversed);
						changedFaceGeometries.Add(compositeFace, faceGeometry);
					}
				}
			}

			// When no mirror relationship is present, same-parent offsets skip the mirror cascade
			// below.
			bool noMirrors = true;
			foreach (IFaceRelationship relationship in remaining)
			{
				if (relationship is MirrorRelationship)
				{
					noMirrors = false;
					break;
				}
			}

			// The loop iterates a copy because the working set is modified during the loop and is
			// also passed to CheckDependentMirrorUpdates.
			foreach (IFaceRelationship relationship in CollectionHelper.Copy<IFaceRelationship>(remaining))
			{
				if (relationship == null || relationship.IsDeleted)
				{
					remaining.Remove(relationship);
					continue;
				}

				INominalFace firstFace = relationship.FirstFace;
				INominalFace secondFace = relationship.SecondFace;
				if (firstFace == null || firstFace.IsDeleted || secondFace == null || secondFace.IsDeleted)
				{
					remaining.Remove(relationship);
					continue;
				}

				var offset = relationship as OffsetRelationship;
				var mirror = relationship as MirrorRelationship;
				bool isOffset = false;

				if (offset != null)
				{
					isOffset = true;
					bool firstChanged = changedFaceGeometries.ContainsKey(firstFace);
					bool secondChanged = changedFaceGeometries.ContainsKey(secondFace);
					INominalFace baselineFace = offset.BaselineFace;
					INominalFace otherFace = null;
					bool baselineChanged = false;
					bool otherChanged = false;
					NominalFaceGeometry dependentGeometry = null;

					if (baselineFace != null)
					{
						otherFace = offset.GetOtherFace(baselineFace);
						baselineChanged = changedFaceGeometries.ContainsKey(baselineFace);
						otherChanged = changedFaceGeometries.ContainsKey(otherFace);
					}

					// Only offsets whose two faces share a parent are re-measured or propagated.
					// Offsets across parents go straight to the cascade.
					if (firstFace.Parent == secondFace.Parent)
					{
						// The offset is re-measured when the non-baseline face changed, or when
						// either face changed and there is no baseline or tryUpdateOffsetFaces is
						// false. For example, if the baseline is the first face and only the
						// second face changed, otherChanged is true and the offset is re-measured.
						if (otherChanged || ((!tryUpdateOffsetFaces || baselineFace == null) && (firstChanged || secondChanged)))
						{
							Modeler.IFace firstModelerFace = relationship.FirstFace.ModelerFace;
							Modeler.IFace secondModelerFace = relationship.SecondFace.ModelerFace;
							if (firstModelerFace == null || secondModelerFace == null)
								continue;

							double offsetValue;
							// If no offset distance can be measured within FitTolerance, the
							// relationship is deleted.
							if (!FaceOffsets.TryGetOffsetValue(firstModelerFace, secondModelerFace, Accuracy.FitTolerance, out offsetValue))
							{
								offset.Delete();
								continue;
							}

							double oldOffset = offset.Offset;
							SheetMetal.ISheetMetalBehavior sheetMetal = SheetMetal.SheetMetalBehavior.GetBehavior(firstFace);
							// An offset that matched the sheet-metal thickness and no longer does
							// is deleted rather than kept. For example, with thickness 2, old
							// offset -2 and a measured 2.5, the offset is deleted.
							if (sheetMetal != null && Accuracy.EqualLengths(Math.Abs(oldOffset), sheetMetal.Thickness) && !Accuracy.EqualLengths(offsetValue, sheetMetal.Thickness))
							{
								offset.Delete();
								continue;
							}

							// The sign of the old offset is kept. For example, an old offset of -2
							// and a measured 3 give -3.
							offset.Offset = Accuracy.LengthIsPositive(oldOffset) ? offsetValue : -offsetValue;
							if (!OffsetRelationshipHelper.IsBaselineValid(offset, unCoincidentSiblingFacePairs))
							{
								offset.Delete();
								continue;
							}
						}
						else if (baselineChanged)
						{
							// Here the baseline moved but the other face did not, so the other
							// face's geometry is derived from the baseline through the
							// relationship and queued. Both faces share a parent, so queuing under
							// the baseline's parent covers the dependent face.
							if (!OffsetRelationshipHelper.IsBaselineValid(offset, unCoincidentSiblingFacePairs))
							{
								offset.Delete();
								continue;
							}

							var baselineGeometry = new NominalFaceGeometry(baselineFace, baselineFace.ModelerFace.Surface, baselineFace.IsReversed);
							if (firstFace == baselineFace)
								dependentGeometry = offset.GetSecondFaceGeometry(baselineGeometry);
							else
								dependentGeometry = offset.GetFirstFaceGeometry(baselineGeometry);

							bodyFaceGeometries.Add(baselineFace.Parent, dependentGeometry);
						}

						if (noMirrors)
							continue;
					}

					// Mirrors that depend on the first face are checked when the baseline changed
					// or only the first face changed. The derived geometry replaces the face's
					// current geometry when that face is the one that will move.
					if (baselineChanged || (firstChanged && !secondChanged))
					{
						Modeler.IFaceGeometry firstGeometry = firstFace.ModelerFace.Geometry;
						var firstFaceGeometry = new NominalFaceGeometry(firstFace, firstGeometry.Surface, firstGeometry.IsReversed);
						if (baselineChanged && dependentGeometry != null && dependentGeometry.Face == firstFace)
							firstFaceGeometry = dependentGeometry;

						if (firstFaceGeometry != null)
							MirrorRelationship.CheckDependentMirrorUpdates(remaining, firstFace, firstFaceGeometry, keepMirror, isOffset, changedFaceGeometries, bodyFaceGeometries);
					}

					// This mirrors the first-face check for the second face.
					if (baselineChanged || (secondChanged && !firstChanged))
					{
						Modeler.IFaceGeometry secondGeometry = secondFace.ModelerFace.Geometry;
						var secondFaceGeometry = new NominalFaceGeometry(secondFace, secondGeometry.Surface, secondGeometry.IsReversed);
						if (baselineChanged && dependentGeometry != null && dependentGeometry.Face == secondFace)
							secondFaceGeometry = dependentGeometry;

						if (secondFaceGeometry != null)
							MirrorRelationship.CheckDependentMirrorUpdates(remaining, secondFace, secondFaceGeometry, keepMirror, isOffset, changedFaceGeometries, bodyFaceGeometries);
					}
				}
				else if (keepMirror && mirror != null && firstFace.ModelerFace != null && firstFace.ModelerFace.SurfaceType != SurfaceType.Nurbs)
				{
					// Mirror relationships are cascaded only when keepMirror is set and the first
					// face is not NURBS, and only when exactly one side changed. If both sides
					// changed, nothing happens.
					bool firstChanged = changedFaceGeometries.ContainsKey(firstFace);
					bool secondChanged = changedFaceGeometries.ContainsKey(secondFace);

					if (firstChanged && !secondChanged)
					{
						Modeler.IFaceGeometry firstGeometry = firstFace.ModelerFace.Geometry;
						var firstFaceGeometry = new NominalFaceGeometry(firstFace, firstGeometry.Surface, firstGeometry.IsReversed);
						if (firstFaceGeometry != null)
							MirrorRelationship.CheckDependentMirrorUpdates(remaining, firstFace, firstFaceGeometry, keepMirror, isOffset, changedFaceGeometries, bodyFaceGeometries);
					}
					else if (secondChanged && !firstChanged)
					{
						Modeler.IFaceGeometry secondGeometry = secondFace.ModelerFace.Geometry;
						var secondFaceGeometry = new NominalFaceGeometry(secondFace, secondGeometry.Surface, secondGeometry.IsReversed);
						if (secondFaceGeometry != null)
							MirrorRelationship.CheckDependentMirrorUpdates(remaining, secondFace, secondFaceGeometry, keepMirror, isOffset, changedFaceGeometries, bodyFaceGeometries);
					}
				}
			}

			// Each queued geometry is mapped to the form's modeler face, with no edge geometry and
			// a tracker with no extra bodies. A failed replacement throws a CommandException
			// carrying the form and status, and bodies processed earlier in this loop keep their
			// new geometry.
			foreach (var entry in bodyFaceGeometries)
			{
				INominalBody body = entry.Key;
				INominalForm form = body.Form;
				var tracker = new BodyTracker(body, Array.Empty<INominalBody>());
				ICollection<Modeler.IFaceGeometry> faceGeometries = CollectionHelper.ConvertAll<NominalFaceGeometry, Modeler.IFaceGeometry>(
					entry.Value,
					geometry => new Modeler.FaceGeometry(form.GetModelerFace(geometry.Face), geometry.Surface, default(Point3D?)));

				var status = new Modeler.ModelerStatus(false);
				if (!((Modeler.IBodyWithFacesInternal) form.Body).ReplaceFaceGeometry(faceGeometries, EmptyCollection<Modeler.IEdgeGeometry>.Default, null, null, null, tracker, status))
					throw CommandException.Create(new ModificationResult(form, status));
			}
		}

		/// <summary>
		/// The definition is resolved against the current Context on every access.
		/// </summary>
		public INominalFace FirstFace
		{
			get { return Definition.FirstFace.Resolve(Context); }
		}

		public INominalFace SecondFace
		{
			get { return Definition.SecondFace.Resolve(Context); }
		}

		/// <summary>
		/// Returns null for a face that belongs to neither side. If both sides resolve to the same
		/// face, SecondFace is returned.
		/// </summary>
		public INominalFace GetOtherFace(INominalFace nomFace)
		{
			if (nomFace == FirstFace)
				return SecondFace;
			if (nomFace == SecondFace)
				return FirstFace;
			return null;
		}

		/// <summary>
		/// The default throws the abstract-member error; relationship kinds supply the real
		/// transform.
		/// </summary>
		public virtual Matrix GetFirstFaceTransform(Matrix secondFaceTransform)
		{
			throw Error.AbstractMemberException(this);
		}

		public virtual Matrix GetSecondFaceTransform(Matrix firstFaceTransform)
		{
			throw Error.AbstractMemberException(this);
		}

		/// <summary>
		/// The Modeler and nominal geometry overloads also throw by default. The offset branch
		/// above relies on derived offsets implementing the nominal ones.
		/// </summary>
		public virtual Modeler.FaceGeometry GetFirstFaceGeometry(Modeler.FaceGeometry secondFaceGeometry)
		{
			throw Error.AbstractMemberException(this);
		}

		public virtual Modeler.FaceGeometry GetSecondFaceGeometry(Modeler.FaceGeometry firstFaceGeometry)
		{
			throw Error.AbstractMemberException(this);
		}

		public virtual NominalFaceGeometry GetFirstFaceGeometry(NominalFaceGeometry secondFaceGeometry)
		{
			throw Error.AbstractMemberException(this);
		}

		public virtual NominalFaceGeometry GetSecondFaceGeometry(NominalFaceGeometry firstFaceGeometry)
		{
			throw Error.AbstractMemberException(this);
		}

		/// <summary>
		/// Throws the abstract-member error, like the default transform and geometry members.
		/// </summary>
		public double GetFirstOffset(double secondFaceOffset)
		{
			throw Error.AbstractMemberException(this);
		}

		public double GetSecondOffset(double firstFaceOffset)
		{
			throw Error.AbstractMemberException(this);
		}
	}
}
