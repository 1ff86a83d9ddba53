using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class DetailViewPresentation : Evaluation, IDetailViewPresentation, IHasLayer
	{
		protected internal DetailViewPresentation(IEvalContext context, IDetailViewPresentationDef def) : base(context, def)
		{
			// Each presentation owns exactly one graphics child, created here and never replaced
			// because the field is readonly.
			detailViewGraphics = new DetailViewGraphics(this);
		}

		#region IEvaluation Members
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null; // explict evals never show in markup
		}

		public bool HandleChildDeletion(IEvaluation child)
		{
			// Losing either the graphics or the note makes the presentation meaningless, so it
			// deletes itself and reports the child as handled.
			if (child is IDetailViewGraphics || child is INote)
			{
				Delete();
				return true;
			}
			return false;
		}
		#endregion

		#region IEvalmonikerProvider Members
		public IMoniker<IDetailViewPresentation> Moniker
		{
			get
			{
				return GetMoniker<IDetailViewPresentation>(Context);
			}
		}

		public IMoniker<IDetailViewPresentation> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDetailViewPresentation>(sourceContext);
		}
		#endregion
		#region IDetailViewPresentation Members
		public new IDetailViewPresentationDef Definition
		{
			get
			{
				return (IDetailViewPresentationDef)base.Definition;
			}
		}

		public new IDrawingSheet Parent
		{
			get
			{
				return (IDrawingSheet)base.Parent;
			}
		}

		public IDetailViewGraphics DetailViewGraphics
		{
			get { return detailViewGraphics; }
		}

		IMoniker<IHasDetailViewEvaluation> IHasDetailViewEvaluation.Moniker
		{
			get
			{
				return GetMoniker<IHasDetailViewEvaluation>(Context);
			}
		}

		IMoniker<IHasDetailViewEvaluation> IHasDetailViewEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IHasDetailViewEvaluation>(sourceContext);
		}

		IMoniker<IHasDetailViewEvaluation> IHasMoniker<IHasDetailViewEvaluation>.Moniker
		{
			get
			{
				return GetMoniker<IHasDetailViewEvaluation>(Context);
			}
		}
		IMoniker<IHasDetailViewEvaluation> IHasMoniker<IHasDetailViewEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IHasDetailViewEvaluation>(sourceContext);
		}
		#endregion

		private CachedDataStateInDefAndEval cachedDataState;
		private readonly IDetailViewGraphics detailViewGraphics;

		/// <summary>
		/// We need to determine whether
		/// the entire presentation can be moved by the user, so we need a DetailViewPresentation static or
		/// method.
		/// </summary>
		/// <returns>the only curve in the composite curve, if there is but one trimmed curve in it,
		/// and if that trimmed curve is a curve of type TCurve;  otherwise, null</returns>
		public static TCurve GetSingleCurve<TCurve>(CompositeCurve compositeCurve) where TCurve : class, ICurve
		{
			// Returns null for a null curve, for anything other than exactly one segment, or for a
			// segment of a different curve type.
			if (compositeCurve == null)
				return null;
			if (compositeCurve.TrimmedCurves.Count != 1)
				return null;
			ITrimmedCurve trimmedCurve = compositeCurve.TrimmedCurves[0];
			if (trimmedCurve == null)
				return null;
			return trimmedCurve.GetCurve<TCurve>();
		}

		/// <summary>
		/// The drawing view that this DetailViewPresentation is showing the detail of.
		/// </summary>
		public IDrawingView DetailView
		{
			get
			{
				var moniker = Definition.DetailViewMoniker;
				// Returns null when the definition has no detail view moniker, or when that
				// moniker no longer resolves.
				return moniker == null ? null : moniker.Resolve(Context);
			}
		}

		public INote DetailNote
		{
			get
			{
				// Returns only the first note child. Any further notes are ignored.
				foreach (INote note in GetChildren<INote>())
				{
					return note;
				}
				return null;
			}
		}

		protected void CheckUpdate()
		{
			cachedDataState.CheckUpdate(this);
		}

		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			INote detailNote = DetailNote;
			if (detailNote != null)
				state.AddState(detailNote.UpdateState);
		}

		public void Update()
		{
			base.Update();
		}

		public static IDetailViewPresentation Create(IDrawingSheet parent, IDrawingView detailView)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("detailView", detailView);
			// The detail view moniker is taken relative to the sheet's context, so it resolves
			// within the sheet.
			return new DetailViewPresentationDef(parent.Definition, detailView.GetTargetMoniker(parent.Context)).GetEvaluation(parent.Context);
		}

		#region IBounded Members

		public Box GetBoundingBox(Matrix transf, double @extension)
		{
			if (!detailViewGraphics.IsValid)
				return Box.Empty;
			// Any exception while measuring yields an empty box rather than propagating to bounds
			// callers.
			try
			{
				Box result = Box.Empty;

				CompositeCurve overallBoundary = detailViewGraphics.CompositeCurve;

				if (overallBoundary != null)
				{
					// The boundary box uses transf but ignores extension. Only the child
					// annotations use extension.
					result = overallBoundary.GetBoundingBox(transf);
				}

				foreach (IAnnotationBase childAnnotBase in GetChildren<IAnnotationBase>())
				{
					if (childAnnotBase != null && !childAnnotBase.IsDeleted)
					{
						// adding in box of annotation annotation
						result = Box.Unite(result, childAnnotBase.GetBoundingBox(transf, extension));
					}
				}
				return result;
			}
			catch (Exception)
			{
				return Box.Empty;
			}
		}

		public Box GetSceneBox(Matrix transf)
		{
			return GetBoundingBox(transf, 0);
		}

		#endregion
		#region IHasCosmeticSpace Members

		public CosmeticSpaceType CosmeticSpace
		{
			get
			{
				return CosmeticSpaceType.DrawingSheet;
			}
		}

		public void ScaleViewSpaceValues(double scale, bool force)
		{
			// don't need to scale any view-space values due to the drawingsheet
			// automatically scaling any of its presentations when it changes sizes.
		}

		public bool AreViewSpaceValuesIndependent
		{
			get
			{
				return true;
			}
		}

		public bool Editable
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region IBounded Members


		public Box GetBoundingBox(Matrix transf)
		{
			return GetBoundingBox(transf, 0);
		}

		#endregion
		#region IHasDetailViewDisplay Members
		public IPlane Plane
		{
			get
			{
				return GetPlane();
			}
		}

		private IPlane GetPlane()
		{
			// drawing evals are planar, and all their children should be in that plane

			IDrawingSheet drawingSheet = GetParent<IDrawingSheet>();
			if (drawingSheet != null)
				return drawingSheet.Plane;

			return null;
		}
		#endregion
		#region IHasMasterVisibility Members

		/// <summary>
		/// false - this design view is master overridden to not visible
		/// null - other criteria hide this object and its children
		/// </summary>
		public bool? MasterOverrideVisibility
		{
			get
			{
				// negative indicates others in design are requiring this object hidden
				if (DetailView.MasterOverrideVisibility == false)
					return false;

				// negative indicates the source view for this detail view is being hidden
				if (DetailView.DetailSourceView.MasterOverrideVisibility == false)
					return false;

				return null;
			}
			set
			{
				// Visibility is pushed only to notes that reference this presentation. The getter
				// does not read it back.
				foreach (INote note in Note.GetNotesReferencingThis(this, Parent))
				{
					AppearanceHelper.SetVisible(note, value, Parent);
				}
			}
		}
		#endregion

		#region IHasLayer Members

		public bool IsLayerReadOnly
		{
			get
			{
				return false;
			}
		}

		ILayer IHasLayer.Layer
		{
			get
			{
				return AppearanceHelper.GetLayer(DetailView);
			}
			set
			{
				// The presentation has no layer of its own. It reads and writes the detail view's
				// layer and keeps referencing notes on the same layer.
				AppearanceHelper.SetLayer(DetailView, value);

				// also change the layer of any notes to the same as the drawingview
				foreach (INote note in Note.GetNotesReferencingThis(this, Parent))
				{
					AppearanceHelper.SetLayer(note, value);
				}
			}
		}

		bool IHasLayer.IsLocked
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		ILineStyle IHasLayer.LineStyle
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		LineWeight IHasLayer.LineWeight
		{
			get
			{
				return LineWeight.None;
			}
			set
			{
			}
		}
		#endregion

		#region IEvaluation Members

		public override IList<TChild> GetChildren<TChild>()
		{
			EvalArgument.IsNotDeleted("this", this);

			// note the return type is TChild.  So, need to check if
			// TChild is capable of receiving the child.

			LazyList<TChild> children = new LazyList<TChild>();

			// get the children that are "normal"
			foreach (TChild child in base.GetChildren<TChild>())
			{
				children.Add(child);
			}

			// make sure the detailviewpresentation's child "detail graphics" show up in the list
			if (typeof(TChild).IsAssignableFrom(typeof(IDetailViewGraphics)))
			{
				children.Add((TChild)(object)DetailViewGraphics);
			}

			return children.List;
		}

		#endregion
	}
}
