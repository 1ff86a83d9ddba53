/*
 * Exposes a sketch curve group occurrence (ISketchCurveGroupOcc) through the IDesignCurveGroup
 * API. Wrap and Unwrap convert between API wrappers and sketch objects, singly or per collection.
 * The modeler object is resolved through Subject on every call. Curves is rebuilt from the group's
 * sketch curves on each read, so it reflects the group at that moment. Name goes to the master
 * group, while layer, visibility and the curve list act on the occurrence. ReplaceCurves is the
 * only operation here that requires the main thread and PermittedWrite access.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23
{
	internal class DesignCurveGroupGeneral : DocObjectGeneral, IDesignCurveGroup
	{
		public IDesignCurveParent Parent
		{
			get { return (IDesignCurveParent)base.Parent; }
		}

		public DesignCurveGroupType Type
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					// The internal group type is converted to the public DesignCurveGroupType on
					// each read.
					return DesignCurveGroupOriginHelper.ToExternal(Subject.Type);
				});
			}
		}

		public ICollection<IDesignCurve> Curves
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					// Wraps the group's current sketch curves into a new collection on every read,
					// so holding the result does not track later changes.
					return DesignCurveGeneral.Wrap(Subject.SketchCurves);
				});
			}
		}

		/// <summary>
		/// Unwraps the whole collection under the name "desCurves" before replacing, so a bad
		/// element fails before the group is changed.
		/// </summary>
		public void ReplaceCurves(ICollection<IDesignCurve> desCurves)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				Subject.ReplaceSketchCurves(DesignCurveGeneral.Unwrap("desCurves", desCurves));
			});
		}

		IHasLayer IHasVisibility.Master
		{
			get { return Master; }
		}

		public bool? GetVisibility(IAppearanceContext context)
		{
			return Result(Access.Read, UseThread.Any, () =>
			{
				return VisibilityHelper.GetVisible(Subject, context);
			});
		}

		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			Execute(Access.Write, UseThread.Any, () =>
			{
				// Each member curve gets the same setting before the group itself does, so curves
				// and group stay consistent within one write.
				foreach (ISketchCurve curve in Subject.SketchCurves)
				{
					VisibilityHelper.SetVisible(curve, context, visible);
				}
				VisibilityHelper.SetVisible(Subject, context, visible);
			});
		}

		public bool IsVisible(IAppearanceContext context)
		{
			return Result(Access.Read, UseThread.Any, () =>
			{
				return VisibilityHelper.IsVisible(Subject, context);
			});
		}

		/// <summary>
		/// Get and set both go to the master group, so renaming here renames the master shared by
		/// all its occurrences.
		/// </summary>
		public string Name
		{
			get
			{
				return Master.Name;
			}
			set
			{
				Master.Name = value;
			}
		}

		public void Transform(Matrix trans)
		{
			// Each curve applies the matrix through its own Transform call, so this is a series of
			// separate writes rather than one write.
			foreach (IDesignCurve curve in Curves)
				curve.Transform(trans);
		}

		public Layer Layer
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return LayerHelper.GetLayer(Subject);
				});
			}
			set
			{
				Execute(Access.Write, UseThread.Any, () =>
				{
					LayerHelper.SetLayer(Subject, value);
				});
			}
		}

		public bool? DefaultVisibility
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					// Reports the master-level override visibility of the occurrence, which can be
					// null.
					return Subject.MasterOverrideVisibility;
				});
			}
		}

		internal DesignCurveGroupGeneral(ISketchCurveGroupOcc subject)
			: base(subject)
		{
		}

		internal new ISketchCurveGroupOcc RawSubject
		{
			get { return (ISketchCurveGroupOcc)base.RawSubject; }
		}

		private ISketchCurveGroupOcc Subject
		{
			// The argument name "this" makes unwrap failures point at this object rather than a
			// caller's argument.
			get { return (ISketchCurveGroupOcc)Unwrap("this", this); }
		}

		/// <summary>
		/// The Extension attribute ties this creator to ISketchCurveGroupOcc subjects, and the
		/// creator casts to that type when it builds the wrapper.
		/// </summary>
		[Extension(typeof(ISketchCurveGroupOcc))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignCurveGroupGeneral((ISketchCurveGroupOcc)subject);
			}
		}

		internal new static IDesignCurveGroup Wrap(ISketchCurveGroup subject)
		{
			return (IDesignCurveGroup)Wrap((IEvaluation)subject);
		}

		internal new static ICollection<IDesignCurveGroup> Wrap(ICollection<ISketchCurveGroup> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		internal new static IList<IDesignCurveGroup> Wrap(IList<ISketchCurveGroup> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		internal new static ISketchCurveGroup Unwrap(string argName, IDesignCurveGroup wrapper)
		{
			return (ISketchCurveGroup)Unwrap(argName, (IDocObject)wrapper);
		}

		internal new static ICollection<ISketchCurveGroup> Unwrap(string argName, ICollection<IDesignCurveGroup> wrappers)
		{
			// Passes argName to every element so a failure on any member is reported under the
			// collection's argument name.
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

		internal new static IList<ISketchCurveGroup> Unwrap(string argName, IList<IDesignCurveGroup> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

		public new Moniker<IDesignCurveGroup> Moniker
		{
			get { return Moniker<IDesignCurveGroup>.GetMoniker(Subject); }
		}

		public new IDesignCurveGroup Original
		{
			get { return (IDesignCurveGroup)base.Original; }
		}
		public new DesignCurveGroup Master
		{
			get { return (DesignCurveGroup)base.Master; }
		}
		public new IDesignCurveGroup GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignCurveGroup)base.GetOccurrence(instancePath);
		}

		public new IDesignCurveGroup GetOccurrence(Instance instance)
		{
			return (IDesignCurveGroup)base.GetOccurrence(instance);
		}

		public new IDesignCurveGroup GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignCurveGroup)base.GetOccurrence(companionOcc);
		}
	}
}
