/*
 * Draws a datum reference frame's line chains and child axis handles, and animates frames that are
 * not fully constrained so their free motion shows. Three static event handlers share one static
 * animator and a remembered selected frame. Hovering over or selecting an under-constrained frame
 * starts the animator, whose 16 ms timer redraws every scene of the window. During that redraw
 * Draw finds the animated frame, pushes the animator's Transform and draws the frame moved and
 * spun. Transform is computed once per tick and cleared when the tick ends, so every scene in one
 * tick shows the same step. Outside a tick, Draw does not draw the animated frame at all.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	[Extension(typeof(IDatumReferenceFrameEval))]
	public class DatumReferenceFrameDrawMethods : IDrawMethods
	{
		static DatumReferenceFrameAnimator animator;
		static IDatumReferenceFrameEval selectedDRF;

		/// <summary>
		/// Sets up the shared animator and the presentation delegates once, before any frame is
		/// drawn.
		/// </summary>
		static DatumReferenceFrameDrawMethods()
		{
			animator = new DatumReferenceFrameAnimator();
			DatumReferenceFramePresentation.SetDatumReferenceFramePresentationDelegates();
		}

		public static void PreselectionChanged(object sender, EventArgs e)
		{
			if (!(sender is IHostWindow window))
				return;

			IRootContext scene = window.RootContext;
			IDatumReferenceFrameEval drf = scene.Preselection as IDatumReferenceFrameEval;

			// Keep the animation going if we're selecting the center of the axis arrows
			if (!drf.IsAlive() && selectedDRF.IsAlive())
				drf = selectedDRF;

			if (drf.IsAlive())
			{
				// Only under-constrained frames animate; a fully constrained one falls through and
				// stops the animator.
				if (!drf.IsFullyConstrained)
				{
					IDatumReferenceFrameEval master = Occurrence.GetMaster<IDatumReferenceFrameEval>(drf);
					// A different master, or the same one with changed directions or offsets,
					// restarts the animation from the new data.
					if (!animator.SameDatumReferenceFrame(master))
						animator.Stop();

					if (!animator.IsRunning)
					{
						IDatumReferenceFramePresentationExt pres = master.DatumReferenceFramePresentation as IDatumReferenceFramePresentationExt;
						// The axis length bounds how far the frame drifts; 0.015 is used when no
						// extended presentation is available.
						double length = (pres == null) ? 0.015 : pres.AxisLength;

						animator.Start(window, master, length);
					}
					return;
				}
			}

			if (animator.IsRunning)
				animator.Stop();
		}

		public static void SelectionChanged(object sender, SelectionEventArgs e)
		{
			selectedDRF = null;

			if (!(sender is IHostWindow window))
				return;

			// Ends on the first live frame in the selection; if there is none, selectedDRF is null
			// or a value IsAlive rejected.
			foreach (IEvaluation eval in window.RootContext.Selection)
			{
				selectedDRF = eval as IDatumReferenceFrameEval;
				if (selectedDRF.IsAlive())
					break;
			}
		}

		public static void OnActiveWindowChanged(object sender)
		{
			selectedDRF = null;
			// The old window's animation is stopped first; the PreselectionChanged call below
			// restarts it for the new window if a frame there qualifies.
			animator.Stop();

			if (!(sender is IHostWindow window))
				return;

			foreach (IEvaluation eval in window.RootContext.Selection)
			{
				selectedDRF = eval as IDatumReferenceFrameEval;
				if (selectedDRF.IsAlive())
					break;
			}
			PreselectionChanged(sender, EventArgs.Empty);
		}

		public void Draw(DrawMethodsParams data)
		{
			IEvaluation master = data.Master;
			if (!(master is IDatumReferenceFrameEval drf) || !drf.IsAlive())
				return;
			GraphicsScene scene = data.Scene;
			SelectionStyle selectionStyle = data.SelectionStyle;
			if (!(drf.DatumReferenceFramePresentation is IDatumReferenceFramePresentationExt presentation))
				return;

			IHasVisibility visibility = ((data.Occurrence == null) ? drf : data.Occurrence) as IHasVisibility;
			bool visible = visibility == null || AppearanceHelper.IsVisible(visibility, scene.VisualOverrides);
			// Normal passes skip hidden frames, but highlight passes draw them unless they are
			// animated.
			if (!selectionStyle.IsHighlight && !visible)
				return;

			IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(drf);
			Color overrideColor = AppearanceHelper.GetColor(drf, scene.VisualOverrides);
			LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, drf, scene.VisualOverrides, null, false,
				out double screenWeight, out double? physicalWeight, out double _);
			bool lineWeightEnabled = scene.IsLineWeightEnabled;
			if (!lineWeightEnabled || Accuracy.LengthIsZero(screenWeight))
			{
				screenWeight = 0.0;
				lineWeightEnabled = false;
			}
			LineStyleHelper.TryGetLineStyleFromObjectType(detailSettings, UserDetailSettings.AnnotationType, out LineStyleId family);
			Point3D[][][] chains = presentation.LineChains;

			// Transform the drf for animation
			bool pushedTransform = false;
			// The animated frame is drawn only while a timer tick is redrawing and only when it is
			// visible; it is drawn unhighlighted and moved by the animator's transform.
			if (animator.SameDatumReferenceFrame(drf))
			{
				if (!animator.Animate || !visible)
					return;

				selectionStyle = SelectionStyle.None;
				scene.PushTransform();
				scene.AddTransform(animator.Transform);
				pushedTransform = true;
			}
			else
			{
				// An under-constrained frame that the animator does not match is not drawn here;
				// PreselectionChanged runs again so the animator can pick it up.
				if (!drf.IsFullyConstrained)
				{
					// Our data could be out of date, or the client may have changed this instance
					PreselectionChanged(scene.HostWindow, EventArgs.Empty);
					return;
				}
			}

			bool saveHideAnnotationsBehindModel = scene.HideAnnotationsBehindModel;
			try
			{
				// Turned off so the frame and its axes draw over the model; the finally block
				// restores it and pops any pushed transform, even if a child draw throws.
				scene.HideAnnotationsBehindModel = false;
				scene.DrawAnnotationLines(family, chains, false, lineWeightEnabled, screenWeight, null, overrideColor, selectionStyle);

				// Draw the axes
				ITransformOcc instanceOcc = data.Occurrence as ITransformOcc;
				foreach (IEvaluation child in master.GetChildren<IEvaluation>())
				{
					IDrawMethods methods = DrawMethods.Manager.GetExtension(child);
					if (methods == null)
						continue;

					// Each child is drawn with its master, the matching occurrence under this
					// instance when there is one, and its own highlight flag from the
					// apply-command list.
					methods.Draw(new DrawMethodsParams(Occurrence.GetMaster<IEvaluation>(child),
						(instanceOcc == null) ? null : Occurrence.GetEquivalentOccurrence<IEvaluation>((IEvaluation)instanceOcc, child),
						scene, selectionStyle, null, scene.ApplyCommandHighlightList.Contains(child)));
				}
			}
			finally
			{
				if (pushedTransform)
					scene.PopTransform();
				scene.HideAnnotationsBehindModel = saveHideAnnotationsBehindModel;
			}
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			if (!(subject is IDatumReferenceFrameEval drf))
				return null;
			if (!(drf.DatumReferenceFramePresentation is IDatumReferenceFramePresentationExt presentation))
				return null;

			// Only the chains in LineChains[0] are tested; the first polyline hit wins.
			foreach (Point3D[] chain in presentation.LineChains[0])
			{
				if (CursorRay.IsSelectPolyline(cursorRay, chain, out Point3D pt))
				{
					double param = cursorRay.Ray.ProjectPoint(pt).Param;
					return new SelectionHit(drf, pt, param);
				}
			}
			return null;
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public bool RenderingIsClipped
		{
			get { return false; }
		}

		class DatumReferenceFrameAnimator
		{
			IHostWindow window;
			IDatumReferenceFrameEval drf;

			/// <summary>
			/// Snapshots of the frame's directions and optional offsets taken at Start, so
			/// SameDatumReferenceFrame can tell when the frame was edited.
			/// </summary>
			Direction dirX, dirY, dirZ;
			double? X, Y, Z;
			int angle;
			/// <summary>
			/// The current animated origin, which drifts by the signed per-axis steps within
			/// axisLength of the real origin.
			/// </summary>
			Point3D origin;
			double xSign, ySign, zSign;
			double xStep, yStep, zStep;
			double axisLength;

			Timer timer;
			bool animate;
			Matrix transform;

			public DatumReferenceFrameAnimator()
			{
				// This will setup some fields for us
				Stop();
			}

			public void Start(IHostWindow window, IDatumReferenceFrameEval drf, double axisLength)
			{
				Argument.IsNotNull(nameof(window), window);
				Argument.IsNotNull(nameof(drf), drf);

				Stop();

				Random random = new Random();
				this.window = window;
				this.drf = drf;

				dirX = drf.DirX;
				dirY = drf.DirY;
				dirZ = drf.DirZ;
				X = drf.X;
				Y = drf.Y;
				Z = drf.Z;

				angle = 0;
				origin = drf.Origin;
				xSign = ySign = zSign = 1.0;
				// Each step is one hundredth of the axis length times a random factor in [1, 2);
				// with length 0.015 a step is 0.00015 to 0.0003 per tick.
				xStep = (axisLength / 100) * (random.NextDouble() + 1);
				yStep = (axisLength / 100) * (random.NextDouble() + 1);
				zStep = (axisLength / 100) * (random.NextDouble() + 1);
				this.axisLength = axisLength;

				timer = new Timer();
				animate = false;

				timer = new Timer();
				timer.Interval = 16;
				timer.Tick += OnTick;
				timer.Start();
			}

			/// <summary>
			/// IsRunning depends on the timer being non-null, so clearing it here is what marks the
			/// animator idle.
			/// </summary>
			public void Stop()
			{
				if (timer != null)
				{
					timer.Stop();
					timer.Dispose();
				}

				window = null;
				drf = null;
				dirX = dirY = dirZ = Direction.Zero;
				X = Y = Z = null;
				angle = 0;
				xSign = ySign = zSign = 1.0;
				xStep = yStep = zStep = double.NaN;
				axisLength = double.NaN;
				timer = null;
				animate = false;
			}

			void OnTick(object sender, EventArgs e)
			{
				if (window == null)
					return;

				// Don't run multiple ticks concurrently, because on quick mouse movements, multiple OnTicks
				// can interrupt each other.
				if (animate)
					return;

				try
				{
					animate = true;

					foreach (GraphicsScene scene in window.Scenes)
						scene.UpdateScene(UpdateSceneType.RedrawEtc, false, true);
				}
				finally
				{
					animate = false;
					// Clearing the cache makes the next tick compute a fresh step.
					transform = null;
				}
			}

			public bool IsRunning
			{
				get { return timer != null; }
			}

			public IDatumReferenceFrameEval DatumReferenceFrame
			{
				get { return drf; }
			}

			public bool SameDatumReferenceFrame(IDatumReferenceFrameEval drf)
			{
				// Frames are compared by reference, directions exactly, and offsets by presence
				// and then within the length tolerance.
				if (this.drf != drf)
					return false;

				if (dirX != drf.DirX || dirY != drf.DirY || dirZ != drf.DirZ)
					return false;

				if ((X.HasValue && !drf.X.HasValue) || (!X.HasValue && drf.X.HasValue))
					return false;

				if (X.HasValue && drf.X.HasValue && !Accuracy.LengthIsZero(X.Value - drf.X.Value))
					return false;

				if ((Y.HasValue && !drf.Y.HasValue) || (!Y.HasValue && drf.Y.HasValue))
					return false;

				if (Y.HasValue && drf.Y.HasValue && !Accuracy.LengthIsZero(Y.Value - drf.Y.Value))
					return false;

				if ((Z.HasValue && !drf.Z.HasValue) || (!Z.HasValue && drf.Z.HasValue))
					return false;

				if (Z.HasValue && drf.Z.HasValue && !Accuracy.LengthIsZero(Z.Value - drf.Z.Value))
					return false;

				return true;
			}

			// Here is where all the fun is - we take the animator, and change its increase our angle and
			// nudge the offset along direction XYZ to origin the animation
			public Matrix Transform
			{
				get
				{
					// Returns the transform cached for this tick, so several scenes and several
					// reads advance the animation only once.
					if (transform != null)
						return transform;

					if (!IsRunning)
						return Matrix.Identity;

					// Update our angle
					if (++angle == 360)
						angle = 0;

					transform = Matrix.Identity;

					// Missing axes are replaced by fallbacks: global Z, then a perpendicular, then
					// their cross product, so the translations below always have a direction.
					Direction dirZ = (drf.DirZ.IsZero) ? Direction.DirZ : drf.DirZ;
					Direction dirX = (drf.DirX.IsZero) ? dirZ.ArbitraryPerpendicular : drf.DirX;
					Direction dirY = (drf.DirY.IsZero) ? Vector.Cross(dirZ, dirX).Direction : drf.DirY;

					// Determine the direction to spin around
					Direction dirAlong = Direction.Zero;
					// When no offset is fixed, the first primary, secondary or tertiary feature
					// that is not orientation-only and has a datum axis gives the single direction
					// to slide along.
					if (!drf.X.HasValue && !drf.Y.HasValue && !drf.Z.HasValue)
					{
						foreach (IDatumFeature feature in new IDatumFeature[]
							{
								(drf.Count() > 0 && !drf.PrimaryForOrientationConstraintOnly)
									? drf.Primary.First()
									: null,
								(drf.Count() > 1 && !drf.SecondaryForOrientationConstraintOnly)
									? drf.Secondary.First()
									: null,
								(drf.Count() > 2 && !drf.TertiaryForOrientationConstraintOnly)
									? drf.Tertiary.First()
									: null,
							})
						{
							if (feature == null)
								continue;

							if (feature.TryGetDatumAxis(out IDatumAxis axis))
							{
								dirAlong = axis.Line.Direction;
								break;
							}
						}
					}

					// Translation happens only when at least one offset is free; with all three
					// fixed the transform stays identity before rotation.
					if (!drf.X.HasValue || !drf.Y.HasValue || !drf.Z.HasValue)
					{
						Matrix sinewave = Matrix.Identity;
						if (dirAlong.IsZero)
						{
							if (!drf.X.HasValue)
								sinewave *= Matrix.CreateTranslation(xSign * xStep * dirX);
							if (!drf.Y.HasValue)
								sinewave *= Matrix.CreateTranslation(ySign * yStep * dirY);
							if (!drf.Z.HasValue)
								sinewave *= Matrix.CreateTranslation(zSign * zStep * dirZ);
						}
						else
						{
							sinewave *= Matrix.CreateTranslation(xSign * xStep * dirAlong);
						}

						// Check to see if we need to spin the other way, if so, set the increment
						Point3D pt = sinewave * this.origin;
						// If the next point moves more than axisLength from the real origin on any
						// coordinate, all signs flip and the steps rotate (x takes y, y takes z, z
						// takes x), and the origin stays put for this tick. A step of 0.0003 with
						// length 0.015 gives a bounce after about 50 ticks.
						if (Math.Abs(pt.X - drf.Origin.X) > this.axisLength || Math.Abs(pt.Y - drf.Origin.Y) > this.axisLength ||
							Math.Abs(pt.Z - drf.Origin.Z) > this.axisLength)
						{
							xSign *= -1;
							ySign *= -1;
							zSign *= -1;

							double tmp = xStep;
							xStep = yStep;
							yStep = zStep;
							zStep = tmp;
						}
						else
						{
							this.origin = pt;
						}

						transform = Matrix.CreateTranslation(this.origin - drf.Origin);
					}

					// Handle the rotation around a constrained axis / plane
					if (drf.DirZ.IsZero)
					{
						const double degToRad = 0.017453292519943295;
						transform = Matrix.CreateRotationAboutAxis(new Line(origin, Direction.DirX), degToRad * angle) *
							Matrix.CreateRotationAboutAxis(new Line(origin, Direction.DirY), degToRad * angle) *
							Matrix.CreateRotationAboutAxis(new Line(origin, Direction.DirZ), degToRad * angle) *
							transform;
					}
					else if (drf.DirX.IsZero)
					{
						transform = Matrix.CreateRotationAboutAxis(new Line(origin, dirZ), 0.017453292519943295 * angle) *
							transform;
					}

					return transform;
				}
			}

			public bool Animate
			{
				// True only while a tick's redraw is running.
				get { return IsRunning && animate; }
			}
		}
	}
}
