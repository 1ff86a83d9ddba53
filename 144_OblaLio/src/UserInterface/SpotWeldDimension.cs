/*
 * Shows an editable in-view dimension for a selected spot weld. Static helpers turn a weld and a
 * field type into an anchor point, a plane and a directed-distance geometry; each returns null
 * when the weld is deleted or its geometry is invalid. TryCreateAndActivate removes existing
 * instances and adds one dimension anchored on the start offset. Its five fields (start, edge,
 * end, count, increment) are written back to the weld by dimStartOffset_SetValue through
 * ModifySpotWeldCommand. Each instance recomputes its geometry on session updates and removes
 * itself on selection changes; Dispose drops both subscriptions.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	internal partial class SpotWeldDimension : EvaluationUIDimension<ISpotWeld>
	{
		/// <summary>
		/// The enum order (start, end, edge, count, increment) differs from the field order in
		/// Values, so the FieldIndex numbers in dimStartOffset_SetValue are not these enum values.
		/// </summary>
		public enum SpotWeldDimensionType
		{
			StartOffset,
			EndOffset,
			EdgeOffset,
			Count,
			Increment
		};
		
	    /// <summary>
	    /// Picks the attachment point per type: the start point for start offset, end offset and
	    /// count, and the end point for edge offset and increment. Null for a missing, deleted or
	    /// invalid weld and for any other enum value.
	    /// </summary>
	    public static Point3D? GetTargetPoint(ISpotWeld spotWeld, SpotWeldDimensionType dimType)
		{
			if (spotWeld == null || spotWeld.IsDeleted)
				return null;
			ISpotWeldGeometry geom = spotWeld.Geometry;
			
			if (geom == null || !geom.IsValid)
				return null;
			
		    switch (dimType)
		    {
		        case SpotWeldDimensionType.StartOffset:
		            return geom.DimStartOffset_StartPt;
		        case SpotWeldDimensionType.EdgeOffset:
		            return geom.DimEdgeOffset_EndPt;
		        case SpotWeldDimensionType.Increment:
		            return geom.DimIncrement_EndPt;
		        case SpotWeldDimensionType.EndOffset:
		            return geom.DimEndOffset_StartPt;
		        case SpotWeldDimensionType.Count:
		            return geom.DimCount_StartPt;
		    }
		    return null;
		}
		
		/// <summary>
		/// The anchor point is paired with the plane's X direction, pointing along +DirX only for
		/// StartOffset and along -DirX for every other type. Null when the plane or weld is missing
		/// or the geometry is invalid.
		/// </summary>
		public static DirectedDistanceUIDimensionGeometry GetGeometry(IPlane plane, ISpotWeld spotWeld, SpotWeldDimensionType dimType)
		{
			if (spotWeld == null || plane == null || spotWeld.IsDeleted)
				return null;
			
			ISpotWeldGeometry geom = spotWeld.Geometry;
            
			if (geom == null || !geom.IsValid)
				return null;
				
			switch (dimType)
			{
                case SpotWeldDimensionType.StartOffset:
				    return new DirectedDistanceUIDimensionGeometry(geom.DimStartOffset_StartPt, plane.DirX);
		        case SpotWeldDimensionType.EdgeOffset:
				    return new DirectedDistanceUIDimensionGeometry(geom.DimEdgeOffset_StartPt, -plane.DirX);
		        case SpotWeldDimensionType.Increment:
				    return new DirectedDistanceUIDimensionGeometry(geom.DimIncrement_StartPt, -plane.DirX);
		        case SpotWeldDimensionType.EndOffset:
				    return new DirectedDistanceUIDimensionGeometry(geom.DimEndOffset_EndPt, -plane.DirX);
		        case SpotWeldDimensionType.Count:
				    return new DirectedDistanceUIDimensionGeometry(geom.DimCount_EndPt, -plane.DirX);
			}
			return null;
		}
		private DimensionAppearance appearance;
        private int offset;

		/// <summary>
		/// The dimension of one field of the weld, offset from the weld by offset times the pixel line
		/// offset; it follows session updates and goes away when the selection changes.
		/// </summary>
		public SpotWeldDimension(ISpotWeld spotWeld, UIObject parent, IUIDimensionGeometry geometry, int offset, SpotWeldDimensionType dimType)
			: base(spotWeld, parent, geometry)
		{
			// The single-field value info follows the type, e.g. Count gets
			// NumberOfPointsValueInfo.
			SpecialValueInfo = GetValueInfoByType(dimType);
			this.offset = offset;
			this.appearance = DimensionAppearance.Length;
			// Both subscriptions are undone in Dispose; adding a new one here needs a matching
			// removal there.
			Window.Session.Updated += Updated;
			Window.SelectionChanged += OnSelectionChanged;
		}
		public static IPlane GetPlane(IInteractionWindow window, ISpotWeld spotWeld, SpotWeldDimensionType dimType, bool force)
		{
			// A null window gives a null context to the overload below.
			return GetPlane(window == null ? null : window.RootContext, spotWeld, dimType, force);
		}
		/// <summary>
		/// Delegates to SpotWeldRubberbandDimension.GetPlane with the type's points and direction.
		/// EdgeOffset negates its direction, and EndOffset passes its end point before its start
		/// point. The force flag is passed through unchanged.
		/// </summary>
		public static IPlane GetPlane(IInteractionContext context, ISpotWeld spotWeld, SpotWeldDimensionType dimType, bool force)
		{
			if (spotWeld == null || spotWeld.IsDeleted)
				return null;
			
			ISpotWeldGeometry geom = spotWeld.Geometry;
            
			if (geom == null || !geom.IsValid)
				return null;
				
			switch (dimType)
			{
				case SpotWeldDimensionType.StartOffset:
					return SpotWeldRubberbandDimension.GetPlane(context, geom.DimStartOffset_StartPt, geom.DimStartOffset_EndPt, geom.DimStartOffset_Direction, force);
		        case SpotWeldDimensionType.EdgeOffset:
					return SpotWeldRubberbandDimension.GetPlane(context, geom.DimEdgeOffset_StartPt, geom.DimEdgeOffset_EndPt, -geom.DimEdgeOffset_Direction, force);
		        case SpotWeldDimensionType.Increment:
					return SpotWeldRubberbandDimension.GetPlane(context, geom.DimIncrement_StartPt, geom.DimIncrement_EndPt, geom.DimIncrement_Direction, force);
		        case SpotWeldDimensionType.EndOffset:
					return SpotWeldRubberbandDimension.GetPlane(context, geom.DimEndOffset_EndPt, geom.DimEndOffset_StartPt, geom.DimEndOffset_Direction, force);
		        case SpotWeldDimensionType.Count:
					return SpotWeldRubberbandDimension.GetPlane(context, geom.DimCount_StartPt, geom.DimCount_EndPt, geom.DimEndOffset_Direction, force);
			}
			return null;
		}
		/// <summary>
		/// Offsets get SpotWeldValueInfo with their own label, Count gets NumberOfPointsValueInfo
		/// and Increment gets IncrementValueInfo. Any other value falls back to a SpotWeldValueInfo
		/// labelled with the error resource.
		/// </summary>
		private static ValueInfo GetValueInfoByType(SpotWeldDimensionType dimType)
		{
			switch (dimType)
			{
                case SpotWeldDimensionType.Count:
					return new NumberOfPointsValueInfo();
				case SpotWeldDimensionType.EdgeOffset:
				    return new SpotWeldValueInfo(SpotWeldPropertiesProxy.EdgeOffsetResourceString);
                case SpotWeldDimensionType.StartOffset:
                    return new SpotWeldValueInfo(SpotWeldPropertiesProxy.StartOffsetResourceString);
                case SpotWeldDimensionType.EndOffset:
                    return new SpotWeldValueInfo(SpotWeldPropertiesProxy.EndOffsetResourceString);
                case SpotWeldDimensionType.Increment:
                    return new IncrementValueInfo(SpotWeldPropertiesProxy.IncrementResourceString);
                default:
					return new SpotWeldValueInfo(Properties.Resources.Error);
			}
		}
		/// <summary>
		/// True only when a single selected spot weld with valid geometry is found; an exception
		/// counts as false.
		/// </summary>
		public static bool CanCreate(IInteractionWindow window)
		{
			try
			{
				ISpotWeld spotWeld = GetSingleSelectedSpotWeld(window);
				return spotWeld != null;
			}
			catch (Exception)
			{}
			return false;
		}
		/// <summary>
		/// Requires a window with an active view and a root context. It then takes the single
		/// selection and resolves it to itself or its nearest ISpotWeld parent, which must have
		/// valid geometry. Every failed step and any exception gives null.
		/// </summary>
		private static ISpotWeld GetSingleSelectedSpotWeld(IInteractionWindow window)
		{
			try
			{
				if (window == null || window.ActiveView == null)
					return null;
				
				IInteractionContext context = window.RootContext;
				if (context == null)
					return null;
				IEvaluation single = context.SingleSelection;
				if (single == null)
					return null;
				ISpotWeld spotWeld = single.GetParentOrSelf<ISpotWeld>();
				if(spotWeld == null)
					return null;
				ISpotWeldGeometry geom = spotWeld.Geometry;
	            
				if (geom == null || !geom.IsValid)
					return null;
	            return spotWeld;
			}
			catch(Exception)
			{}
			
			return null;
		}
		public static bool TryCreateAndActivate(IInteractionWindow window, ISpotWeld spotWeld)
		{
			try
			{
				if (spotWeld == null)
					return false;
				
				ISpotWeldGeometry geom = spotWeld.Geometry;
	            
				if (geom == null || !geom.IsValid)
					return false;
			
				// Removes every SpotWeldDimension under the root first, so a repeated call
				// replaces the dimension instead of stacking another.
				new UIObjectCollection<SpotWeldDimension>(window.RootUIObject).Clear();
			
				int startOffsetValue;
				int endOffsetValue;
                int edgeOffsetValue;
				int searchRangeValue;
				int incrementValue;
				
				// startOffsetValue from here becomes the new dimension's pixel line multiplier.
				SpotWeldRubberbandDimension.GetSpotWeldGeomOffsets(geom, out startOffsetValue, out endOffsetValue, out searchRangeValue, out edgeOffsetValue, out incrementValue);
				
				// The plane is looked up without forcing; a null plane aborts with false.
				IPlane plane = GetPlane(window, spotWeld, SpotWeldDimensionType.StartOffset, false);
				
				if (plane == null)
					return false;
				
				DirectedDistanceUIDimensionGeometry geometry = GetGeometry(plane, spotWeld, SpotWeldDimensionType.StartOffset);
				if (geometry == null)
					return false;

				// A single dimension anchored at the start offset carries all five fields through
				// Values and ValueInfos.
				SpotWeldDimension dimStartOffset = new SpotWeldDimension(spotWeld, window.RootUIObject, geometry, startOffsetValue, SpotWeldDimensionType.StartOffset);
				dimStartOffset.SetValue += dimStartOffset_SetValue;
				// Detaches the static edit handler once the dimension is disposed.
				dimStartOffset.Disposed += (a, b) => { dimStartOffset.SetValue -= dimStartOffset_SetValue; };
				window.RootUIObject.Add(dimStartOffset);
				
				// Runs the same refresh the session Updated handler triggers, once, right after
				// the dimension is added.
				dimStartOffset.Updated();
			}
			catch (Exception)
			{
				try
				{
					// Clears any dimensions left partly built; errors raised while clearing are
					// swallowed.
					new UIObjectCollection<SpotWeldDimension>(window.RootUIObject).Clear();
				}
				catch (Exception)
				{}
			}
			return true;
		}

		/// <summary>
		/// The bool from TryCreateAndActivate is not passed on, and failures end in clearing the
		/// root's SpotWeldDimensions.
		/// </summary>
		public static void CreateAndActivate(IInteractionWindow window)
		{
			try
			{
				ISpotWeld spotWeld = GetSingleSelectedSpotWeld(window);
				TryCreateAndActivate(window, spotWeld);
			}
			catch(Exception)
			{
				try
				{
					new UIObjectCollection<SpotWeldDimension>(window.RootUIObject).Clear();
				}
				catch (Exception)
				{}
			}
		}
		
		/// <summary>
		/// The order start, edge, end, count, increment must match ValueInfos and the FieldIndex
		/// cases. Count and increment fall back to base.Value unless the geometry has a per-loop
		/// value; e.g. NumberOfPointsPerLoop 5 shows a count of 5.
		/// </summary>
		public override IList<object> Values
		{
			get
			{
				ISpotWeld nativeEval = NativeEvaluation;
				if (nativeEval == null)
					return base.Values;
				
				ISpotWeldGeometry geom = nativeEval.Geometry;
				
				if (geom == null || !geom.IsValid)
					return base.Values;
				double countValue = base.Value;
				double incrementValue = base.Value;
				
				if (geom.NumberOfPointsPerLoop != null)
				{
					countValue = geom.NumberOfPointsPerLoop.Value;
				}
				if (geom.IncrementForFirstLoop != null)
				{
					incrementValue = geom.IncrementForFirstLoop.Value;
				}
				return new List<object>() {nativeEval.StartOffset, nativeEval.EdgeOffset, nativeEval.EndOffset, countValue, incrementValue};
			}
		}
		
		public override IList<ValueInfo> ValueInfos
		{
			get
			{
				return new List<ValueInfo>()
                {
                    new SpotWeldValueInfo(SpotWeldPropertiesProxy.StartOffsetResourceString),
                    new SpotWeldValueInfo(SpotWeldPropertiesProxy.EdgeOffsetResourceString),
                    new SpotWeldValueInfo(SpotWeldPropertiesProxy.EndOffsetResourceString),
                    new NumberOfPointsValueInfo(),
                    new IncrementValueInfo(SpotWeldPropertiesProxy.IncrementResourceString)
                };
			}
		}
		
		/// <summary>
		/// Cancelled edits are ignored. Offsets reject negative lengths but accept zero, the
		/// increment must be strictly positive, and the count must be at least 1 and is truncated
		/// by the int cast (3.7 becomes 3). Each accepted change runs a ModifySpotWeldCommand with
		/// its own undo string inside ChangeSpotWeldParameterAndGiveWarning.
		/// </summary>
		private static void dimStartOffset_SetValue(object sender, DimensionChangedEventArgs e)
		{
			if (e.Result == SnapEditFormResult.Cancel)
				return;
			
			if (e.FieldIndex == 0)
			{
				double newValue = e.NewValue;
				if (Accuracy.LengthIsNegative(newValue))
					return;
				
				SpotWeldDimension spotWeldDimension = (SpotWeldDimension)sender;
				
				SpotWeldPropertiesProxy.ChangeSpotWeldParameterAndGiveWarning(spotWeldDimension.NativeEvaluation, delegate
				{
					ModifySpotWeldCommand.Execute(InteractionWindow.ActiveWindow, cmd => spotWeldDimension.NativeEvaluation.StartOffset = newValue, SpotWeldPropertiesProxy.StartOffsetUndoString);
				});
			}
			else if (e.FieldIndex == 1)
			{
				double newValue = e.NewValue;
				if (Accuracy.LengthIsNegative(newValue))
					return;
				
				SpotWeldDimension spotWeldDimension = (SpotWeldDimension)sender;

				SpotWeldPropertiesProxy.ChangeSpotWeldParameterAndGiveWarning(spotWeldDimension.NativeEvaluation, delegate
				{
					ModifySpotWeldCommand.Execute(InteractionWindow.ActiveWindow, cmd => spotWeldDimension.NativeEvaluation.EdgeOffset = newValue, SpotWeldPropertiesProxy.EdgeOffsetUndoString);
				});
			}
			else if (e.FieldIndex == 4)
			{
				double newValue = e.NewValue;
				SpotWeldDimension spotWeldDimension = (SpotWeldDimension)sender;
				if (!Accuracy.LengthIsPositive(newValue))
					return;
				
				SpotWeldPropertiesProxy.ChangeSpotWeldParameterAndGiveWarning(spotWeldDimension.NativeEvaluation, delegate
				{
					ModifySpotWeldCommand.Execute(InteractionWindow.ActiveWindow, cmd =>
					                              {
					                              	// Setting the increment clears the point count; the
					                              	// count branch below does the reverse, so only one
					                              	// spacing mode is set by an edit.
					                              	spotWeldDimension.NativeEvaluation.Increment = newValue;
					                              	spotWeldDimension.NativeEvaluation.NumberOfPoints = null;
					                              }, SpotWeldPropertiesProxy.IncrementUndoString);
				});
			}
			else if (e.FieldIndex == 2)
			{
				double newValue = e.NewValue;
				if (Accuracy.LengthIsNegative(newValue))
					return;
				
				SpotWeldDimension spotWeldDimension = (SpotWeldDimension)sender;
				
				SpotWeldPropertiesProxy.ChangeSpotWeldParameterAndGiveWarning(spotWeldDimension.NativeEvaluation, delegate
				{
					ModifySpotWeldCommand.Execute(InteractionWindow.ActiveWindow, cmd => spotWeldDimension.NativeEvaluation.EndOffset = newValue, SpotWeldPropertiesProxy.EndOffsetUndoString);
				});
			}
			else if (e.FieldIndex == 3)
			{
				double newValue = e.NewValue;
				
				if(newValue < 1)
					return;
				
				SpotWeldDimension spotWeldDimension = (SpotWeldDimension)sender;

				SpotWeldPropertiesProxy.ChangeSpotWeldParameterAndGiveWarning(spotWeldDimension.NativeEvaluation, delegate
				{
					ModifySpotWeldCommand.Execute(InteractionWindow.ActiveWindow, cmd =>
					                              {
					                              	// Mirror of the increment branch: the increment is
					                              	// cleared so the count takes effect.
					                              	spotWeldDimension.NativeEvaluation.Increment = null;
					                              	spotWeldDimension.NativeEvaluation.NumberOfPoints = (int)newValue;
					                              }, SpotWeldPropertiesProxy.CountUndoString);
				});
			}
		}

		public override DimensionAppearance DimensionAppearance
		{
			get { return this.appearance; }
		}

        /// <summary>
        /// Scales the base spacing by offset; e.g. offset 3 places the line three base spacings
        /// from the weld, and 0 places it on the weld.
        /// </summary>
        public override double PixelLineOffset
        {
            get
            {
                return offset * base.PixelLineOffset;
            }
        }
        
        /// <summary>
        /// Adapts the event signature to the parameterless refresh.
        /// </summary>
        private void Updated(object sender, EventArgs e)
		{
			Updated();
		}
		/// <summary>
		/// After the base update, the start offset plane is recomputed with force set on the
		/// current context. Geometry and TargetPoint are replaced only when the new value is not
		/// null, so the last good one stays. Any exception reports failure.
		/// </summary>
		protected override bool Update(ISpotWeld nativeEval)
		{
			if (!base.Update(nativeEval))
				return false;
			
			ISpotWeldGeometry geom = nativeEval.Geometry;
            
			if (geom == null || !geom.IsValid)
				return false;
			
			try
			{
				DirectedDistanceUIDimensionGeometry geometry = GetGeometry(GetPlane(this.CurrentContext, nativeEval, SpotWeldDimensionType.StartOffset, true), nativeEval, SpotWeldDimensionType.StartOffset);
				if (geometry != null)
					this.Geometry = geometry;

				Point3D? tPoint = GetTargetPoint(nativeEval, SpotWeldDimensionType.StartOffset);
				if (tPoint != null)
					this.TargetPoint = tPoint.Value;
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Removes itself from its parent, or disposes directly when it has none; exceptions are
		/// swallowed.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionEventArgs e)
		{
			try
			{
				if (Parent == null)
				{
					Dispose();
					return;
				}
				Parent.Remove(this);
			}
			catch (Exception)
			{}
		}
		
		/// <summary>
		/// The handlers are removed inside try so base.Dispose still runs if unsubscribing throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				IInteractionWindow window = Window;
				if (window != null)
				{
					window.Session.Updated -= Updated;
					window.SelectionChanged -= OnSelectionChanged;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// The dimension keeps its computed direction and anchor; users cannot change either.
		/// </summary>
		public override bool AllowChangingReferenceDirection
		{
			get { return false; }
		}
		
		public override bool AllowReanchoring
		{
			get { return false; }
		}
	}
}
