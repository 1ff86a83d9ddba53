/*
 * Exposes sheet metal form features through a master wrapper, SheetMetalForm, over
 * OblaLio.SheetMetal.ISheetMetalForm, and an occurrence wrapper, SheetMetalFormGeneral, over
 * ISheetMetalFormOcc. Each nested Creator builds the matching wrapper for its subject type. The
 * static Wrap and Unwrap helpers reuse the feature-level versions with casts. The occurrence
 * answers IsCutout by asking its master. The master decides from topology and geometry whether the
 * form's faces run straight through the sheet between two offset faces.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Represents a sheet metal form feature on a sheet metal part.
	/// </summary>
	internal class SheetMetalFormGeneral : SheetMetalFeatureGeneral, ISheetMetalForm
	{
		internal SheetMetalFormGeneral(ISheetMetalFormOcc subject) : base(subject)
		{ }

		internal new ISheetMetalFormOcc RawSubject { get { return (ISheetMetalFormOcc)base.RawSubject; } }

		ISheetMetalFormOcc Subject { get { return (ISheetMetalFormOcc)Unwrap("this", this); } }

		[Extension(typeof(ISheetMetalFormOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				// Builds the occurrence wrapper; the cast throws if the subject is not an
				// ISheetMetalFormOcc.
				return new SheetMetalFormGeneral((ISheetMetalFormOcc)subject);
			}
		}

		internal static new ISheetMetalForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			// The subject is passed as ISheetMetalBase to reach the feature-level wrap, and the
			// result is cast back to the API form interface.
			return (ISheetMetalForm)SheetMetalFeatureGeneral.Wrap((ISheetMetalBase)subject);
		}

		internal static new ICollection<ISheetMetalForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{ return CollectionHelper.ToArray(subjects, Wrap); }

		internal static new IList<ISheetMetalForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{ return CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalForm>)subjects, Wrap); }

		internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ISheetMetalForm wrapper)
		{
			return (OblaLio.SheetMetal.ISheetMetalForm)SheetMetalFeatureGeneral.Unwrap(argName, wrapper);
		}

		internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<ISheetMetalForm> wrappers)
		{ return CollectionHelper.ToArray(wrappers, delegate(ISheetMetalForm wrapper) { return Unwrap(argName, wrapper); }); }

		internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<ISheetMetalForm> wrappers)
		{ return CollectionHelper.ToArray((ICollection<ISheetMetalForm>)wrappers, delegate(ISheetMetalForm wrapper) { return Unwrap(argName, wrapper); }); }

		public Moniker<ISheetMetalForm> Moniker { get { return Moniker<ISheetMetalForm>.GetMoniker(Subject); } }

		public new ISheetMetalForm Original { get { return (ISheetMetalForm)base.Original; } }

		public new SheetMetalForm Master { get { return (SheetMetalForm)base.Master; } }

		public new ISheetMetalForm GetOccurrence(IList<Instance> instancePath) { return (ISheetMetalForm)base.GetOccurrence(instancePath); }

		public new ISheetMetalForm GetOccurrence(Instance instance) { return (ISheetMetalForm)base.GetOccurrence(instance); }

		public new ISheetMetalForm GetOccurrence(IDocObject companionOcc) { return (ISheetMetalForm)base.GetOccurrence(companionOcc); }

		/// <summary>
		/// Evaluated on the master form, so this occurrence gives the master's answer.
		/// </summary>
		public bool IsCutout { get { return Master.IsCutout;} }

	}

	/// <summary>
	/// Represents a sheet metal form feature on a sheet metal part.
	/// </summary>
	public class SheetMetalForm : SheetMetalFeature, ISheetMetalForm
	{
		internal SheetMetalForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
		{ }

		OblaLio.SheetMetal.ISheetMetalForm Subject { get { return Unwrap("this", this); } }

		[Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new SheetMetalForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
			}
		}

		internal static new SheetMetalForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			return (SheetMetalForm)SheetMetalFeature.Wrap((ISheetMetalBase)subject);
		}

		internal static new ICollection<SheetMetalForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{ return CollectionHelper.ToArray(subjects, Wrap); }

		internal static new IList<SheetMetalForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{ return CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalForm>)subjects, Wrap); }

		internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, SheetMetalForm wrapper)
		{
			return (OblaLio.SheetMetal.ISheetMetalForm)SheetMetalFeature.Unwrap(argName, wrapper);
		}

		internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<SheetMetalForm> wrappers)
		{ return CollectionHelper.ToArray(wrappers, delegate(SheetMetalForm wrapper) { return Unwrap(argName, wrapper); }); }

		internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<SheetMetalForm> wrappers)
		{ return CollectionHelper.ToArray((ICollection<SheetMetalForm>)wrappers, delegate(SheetMetalForm wrapper) { return Unwrap(argName, wrapper); }); }

		public Moniker<SheetMetalForm> Moniker { get { return Moniker<SheetMetalForm>.GetMoniker(Subject); } }

		Moniker<ISheetMetalForm> ISheetMetalForm.Moniker { get { return Moniker<ISheetMetalForm>.GetMoniker(Subject); } }

		/// <summary>
		/// A master is its own master and has no original.
		/// </summary>
		SheetMetalForm ISheetMetalForm.Master { get { return this; } }

		ISheetMetalForm ISheetMetalForm.Original { get { return null; } }

		public new ISheetMetalForm GetOccurrence(IList<Instance> instancePath) { return (ISheetMetalForm)base.GetOccurrence(instancePath); }

		public new ISheetMetalForm GetOccurrence(Instance instance) { return (ISheetMetalForm)base.GetOccurrence(instance); }

		public new ISheetMetalForm GetOccurrence(IDocObject companionOcc) { return (ISheetMetalForm)base.GetOccurrence(companionOcc); }

		/// <summary>
		/// True when the form's faces are walls that run from one sheet face to its offset partner,
		/// as the walls of a cut through the sheet would. The whole test runs inside a read-access
		/// Result call that may use any thread.
		/// </summary>
		public bool IsCutout
		{
			get
			{
				return Result(Access.Read, UseThread.Any, delegate
				{
					// Gathers the faces that border the form but are not part of it. For a
					// rectangular cut through a plate, the four walls border each other and the
					// top and bottom faces, so only top and bottom land here and the count is 2.
					Set<INominalFace> continuousFaces = new Set<INominalFace>(Subject.Faces);
					Set<INominalFace> adjacentFaces = new Set<INominalFace>();
					foreach (INominalFace continuousFace in continuousFaces)
						foreach (INominalFace adjFace in continuousFace.AdjacentFaces)
							if (!continuousFaces.Contains(adjFace))
								adjacentFaces.Add(adjFace);
					// Fewer than two bordering faces cannot hold both faces of an offset pair, and
					// an empty face set also ends here.
					if (adjacentFaces.Count < 2)
						return false;

					INominalFace baseFace = null;
					INominalFace oppositeFace = null;
					// Searches for an offset relationship whose two faces are both in the
					// bordering set. The break exits only the inner loop, so the outer loop keeps
					// going and the last matching pair found is kept.
					foreach (INominalFace adjacentFace in adjacentFaces)
						foreach (IOffsetRelationship offsetRelationship in OffsetRelationshipHelper.FindRelationships(adjacentFace, (OblaLio.IPart)null))
							if (adjacentFaces.Contains(offsetRelationship.FirstFace) && adjacentFaces.Contains(offsetRelationship.SecondFace))
							{
								baseFace = offsetRelationship.FirstFace;
								oppositeFace = offsetRelationship.SecondFace;
								break;
							}
					if (baseFace == null)
						return false;

					// The base face is read as a plane, and its frame Z direction is the sheet
					// normal that each wall is tested against.
					Direction zAxis = ((OblaLio.IDesignFace)baseFace).ModelerFace.GetSurface<IPlane>().Frame.DirZ;
					foreach (INominalFace continousFace in continuousFaces)
					{
						ICollection<INominalFace> adjacents = continousFace.AdjacentFaces;
						// Every form face must touch both offset faces, so a dimple face that
						// touches only the top fails here.
						if (!adjacents.Contains(baseFace) || !adjacents.Contains(oppositeFace))
							return false; // One or more are missing

						// Check continuous faces for alignment
						IFace designFace = ((OblaLio.IDesignFace)continousFace).ModelerFace;
						// The normal is sampled once, at the start of the face's first edge, and
						// must be perpendicular to the sheet normal. A straight wall of a
						// through-cut passes, while a sloped face fails.
						Point3D point = CollectionHelper.GetFirstMember(designFace.Edges).StartPoint;
						Direction normal = designFace.Surface.ProjectPoint(point).Normal;
						if (!normal.IsPerpendicularTo(zAxis))
							return false; // Bad alignment!
					}
					// Reached only when every form face touched both offset faces and passed the
					// alignment check.
					return true;
				});
			}
		}
	}
}
