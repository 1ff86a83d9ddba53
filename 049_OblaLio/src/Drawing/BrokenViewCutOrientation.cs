/*
 * Works out the line that a broken-view cut is aligned to, either from a drawing-view orientation
 * geometry or from a fixed horizontal or vertical choice. The instance method computes the line
 * through the static overloads, caches it until Update clears it, and maps its origin to paper
 * with the caller's matrix. When geometry yields the line, its direction and point are written
 * back to the definition, so a later failed derivation can reuse those last values.
 */
using System;
using System.Diagnostics;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Modeler;

namespace OblaLio.Drawing
{
	public class BrokenViewCutOrientation : Evaluation, IBrokenViewCutOrientation
	{
		public static event EventHandler FirstEncountered;

		private CachedDataState cachedDataState;

		private static bool logged;

		private ILine cachedLine;

		public static IBrokenViewCutOrientation Create(IEvaluation parent, IDerivedPlanarGeometry alignmentDerivation, CutOrientation? cutOrientation)
		{
			Argument.IsNotNull("parent", parent);
			BrokenViewCutOrientationDef def = new BrokenViewCutOrientationDef(parent.Definition, alignmentDerivation, cutOrientation);
			return def.GetEvaluation(parent.Context);
		}

		[Conditional("DEBUG")]
		internal static void LogFirstEncountered()
		{
			// Only takes effect in DEBUG builds, and it is marked done only once a handler was
			// attached, so it fires at most once per process.
			if (!logged)
			{
				if (BrokenViewCutOrientation.FirstEncountered != null)
				{
					BrokenViewCutOrientation.FirstEncountered(null, EventArgs.Empty);
					logged = true;
				}
			}
		}

		protected internal BrokenViewCutOrientation(IEvalContext context, IBrokenViewCutOrientationDef def)
			: base(context, def)
		{
		}

		public IMoniker<IBrokenViewCutOrientation> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBrokenViewCutOrientation>(sourceContext);
		}

		public IMoniker<IBrokenViewCutOrientation> Moniker =>
			GetMoniker<IBrokenViewCutOrientation>(base.Context);

		public IBrokenViewCutOrientationDef Definition => (IBrokenViewCutOrientationDef)base.Definition;

		public IDerivedGeometry AlignmentDerivation => Definition.AlignmentDerivation;

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		protected void CheckUpdate()
		{
			cachedDataState.CheckUpdate(this);
		}

		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			IDerivedGeometry alignmentDerivation = AlignmentDerivation;
			if (alignmentDerivation != null)
			{
				// Adding each determinant's state makes changes to the alignment geometry count
				// toward this evaluation's update state.
				foreach (IEvaluation determinant in ((IHasDeterminants)alignmentDerivation).Determinants(base.Context))
				{
					state.AddState(determinant.UpdateState);
				}
			}
		}
		public void Update()
		{
			// Clearing the cache makes the next TryGetAlignmentDirection call derive the line
			// again.
			cachedLine = null;
			base.Update();
		}



		public static bool TryGetAlignmentDirection(IEvalContext context, IDerivedGeometry alignmentDerivation, CutOrientation? cutOrientation, Matrix transToPaper, out ILine dir, out bool writeToDef, out Point3D defpt)
		{
			if (TryGetAlignmentDirection(context, alignmentDerivation, cutOrientation, out dir, out writeToDef, out defpt))
			{
				// Only the origin goes through the matrix; the direction is kept unchanged.
				dir = new Line(transToPaper * dir.Origin, dir.Direction);
				return true;
			}
			return false;
		}

		public static bool TryGetAlignmentDirection(IEvalContext context, IDerivedGeometry alignmentDerivation, CutOrientation? cutOrientation, out ILine dir, out bool writeToDef, out Point3D defpt)
		{
			writeToDef = false;
			defpt = Point3D.Origin;
			dir = null;
			if (alignmentDerivation == null)
			{
				// Without a derivation, cutOrientation must have a value, because Value on a null
				// Nullable throws. Horizontal gives the X axis, and any other value gives Y.
				if (cutOrientation.Value == CutOrientation.Horizontal)
				{
					dir = new Line(Point3D.Origin, Direction.DirX);
				}
				else
				{
					dir = new Line(Point3D.Origin, Direction.DirY);
				}
			}
			else
			{
				IDrawingViewOrientationDerivedPlanarGeometry drawingViewOrientation = alignmentDerivation as IDrawingViewOrientationDerivedPlanarGeometry;
				if (drawingViewOrientation == null)
				{
					return false;
				}
				if (!drawingViewOrientation.TryGetDerivedGeometryPlaneAndViewOrientation(context, false, out var plane, out var transform))
				{
					return false;
				}
				// The direction is the plane's Z axis passed through the view transform, while the
				// origin stays the plane's untransformed origin.
				dir = new Line(plane.Origin, transform * plane.DirZ);
				writeToDef = true;
				defpt = plane.Origin;
				return true;
			}
			// This is reached only in the no-derivation branch, where dir was always set, so it
			// returns true.
			return dir != null;
		}

		public bool TryGetAlignmentDirection(Matrix transToPaper, out ILine line)
		{
			line = null;
			// The update check runs before the cache is read, so a stale line is not returned.
			CheckUpdate();
			if (cachedLine == null)
			{
				if (TryGetAlignmentDirection(base.Context, AlignmentDerivation, Definition.CutOrientation, out cachedLine, out var writeToDef, out var defpt))
				{
					if (writeToDef)
					{
						Definition.LastEvaluatedDirection = cachedLine.Direction;
						Definition.LastEvaluatedPoint = defpt;
					}
				}
				else if (Definition.LastEvaluatedDirection.HasValue && Definition.LastEvaluatedPoint.HasValue)
				{
					cachedLine = new Line(Definition.LastEvaluatedPoint.Value, Definition.LastEvaluatedDirection.Value);
				}
			}
			if (cachedLine != null)
			{
				line = new Line(transToPaper * cachedLine.Origin, cachedLine.Direction);
			}
			return line != null;
		}
	}
}
