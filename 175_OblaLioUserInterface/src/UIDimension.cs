using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// UIDimension represents an abstract dimension on the screen
	/// </summary>
	public class UIDimension : MoveableUIObject, ISelectionHitComparable, INudgeable, IPlanarUIObject
	{
		public const double LineWeight = .5;


		private UIDimensionAnchor startAnchor;
		private UIDimensionAnchor endAnchor;
		private UIDimensionLine dimensionLine;
		private UIDimensionText dimensionText;

		private IUIDimensionGeometry geometry;
		private Point3D targetPoint = Point3D.Origin;
		private bool isInverted;
		private ValueInfo specialValueInfo;

		#region constructors
		/// <summary>
		/// Constructs with deferred initialization and then calls Initialize, so the child objects
		/// exist before the instance is returned. The special value info overrides the geometry's
		/// own ValueInfo when formatting.
		/// </summary>
		public static UIDimension Create(UIObject parent, IUIDimensionGeometry geometry, ValueInfo specialValueInfo)
		{
			UIDimension uiDimension = new UIDimension(parent, geometry, specialValueInfo, false);
			uiDimension.Initialize();
			return uiDimension;
		}

		/// <summary>
		/// Passes false so the base constructor does not build the children before NoOffset is
		/// assigned; Initialize runs only after the derived constructor body has completed.
		/// </summary>
		public static UIDimension Create(UIObject parent, bool noOffset, IUIDimensionGeometry geometry)
		{
			UIDimension uiDimension = new UIDimension(parent, noOffset, geometry, false);
			uiDimension.Initialize();
			return uiDimension;
		}

		public static UIDimension Create(UIObject parent, IUIDimensionGeometry geometry)
		{
			UIDimension uiDimension = new UIDimension(parent, geometry, false);
			uiDimension.Initialize();
			return uiDimension;
		}

		/// <summary>
		/// NoOffset is assigned after the chained constructor has run, so with initialize left true
		/// the children are created while NoOffset is still false.
		/// </summary>
		public UIDimension(UIObject parent, bool noOffset, IUIDimensionGeometry geometry, bool initialize = true)
			: this(parent, geometry, initialize)
		{
			NoOffset = noOffset;
		}

		/// <summary>
		/// The special value info is stored after the chained constructor, so any Initialize run
		/// from there sees it as null.
		/// </summary>
		public UIDimension(UIObject parent, IUIDimensionGeometry geometry, ValueInfo specialValueInfo, bool initialize = true)
			: this(parent, geometry, initialize)
		{
			this.specialValueInfo = specialValueInfo;
		}

		private bool allowKeyboardInput = true;
		private SelectableModes selectableMode = SelectableModes.Text | SelectableModes.Anchor;
		private UIDimensionTypes dimensionType = UIDimensionTypes.Length;
		private bool needUpdateRendering = true;

		/// <summary>
		/// Flags enum describing the anchoring behavior for a UIDimension.
		/// </summary>
		[Flags]
		public enum SelectableModes
		{
			/// <summary>
			/// Specifies that the dimension is not anchorable;
			/// </summary>
			None = 0,
			/// <summary>
			/// The dimension is anchorable from its text.
			/// </summary>
			Text = 1 << 0,
			/// <summary>
			/// The dimension is anchorable from its line.
			/// </summary>
			DimensionLine = 1 << 1,
			/// <summary>
			/// The dimension is anchorable from its anchors.
			/// </summary>
			Anchor = 1 << 2,
			/// <summary>
			/// The dimension answers the cursor (highlights) without being anchorable.
			/// </summary>
			Hoverable = 1 << 3,
			/// <summary>
			/// The dimension is anchorable from its text, its line and its anchors.
			/// </summary>
			Always = Text | DimensionLine | Anchor,
			/// <summary>
			/// The tools' spellings, each its own bit: a dimension selectable only while it is not shown (the
			/// move box's), and one selectable while it is dragged (the cylinder pull's).
			/// </summary>
			InvisibleOnly = 1 << 4,
			SelectDynamic = 1 << 5,
			/// <summary>
			/// The mesh size dimensions' spelling of a dimension anchorable from everywhere: Always.
			/// </summary>
			Selectable = Always
		}

		/// <summary>
		/// Flags enum describing the types of a UIDimension, so we can format the value correctly.
		/// </summary>
		[Flags]
		public enum UIDimensionTypes
		{
			/// <summary>
			/// The Dimension is of an unknown type.
			/// </summary>
			Unknown = 0,

			/// <summary>
			/// The Dimension is of a length type: lengths, ranges, spacing.
			/// </summary>
			Length = 1 << 0,

			/// <summary>
			/// The Dimension is of a mass type.
			/// </summary>
			Mass = 1 << 1,

			/// <summary>
			/// The Dimension is of a temperature type.
			/// </summary>
			Temperature = 1 << 2,

			/// <summary>
			/// The Dimension is of a power type.
			/// </summary>
			Power = 1 << 3,

			Flux = 1 << 5,
			Convection = 1 << 6,
			Velocity = 1 << 7,
			Pressure = 1 << 8,
			Force = 1 << 9,
			Acceleration = 1 << 10,
			AngularVelocity = 1 << 11,
			Moment = 1 << 12,
			MassFlow = 1 << 13,
			ElectricPotential = 1 << 14,
			ElectricCurrent = 1 << 15,
			CurrentDensity = 1 << 16,
			// The special results dimensions' spelling of AngularVelocity.
			RotationalVelocity = AngularVelocity,
			// The special results dimensions' own type (rotating wall, swirl inlet): the next bit.
			SpecialResults = 1 << 17,
			// The mesh size dimensions' spelling of Length (a distance is a length).
			Distance = Length
		}

		/// <summary>
		/// Create a UIDimension as a child of another UIObject.
		/// </summary>
		/// <param name="parent">The parent UIObject for this UIDimension.</param>
		/// <param name="geometry">The overall shape and measurements of this UIDimension.</param>
		/// <param name="initialize">true to create members and initialize state in the UIDimension constructor;
		/// false to defer that until Initialize() is called.</param>
		public UIDimension(UIObject parent, IUIDimensionGeometry geometry, bool initialize = true) : base(parent)
		{
			this.geometry = geometry;

			if (initialize)
			{
				Initialize();
			}
		}

		/// <summary>
		/// Initialize the fields of a UIDimension. This includes things like visual objects,
		/// geometry, and initial state.
		/// </summary>
		public void Initialize()
		{
			// Calling this twice replaces the anchors, line and text without disposing the earlier
			// ones.
			startAnchor = new UIDimensionAnchor(this);
			endAnchor = new UIDimensionAnchor(this);
			dimensionLine = new UIDimensionLine(this);
			dimensionText = UIDimensionText.Create(this);
		}

		/// <summary>
		/// Update the text field to display the correct value.
		/// </summary>
		public void UpdateFields()
		{
			dimensionText.UpdateFields();
		}

		/// <summary>
		/// Update the UIDimension after its geometry has changed (for example, by dragging the
		/// source bodies in the ViewPort).
		/// </summary>
		public void ExitReanchor()
		{
			UIDimensionChangingGizmo.ExitReanchor(Parent);
		}

		#endregion

		#region properties
		/// <summary>
		/// The type of this UIDimension, used during formatting of the measurement value.
		/// </summary>
		public UIDimensionTypes DimensionType
		{
			get { return dimensionType; }
			set { dimensionType = value; }
		}

		/// <summary>
		/// Gets or sets the current selectable mode. The selectable mode represents which parts of the Dimension are anchorable.
		/// </summary>
		public SelectableModes SelectableMode
		{
			get
			{
				if (IsInformational)
				{
					return SelectableModes.None;
				}

				// An active interaction handler that implements ICustomUIDimensionSelectability
				// can narrow or widen the stored mode. Informational dimensions always report
				// None, whatever the handler says.
				ICustomUIDimensionSelectability anchorableObject = Window.InteractionHandler as ICustomUIDimensionSelectability;
				return anchorableObject != null ? anchorableObject.GetSelectableModes(selectableMode) : selectableMode;
			}
			set { selectableMode = value; }
		}

		/// <summary>
		/// Change the basepoint in order to reorient a directed dimension.
		/// </summary>
		/// <param name="newBasePoint">The point to move the anchor to.</param>
		/// <returns>true if the basepoint could be changed; false if it could not.</returns>
		public bool TrySetBasePoint(Point3D newBasePoint)
		{
			// The helper returns null when the base point cannot be moved; in that case Geometry
			// stays unchanged and no re-render is flagged.
			var result = UIDimensionHelper.MoveBasePoint(Geometry, newBasePoint, TargetPoint);
			if (result != null)
			{
				Geometry = result;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Change geometry to reorient a directed dimension in the given UIDimension.
		/// </summary>
		/// <param name="newDirection">The direction to point the dimension.</param>
		/// <param name="bRetainDimensionZDir">Whether or not to retain the DimensionZ direction.</param>
		/// <returns>true if the direction could be changed; false if it could not.</returns>
		public bool TrySetDirection(Direction newDirection, bool bRetainDimensionZDir = false)
		{
			// Same contract as TrySetBasePoint: a null result leaves the geometry and its render
			// flag untouched.
			var result = UIDimensionHelper.ChangeDirection(Geometry, newDirection, TargetPoint, bRetainDimensionZDir);
			if (result != null)
			{
				Geometry = result;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the geometry associated with this UIDimension. The geometry
		/// defines the overall shape and size of the UI Dimension.
		/// </summary>
		public virtual IUIDimensionGeometry Geometry
		{
			get { return geometry; }
			set
			{
				// Any assignment marks rendering stale, even when the same instance is assigned
				// again, so the next IsInverted call recomputes inversion and extension-line
				// alignment.
				geometry = value;
				needUpdateRendering = true;
			}
		}

		/// <summary>
		/// Gets or sets the target point associated with this UIDimension. The target point is used to evaluate the Geometry
		/// to get values that are relative to where the UIDimension is being used, such as when the UIDimension is being used
		/// to measure pipe flow.
		/// </summary>
		public virtual Point3D TargetPoint
		{
			get { return targetPoint; }
			set
			{
				// The flag is set only on an actual change, so reassigning an equal point does not
				// force a re-layout.
				if (value != targetPoint)
				{
					needUpdateRendering = true;
				}
				targetPoint = value;
			}
		}

		/// <summary>
		/// Gets the reference point for the UIDimension.
		/// </summary>
		public Point3D BasePoint
		{
			get
			{
				var evaluation = this.Geometry.Evaluate(TargetPoint);
				// Geometries that define no separate base point fall back to the start point, so
				// BasePoint is never taken from a null.
				return evaluation.BasePoint ?? evaluation.StartPoint;
			}
		}

		#endregion

		#region IDiposable
		/// <summary>
		/// The children are disposed only on explicit disposal; each one is null-checked because
		/// Initialize may never have been called.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (startAnchor != null)
				{
					startAnchor.Dispose();
				}
				if (endAnchor != null)
				{
					endAnchor.Dispose();
				}

				if (dimensionLine != null)
				{
					dimensionLine.Dispose();
				}

				if (dimensionText != null)
				{
					dimensionText.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Gets or sets whether this UIDimension is a callout dimension. Callout dimensions
		/// are UIDimensions that are automatically generated from the other edits in the UI
		/// that might be interesting to display: hole radii, etc.
		/// </summary>
		public bool IsCalloutDimension { get; set; }

		/// <summary>
		/// Gets the appearance of this UIDimension.
		/// </summary>
		public virtual DimensionAppearance DimensionAppearance
		{
			get
			{
				if (ValueInfo is AngleValueInfo)
				{
					var angleGeometry = Geometry as AngleUIDimensionGeometry;
					// The Angle appearance is used only under legacy behaviour and only when the
					// geometry is not an angle geometry that follows the target. Otherwise angles
					// are drawn like lengths, or like radii for callouts.
					if ((angleGeometry == null || !angleGeometry.FollowTarget) && LegacyBehavior.IsLegacy(1.215))
					{
						return DimensionAppearance.Angle;
					}
				}

				return IsCalloutDimension ? DimensionAppearance.Radius : DimensionAppearance.Length;
			}
		}

		/// <summary>
		/// Gets the ValueInfo for this UIDimension. This can either be obtained directly from
		/// the Geometry, or from a special value info provided in the constructor.
		/// </summary>
		public virtual ValueInfo ValueInfo
		{
			get { return specialValueInfo ?? Geometry.ValueInfo; }
		}

		/// <summary>
		/// Gets or sets the special value info provided in the constructor. If non-null, this
		/// value info will be used to format the dimension instead of the one associated with
		/// the Geometry.
		/// </summary>
		public ValueInfo SpecialValueInfo
		{
			get { return specialValueInfo; }
			set { specialValueInfo = value; }
		}

		/// <summary>
		/// Determines whether this UIDimension can be re-anchored (denoted by the presence of anchor gizmos
		/// and mutability of values).
		/// </summary>
		public virtual bool AllowReanchoring
		{
			get { return true; }
		}

		/// <summary>
		/// Determines whether this UIDimension can be set to reference a new BasePoint.
		/// </summary>
		public virtual bool AllowChangingReferenceDirection
		{
			get { return Geometry is DirectedDistanceUIDimensionGeometry || Geometry is AngleUIDimensionGeometry; }
		}

		/// <summary>
		/// Gets or sets whether the extension lines of this UIDimension are drawn without offset
		/// from the base geometry - for example, the UIDimension for shell thickness.
		/// </summary>
		public bool NoOffset { get; set; }


		/// <summary>
		/// Gets the line offset for this dimension.
		/// </summary>
		/// <remarks>
		/// Override this method to change the line offset for a specific dimension.
		/// </remarks>
		public virtual double PixelLineOffset
		{
			get
			{
				// Only length dimensions honour NoOffset; other value kinds keep the appearance's
				// extension offset even when NoOffset is set.
				if (ValueInfo is LengthValueInfo && NoOffset)
				{
					return 0;
				}

				return DimensionAppearance.ExtensionPixelLineOffset;
			}
		}
		#region IEnabled members

		/// <summary>
		/// Sealed so that every subclass reports enabled only when the target point is also valid
		/// for the geometry. The setter still stores only the base flag.
		/// </summary>
		public sealed override bool IsEnabled
		{
			get { return IsEnabledExceptForTargetPoint && IsValidTargetPoint; }
			set
			{
				// The comparison is against base.IsEnabled and not against the combined getter, so
				// a dimension whose target point is invalid can still be stored as enabled.
				if (value == base.IsEnabled)
					return;

				base.IsEnabled = value;
				if (!value)
				{
					// remove the journal handler for walk back
					JournalExecutableAction action = JournalManager.Instance.JournalActionManager.FindName(@"DIMENSIONEDIT_CMD") as JournalExecutableAction;
					if (action != null)
						action.Execute -= OnSetValue;
				}
			}
		}

		protected virtual bool IsValidTargetPoint
		{
			// This calls Geometry without a null check. IsEnabled short-circuits on
			// IsEnabledExceptForTargetPoint first, so the check is reached only when Geometry is
			// non-null.
			get { return Geometry.IsValidFor(TargetPoint); }
		}

		protected virtual bool IsEnabledUIDimension
		{
			get { return Geometry != null; }
		}

		public bool IsEnabledExceptForTargetPoint
		{
			get { return base.IsEnabled && IsEnabledUIDimension; }
		}

		#endregion

		#region legacy dimension members
		/// <summary>
		/// Gets or sets whether this UIDimension is informational.
		/// </summary>
		public virtual bool IsInformational { get; set; }

		/// <summary>
		/// Indicates whether keyboard input should be shown when this dimension is visible.
		/// </summary>
		public bool AllowKeyboardInput
		{
			get { return !IsInformational && allowKeyboardInput; }
			set { allowKeyboardInput = value; }
		}

		/// <summary>
		/// Indicates whether the UIDimensionLine is visible.
		/// </summary>
		public virtual bool DrawDimensionLine
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates whether the UIDimensionLineExtension (the 'L' shaped part) of the UIDimensionLine is visible.
		/// </summary>
		public virtual bool DrawDimensionLineExtension
		{
			get { return true; }
		}

		public bool DrawRuler { get; set; }

		/// <summary>
		/// Gets the plane containing this UIDimension
		/// </summary>
		/// <param name="graphics"></param>
		/// <returns></returns>
		public IPlane GetPlane(IGraphics graphics)
		{
			IPlane sketchingPlane = this.CurrentContext.SketchingPlane;
			Direction screenDimensionZ = sketchingPlane == null ? graphics.ScreenDirZ : sketchingPlane.DirZ;
			var evaluation = this.Geometry.Evaluate(this.TargetPoint);
			return evaluation.GetPlane(screenDimensionZ);
		}

		/// <summary>
		/// Gets whether this UIDimension is flipped - for example, angle
		/// dimensions can be computed from either side.
		/// </summary>
		public bool IsInverted(IGraphics graphics)
		{
			// Brings lazy rendering state up to date first. A computed layout entry for this
			// dimension takes precedence over the locally stored flag.
			UpdateRendering(graphics);

			UIDimensionLayout layout;
			if (UIDimensionLayout.Layouts.TryGetValue(this, out layout))
			{
				return layout.IsInverted;
			}

			return isInverted;
		}

		/// <summary>
		/// Perform rendering-related updates for this UIDimension. Do not
		/// use group local transformations.
		/// </summary>
		/// <param name="view"></param>
		private void UpdateRendering(IGraphics view)
		{
			if (!needUpdateRendering)
			{
				return;
			}
			// The flag is cleared before the work, so an exception inside still leaves the state
			// marked as current and it is not retried until the geometry or target changes.
			needUpdateRendering = false;

			if (LegacyBehavior.IsLegacy(1.215))
			{
				SetBestInversion(view);
			}
			AlignExtensionLines(view);
		}

		/// <summary>
		/// The rendering for the text can both fit either
		/// inside or outside the UIDimension. Choose the one
		/// that gives us the greatest rendered width (best projection).
		/// Also, set a flag indicating whether this inversion exists.
		/// </summary>
		/// <param name="view"></param>
		private void SetBestInversion(IGraphics view)
		{
			isInverted = DimensionLine.CheckIfTextFitsInside(view);
			needUpdateRendering = false;
		}

		/// <summary>
		/// Aligns the extension lines to match the start and end points of this UIDimension.
		/// </summary>
		/// <param name="graphics">The graphics for the current view on the screen.</param>
		protected virtual void AlignExtensionLines(IGraphics graphics)
		{
			// Find the local coordinate system to use.
			IPlane coordinateSystemPlane = GetPlane(graphics);

			// and use it to get the rough locations of the dimension annotations' ends.
			ILine startLineRough = startAnchor.GetAnchorLine(coordinateSystemPlane);
			ILine endLineRough = endAnchor.GetAnchorLine(coordinateSystemPlane);
			// Both anchor lines are needed to orient the extension lines; if either is missing the
			// anchor signs are left as they were.
			if (startLineRough == null || endLineRough == null)
			{
				return; // Can't draw a wholly indefinite line.
			}

			// Find the corresponding points on the Geometry.
			var evaluation = Geometry.Evaluate(TargetPoint);
			ITrimmedCurve baseObject = evaluation.GetBaseCurve(0, GetPlane(graphics), startLineRough, endLineRough);
			if (baseObject == null)
			{
				return; // We have no target; it's a free-floating dimension.
			}

			// Find the directions of the lines.
			Direction directionStartLine = baseObject.ProjectPoint(startLineRough.Origin).Tangent;
			Direction directionEndLine = baseObject.ProjectPoint(endLineRough.Origin).Tangent;

			// If the extension lines are pointing toward each other (relative to local coordinate system),
			// set this dimension to place them away from each other.
			if (Vector.Dot(Vector.Cross(startLineRough.Direction, directionStartLine),
				Vector.Cross(endLineRough.Direction, directionEndLine)) < 0)
			{
				endAnchor.AnchorLineSign = -endAnchor.AnchorLineSign;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the dimension text for this UIDimension
		/// </summary>
		public UIDimensionText DimensionText
		{
			get { return dimensionText; }
		}

		/// <summary>
		/// Gets the dimension line for this UIDimension
		/// </summary>
		public UIDimensionLine DimensionLine
		{
			get { return dimensionLine; }
		}

		/// <summary>
		/// Gets the start dimension anchor for this UIDimension (which is rendered at one end).
		/// </summary>
		public UIDimensionAnchor StartAnchor
		{
			get { return startAnchor; }
		}

		/// <summary>
		/// Gets the end dimension anchor for this UIDimension (which is rendered at the other end).
		/// </summary>
		public UIDimensionAnchor EndAnchor
		{
			get { return endAnchor; }
		}

		/// <summary>
		/// Gets the evaluation used when we select the start anchor.
		/// This property is used to save the selection evaluation for rendering highlights.
		/// </summary>
		public virtual IEvaluation StartAnchorSelection { get; set; }

		/// <summary>
		/// Provides the default implementation of getting the underlying value
		/// </summary>
		public virtual double Value
		{
			get { return Geometry.Evaluate(TargetPoint).Value; }
		}

		public virtual object ObjectValue
		{
			get { return Value; }
		}

		/// <summary>
		/// Gets whether the dimension can be locked
		/// </summary>
		public virtual bool Lockable
		{
			get { return false; }
		}

		/// <summary>
		/// Gets/sets whether the dimension is locked
		/// </summary>
		public virtual bool IsLocked
		{
			get { return false; }
			set { }
		}

		/// <summary>
		/// Allows the UIDimension to control whether it handles the flip of the AnchorLine at all
		/// </summary>
		public virtual bool HandleAnchorLineFlip
		{
			get { return true; }
		}

		#endregion


		public class DimensionChangedEventArgs<TValue> : ValueChangedEventArgs<TValue>
		{
			private readonly SnapEditFormResult result;
			private readonly int fieldIndex;

			public DimensionChangedEventArgs(TValue oldValue, TValue newValue, SnapEditFormResult result, int fieldIndex)
				: base(oldValue, newValue)
			{
				this.result = result;
				this.fieldIndex = fieldIndex;
			}

			public SnapEditFormResult Result
			{
				get { return result; }
			}

			public int FieldIndex
			{
				get { return fieldIndex; }
			}
		}

		public class DimensionChangedEventArgs : DimensionChangedEventArgs<double>
		{
			public DimensionChangedEventArgs(double oldValue, double newValue, SnapEditFormResult result, int fieldIndex)
				: base(oldValue, newValue, result, fieldIndex)
			{
			}
		}

		#region events
		public event EventHandler<DimensionChangedEventArgs> SetValue;
		public event EventHandler<DimensionChangedEventArgs<object>> SetObjectValue;

		/// <summary>
		/// Draw the UIDimension in the given graphics context.
		/// </summary>
		/// <param name="render">The graphics to draw within.</param>
		/// <param name="pixelSize">The size of a pixel in world units.</param>
		/// <param name="highLight">true if the object should highlight; otherwise false.</param>
		/// <returns>true if nested members should be drawn; otherwise false.</returns>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if (Geometry == null || !Geometry.IsValidFor(targetPoint))
			{
				return false;
			}

			// Only the base point marker is drawn here, sized at 3.5 pixels in world units. The
			// false return stops the nested objects from being drawn by this call.
			render.DrawSphere(BasePoint, pixelSize * 3.5, System.Drawing.Color.Khaki, DepthBuffer.On, false, false, false);
			return false;
		}

		public override bool ShowInGraphics(IGraphics graphics)
		{
			if (graphics.FlyThrough)
			{
				// During fly-through the dimension is hidden in perspective views and while a
				// camera proxy is selected.
				if (graphics.IsPerspectiveView || CurrentContext.SingleSelection is ICameraProxy)
				{
					return false;
				}
			}
			// Without both anchors, show it without checking the view plane.
			if (startAnchor == null || endAnchor == null)
			{
				return true;
			}

			return UIObjectHelper.ShowPlanarUIObjectInView(this, graphics);
		}

		#endregion

		/// <summary>
		/// Compares this UIDimension to another (to see which should be selected first)
		/// </summary>
		/// <param name="myDistanceAway">How far away in screen space this UIDimension is.</param>
		/// <param name="myDistanceAlong">How far down the camera line was the hit (for picking).</param>
		/// <param name="other">The other selection hit.</param>
		/// <returns>See IComparer</returns>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
		{
			// Depth along the ray decides first. Only on a tie does a dimension-edit gizmo win
			// over this dimension.
			int result = Accuracy.CompareDoubles(myDistanceAlong, other.DistanceAlong);
			if (result != 0)
			{
				return result;
			}

			// Dimension edit Gizmos are considered already a perfect match. Ignore anything else that matches.
			if (other.Target is UIDimensionChangingGizmo)
			{
				return 1;
			}

			return 0;
		}

		public virtual void Nudge(NudgeDirection direction, NudgeType type)
		{
			double nudgeLinearDistance = NudgeHelper.GetNudgeLinearDistance(CurrentContext, type);

			DoNudge(direction, type, nudgeLinearDistance);
		}

		protected void DoNudge(NudgeDirection direction, NudgeType type, double delta)
		{
			switch (direction)
			{
				case NudgeDirection.Up:
					SetDimensionValue(Value + delta);
					break;
				case NudgeDirection.Down:
					SetDimensionValue(Value - delta);
					break;
			}
		}

		public void SetDimensionValue(double value)
		{
			// With no subscriber nothing can apply the change. An unchanged value within the
			// geometry's own tolerance raises no event.
			if (this.SetValue == null)
				return;

			double oldValue = this.Value;
			if (Geometry.EqualValues(oldValue, value))
				return;

			this.SetValue(this, new DimensionChangedEventArgs(oldValue, value, SnapEditFormResult.Okay, 0));
		}

		/// <summary>
		/// Gets UI objects directly nested within this one (such as its anchors, line and text).
		/// </summary>
		public override IList<UIObject> UIObjects
		{
			get
			{
				List<UIObject> uiObjects = new List<UIObject>();
				if (startAnchor != null)
					uiObjects.Add(startAnchor);
				if (endAnchor != null)
					uiObjects.Add(endAnchor);
				if (dimensionLine != null)
					uiObjects.Add(dimensionLine);
				if (dimensionText != null)
					uiObjects.Add(dimensionText);
				if (uiObjects.Count > 0)
					return CompoundList<UIObject>.Create(base.UIObjects, uiObjects);

				return base.UIObjects;
			}
		}

		public override IInteractionContext CurrentContext
		{
			get
			{
				IInteractionWindow w = Window;
				if (w == null)
					return null;
				IInteractionTool tool = w.ActiveTool;
				if (tool == null)
					return null;
				return tool.CurrentContext;
			}
		}

		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			// Picking never returns a hit on its own; in the primary view it is used only to start
			// the reference-direction or base-point gizmos.
			if ((SelectableMode & SelectableModes.Anchor) == 0 || !AllowReanchoring)
			{
				return SelectionHit.Empty;
			}

			if (renderer.IsPrimaryView)
			{
				SetupDimensionGizmos(renderer, cursorRay);
			}

			return SelectionHit.Empty;
		}

		private void SetupDimensionGizmos(IGraphics renderer, ICursorRay cursorRay)
		{
			List<UIDimension> changing = new List<UIDimension>();
			// Collects the sibling dimensions that share this base point and can change direction,
			// so a single polyline gizmo covers all of them.
			foreach (UIDimension other in Parent.UIObjects.Filter<UIDimension>())
			{
				if (other.IsEnabled && other.AllowChangingReferenceDirection && other.BasePoint == BasePoint)
				{
					changing.Add(other);
				}
			}

			var points = ChangeReferenceAngleGizmo.GetPolyline(renderer.PixelSize, changing);
			// The polyline is built first, but informational and callout dimensions stop before
			// any gizmo can start.
			if (IsInformational || IsCalloutDimension)
			{
				return;
			}

			ICurve common = null;
			Point3D dropToLine;
			if (CursorRay.IsSelectPolyline(cursorRay, points, out dropToLine))
			{
				var gizmo = ChangeReferenceAngleGizmo.StartReanchor(this, false);

				// Allow cycling the reference line only if not a circle or ring
				if (gizmo != null)
				{
					common = UIDimensionHelper.GetCommonCurve(Parent);
					// For a circle or ring the reference line keeps the gizmo active. For any
					// other common curve the gizmo exits immediately after it starts.
					if (!(common is ICircle) && (common != null))
					{
						gizmo.ExitReanchor();
					}
				}
			}

			// Allow moving the base point only for other than circle or ring
			if (CursorRay.IsSelectPoint(cursorRay, BasePoint) && !(common is ICircle))
			{
				MoveBasePointGizmo.StartReanchor(this, false);
			}
		}

		/// <summary>
		/// updates the UIDimension based on the form
		/// </summary>
		/// <param name="sender">The object firing the event.</param>
		/// <param name="e">The arguments of the event.</param>
		public void OnSetValue(object sender, JournalActionEventArgs e)
		{
			// remove the logging action (first in case the set value throws another exception)
			JournalExecutableAction action = JournalManager.Instance.JournalActionManager.FindName(@"DIMENSIONEDIT_CMD") as JournalExecutableAction;
			if (action != null)
				JournalManager.Instance.JournalActionManager.Remove(action);

			SnapEditFormResult result = SnapEditFormResult.Okay;
			// The parameters are a value, then an optional result, three modifier-key booleans and
			// a field index. Missing trailing entries fall back to Okay, default keys and field 0.
			if (e.Parameters.Length > 1)
				result = SnapEditForm.ParseResult(e.Parameters[1]);
			ModifierKeyStatus overrideKeys = e.Parameters.Length >= 5 ? new ModifierKeyStatus(bool.Parse(e.Parameters[2]), bool.Parse(e.Parameters[3]), bool.Parse(e.Parameters[4])) : ModifierKeyStatus.Default;
			int fieldIndex = e.Parameters.Length >= 6 ? int.Parse(e.Parameters[5]) : 0;

			double value;
			object objectValue = null;
			// A numeric parse is tried first, using the invariant culture. Only when that fails is
			// the visible field's own parser tried, and a non-null objectValue is what routes the
			// input to SetObjectValue.
			if (!double.TryParse(e.Parameters[0], NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value) && !DimensionText.VisibleFields[fieldIndex].ParseValue(e.Parameters[0], out objectValue))
			{
				objectValue = null;
				return;
			}

			switch (result)
			{
				case SnapEditFormResult.Reanchor:
				case SnapEditFormResult.Okay:
					if (objectValue == null && SetValue != null)
					{
						// The key overrides apply only for the duration of the handler call and
						// are then reset to Default. An exception thrown by the handler skips the
						// reset.
						ModifierKeyHelper.KeyOverrides = overrideKeys;
						SetValue(this, new DimensionChangedEventArgs(Value, value, result, fieldIndex));
						ModifierKeyHelper.KeyOverrides = ModifierKeyStatus.Default;
					}
					else if (objectValue != null && SetObjectValue != null)
					{
						ModifierKeyHelper.KeyOverrides = overrideKeys;
						SetObjectValue(this, new DimensionChangedEventArgs<object>(null, objectValue, result, fieldIndex));
						ModifierKeyHelper.KeyOverrides = ModifierKeyStatus.Default;
					}

					if (result == SnapEditFormResult.Reanchor)
					{
						RootUIObject.AdvanceFocus();
						Window.ActiveView.UpdateScene(UpdateSceneType.RenderActiveView, false, true);
					}
					break;
			}
		}

		public override void InitializeLayoutData(IGraphics render)
		{
			// Layout is computed once per pass for all dimensions under the root, and only under
			// current behaviour. DestroyLayoutData clears the shared table so the next pass
			// computes it again.
			if (LegacyBehavior.IsCurrent(1.215) && UIDimensionLayout.Layouts.Count == 0)
			{
				UIDimensionLayout.ComputeLayout(render, this.RootUIObject.WalkObjects().Filter<UIDimension>(), this.RootUIObject.WalkObjects().Filter<TransformHandle>());
			}
		}

		public override void DestroyLayoutData()
		{
			UIDimensionLayout.Layouts.Clear();
		}

		/// <summary>
		/// Raised when the dimension (its text or a text field) gets or loses the focus.
		/// </summary>
		public event Action<UIObject, bool> ChangedFocusEvent;

		public override void ChangedFocus(bool gotFocus)
		{
			base.ChangedFocus(gotFocus);
			ChangedFocusEvent?.Invoke(this, gotFocus);
		}
	}
}
