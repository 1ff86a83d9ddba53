/*
 * Pans the selected scene when a scroll bar moves, by turning the bar's old and new values into a
 * translation of the scene projection. The same two scroll handlers serve live input and journal
 * replay: the replay methods rebuild ScrollEventArgs from journal text, call the handler, and then
 * write the step to the journal again. The per-bar Scroll handlers only record journal entries.
 * The file also loads, resets and saves settings with retries, sets up the splitter cursors and
 * translucent strip forms, chooses the cursor over the splitter areas, and paints the splitter
 * buttons, scroll-bar corner marker, view frames and splitter stripes. The handlers share the
 * skipUpdateHScroll, skipUpdateVScroll and scrolling flags, which they set around their calls to
 * UpdateScrollBars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsWindow : AbstractControl, IAnalysisFaceCurvatureOptions, IAnalysisGridOptions, IAnalysisEdgeCurvatureOptions, IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager, IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed, IDisposable, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender, IPersistComponentSettings, ICloneable<GraphicsWindow>, ICloneable
	{
		//
		// Handle a scroll when track or small change
		//
		void ScrollVertical(object sender, ScrollEventArgs e)
		{
			// If anything below throws, the catch block traces a diagnostic only while a journal
			// runs, and then rethrows the exception with its stack intact.
			try
			{
				// Both skip flags are raised for the whole call. The vertical flag is lowered only
				// on EndScroll, just before UpdateScrollBars. The horizontal flag is lowered at
				// the end of the try block.
				skipUpdateHScroll = true;
				skipUpdateVScroll = true;
				// During journal replay, every event type forces the bar's value. Interactively,
				// only thumb tracking and small steps do; large steps, ThumbPosition and EndScroll
				// leave Value to the control.
				if (Session.IsJournalRunning ||
					(e.Type == ScrollEventType.ThumbTrack) ||
					(e.Type == ScrollEventType.SmallIncrement) ||
					(e.Type == ScrollEventType.SmallDecrement))
				{
					VScrollBar.Value = e.NewValue;
				}

				// On EndScroll, UpdateScrollBars runs once now with scrolling set. BeginInvoke
				// then queues a second call, which runs after the current message has been
				// handled.
				if (e.Type == ScrollEventType.EndScroll)
				{
					scrolling = true;
					skipUpdateVScroll = false;
					UpdateScrollBars();
					scrolling = false;
					BeginInvoke(new MethodInvoker(UpdateScrollBars));
				}
				if (Session.IsJournalRunning)
					VScrollBar.Refresh();
				// An event whose old and new values are equal, for example a plain EndScroll,
				// leaves the projection untouched.
				if (e.NewValue != e.OldValue)
				{
					// The legacy path casts two rays through the middle column of the scene, at
					// the old and new values used directly as screen rows. It then translates the
					// projection by the difference between the ray origins.
					if (LegacyBehavior.IsLegacy(1.119))
					{
						CursorRay r1 = new CursorRay(selectedScene, selectedScene.Width / 2, e.OldValue, true);
						CursorRay r2 = new CursorRay(selectedScene, selectedScene.Width / 2, e.NewValue, true);

						selectedScene.Projection = selectedScene.Projection * Matrix.CreateTranslation(r1.Ray.Origin - r2.Ray.Origin);
					}
					else
					{
						// The current path anchors the pan at one corner of the scene box, so the
						// distance moved in world space matches the screen delta at that corner's
						// depth.
						double minScreenY = double.MaxValue;
						double maxScreenY = double.MinValue;
						// find the min/max screen y values
						int minPositionIndex = 0;
						int maxPositionIndex = 0;
						Box sceneBox = selectedScene.SceneBox;
						// An empty box is replaced by a box at the origin, so Corners still
						// returns points to project.
						if (sceneBox.IsEmpty)
							sceneBox = new Box(Point3D.Origin);
						IList<Point3D> sceneBoxPoints = sceneBox.Corners;
						// Each corner is projected to screen space, and the indices of the
						// smallest and largest screen Y are kept. The strict comparisons keep the
						// first corner when values tie.
						for (int index = 0; index < sceneBoxPoints.Count; ++index)
						{
							Point3D pos = sceneBoxPoints[index];
							selectedScene.Project(ref pos);
							if (minScreenY > pos.Y)
							{
								minScreenY = pos.Y;
								minPositionIndex = index;
							}
							if (maxScreenY < pos.Y)
							{
								maxScreenY = pos.Y;
								maxPositionIndex = index;
							}
						}

						// use the closest point from the min/max screen Y values corners
						Point3D checkPos;
						// Decreasing values use the corner with the smallest screen Y, and
						// increasing values use the one with the largest. For example, old 100 and
						// new 90 pick the min-Y corner.
						if (e.NewValue < e.OldValue)
							checkPos = sceneBoxPoints[minPositionIndex];
						else
							checkPos = sceneBoxPoints[maxPositionIndex];

						// project it into a plane centered at the checkPos
						Matrix m = SelectedView.ProjectionInverse;
						// The plane passes through the chosen corner in world space, with the
						// view's Z direction taken from SelectedView.ProjectionInverse as its
						// normal. The plane must be built before checkPos is overwritten by its
						// projection on the next line.
						Plane plane = new Plane(checkPos, m.DirZ);
						selectedScene.Project(ref checkPos);
						CursorRay r1 = new CursorRay(selectedScene, checkPos.X, checkPos.Y, true);
						// The second ray is offset by the scroll delta in screen Y. For example,
						// checkPos.Y 200, old 100 and new 130 put it at Y 230.
						CursorRay r2 = new CursorRay(selectedScene, checkPos.X, checkPos.Y + e.NewValue - e.OldValue, true);

						Point3D pos1;
						Point3D pos2;
						// The bool results are not checked; pos1 and pos2 hold whatever the out
						// parameters receive.
						plane.TryGetPointInPlane(r1.Ray, out pos1);
						plane.TryGetPointInPlane(r2.Ray, out pos2);
						// The current projection is combined with a translation by the world-space
						// gap between the two plane hits.
						m = selectedScene.Projection * Matrix.CreateTranslation(pos1 - pos2);

						// move the world position so the new Z center is at 0
						sceneBox = m * sceneBox;
						Matrix m2 = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, sceneBox.Center.Z));

						selectedScene.Projection = m2 * m;
					}
				}
				// During replay, the next recorded frame is not skipped, and an EndScroll forces
				// an optimized scene update.
				if (Session.IsJournalRunning)
				{
					Session.AviController.SkipNextFrame = false;
					if (e.Type == ScrollEventType.EndScroll)
						selectedScene.UpdateScene(UpdateSceneType.Optimized, false, true);
				}
				skipUpdateHScroll = false;
			}
			catch (Exception exceptionThrownFromScroll)
			{
				// The diagnostic is written only for journal runs, and the bare throw keeps the
				// original exception and stack.
				if (OblaLio.Journal.JournalManager.Instance.IsJournalRunning)
					Trace.WriteLine(DebugFormatScrollbarExceptionString(VScrollBar, selectedScene, e, exceptionThrownFromScroll));
				throw;
			}
		}

		/// <summary>
		/// Mirrors ScrollVertical on the X axis. Differences: ThumbTrack forces the bar value only
		/// during a journal, the plane normal comes from selectedScene.ProjectionInverse, and the
		/// flag lowered at the end is skipUpdateVScroll.
		/// </summary>
		void ScrollHorizontal(object sender, ScrollEventArgs e)
		{
			try
			{
				skipUpdateHScroll = true;
				skipUpdateVScroll = true;
				// Small steps always set the value; thumb tracking does so only during journal
				// replay.
				if ((Session.IsJournalRunning && e.Type == ScrollEventType.ThumbTrack) ||
					(e.Type == ScrollEventType.SmallIncrement) ||
					(e.Type == ScrollEventType.SmallDecrement))
				{
					HScrollBar.Value = e.NewValue;
				}
				if (e.Type == ScrollEventType.EndScroll)
				{
					scrolling = true;
					skipUpdateHScroll = false;
					UpdateScrollBars();
					scrolling = false;
					BeginInvoke(new MethodInvoker(UpdateScrollBars));
				}
				if (Session.IsJournalRunning)
					HScrollBar.Refresh();
				if (e.NewValue != e.OldValue)
				{
					if (LegacyBehavior.IsLegacy(1.119))
					{
						// The legacy rays pass through the middle row of the scene, at the old and
						// new values used as screen columns.
						CursorRay r1 = new CursorRay(selectedScene, e.OldValue, selectedScene.Height / 2, true);
						CursorRay r2 = new CursorRay(selectedScene, e.NewValue, selectedScene.Height / 2, true);

						selectedScene.Projection = selectedScene.Projection * Matrix.CreateTranslation(r1.Ray.Origin - r2.Ray.Origin);
					}
					else
					{
						double minScreenX = double.MaxValue;
						double maxScreenX = double.MinValue;
						// find the min/max screen X values
						int minPositionIndex = 0;
						int maxPositionIndex = 0;
						Box sceneBox = selectedScene.SceneBox;
						if (sceneBox.IsEmpty)
							sceneBox = new Box(Point3D.Origin);
						IList<Point3D> sceneBoxPoints = sceneBox.Corners;
						for (int index = 0; index < sceneBoxPoints.Count; ++index)
						{
							Point3D pos = sceneBoxPoints[index];
							selectedScene.Project(ref pos);
							if (minScreenX > pos.X)
							{
								minScreenX = pos.X;
								minPositionIndex = index;
							}
							if (maxScreenX < pos.X)
							{
								maxScreenX = pos.X;
								maxPositionIndex = index;
							}
						}

						// use the closest point from the min/max screen X values corners
						Point3D checkPos;
						// Decreasing values pick the corner with the smallest screen X, and
						// increasing values the one with the largest.
						if (e.NewValue < e.OldValue)
							checkPos = sceneBoxPoints[minPositionIndex];
						else
							checkPos = sceneBoxPoints[maxPositionIndex];

						// project it into a plane centered at the checkPos
						Matrix m = selectedScene.ProjectionInverse;
						Plane plane = new Plane(checkPos, m.DirZ);
						selectedScene.Project(ref checkPos);
						CursorRay r1 = new CursorRay(selectedScene, checkPos.X, checkPos.Y, true);
						// The second ray is offset by the scroll delta in screen X, for example
						// checkPos.X 50 with old 10 and new 25 gives X 65.
						CursorRay r2 = new CursorRay(selectedScene, checkPos.X + e.NewValue - e.OldValue, checkPos.Y, true);

						Point3D pos1;
						Point3D pos2;
						plane.TryGetPointInPlane(r1.Ray, out pos1);
						plane.TryGetPointInPlane(r2.Ray, out pos2);
						m = selectedScene.Projection * Matrix.CreateTranslation(pos1 - pos2);

						// move the world position so the new Z center is at 0
						sceneBox = m * sceneBox;
						Matrix m2 = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, sceneBox.Center.Z));

						selectedScene.Projection = m2 * m;
					}
				}
				if (Session.IsJournalRunning)
				{
					Session.AviController.SkipNextFrame = false;
					if (e.Type == ScrollEventType.EndScroll)
						selectedScene.UpdateScene(UpdateSceneType.Optimized, false, true);
				}
				// After a horizontal scroll, skipUpdateHScroll has already been lowered on
				// EndScroll, or it stays raised.
				skipUpdateVScroll = false;
			}
			catch (Exception exceptionThrownFromScroll)
			{
				if (OblaLio.Journal.JournalManager.Instance.IsJournalRunning)
					Trace.WriteLine(DebugFormatScrollbarExceptionString(HScrollBar, selectedScene, e, exceptionThrownFromScroll));
				throw;
			}
		}

		/// <summary>
		/// Builds a multi-line report of the exception's type and message, every property of the
		/// event args, the scroll bar's range, value and state, the scene's ToString, and the
		/// virtual screen size.
		/// </summary>
		private static string DebugFormatScrollbarExceptionString(ScrollBar scrollBar, GraphicsScene selectedScene, ScrollEventArgs e, Exception ex)
		{
			StringBuilder b = new StringBuilder();
			// The outer catch swallows any failure while formatting, so the partial text is
			// returned and the exception being rethrown is never replaced.
			try
			{
				b.Append(String.Format("An {0} exception is being thrown: {1}", ex.GetType().Name, ex.Message));
				b.AppendLine();

				b.Append("   ScrollEventArgs e:");
				b.AppendLine();
				StringHelper.DebugAppendProperties(b, e, "      ");

				b.Append(String.Format("   {0}", scrollBar.GetType().Name));
				b.Append(": ");

				if (!String.IsNullOrEmpty(scrollBar.Name))
				{
					b.Append(String.Format("Name={0}", scrollBar.Name));
					b.Append(", ");
				}
				b.Append(String.Format("Minimum={0}", scrollBar.Minimum));
				b.Append(", ");
				b.Append(String.Format("Maximum={0}", scrollBar.Maximum));
				b.Append(", ");
				b.Append(String.Format("Value={0}", scrollBar.Value));
				b.Append(", ");
				b.Append(String.Format("Size={0}", scrollBar.Size));
				b.Append(", ");
				b.Append(String.Format("Created={0}", scrollBar.Created));
				b.Append(", ");
				b.Append(String.Format("IsHandleCreated={0}", scrollBar.IsHandleCreated));
				b.Append(", ");
				b.Append(String.Format("Visible={0}", scrollBar.Visible));
				b.Append(", ");
				b.Append(String.Format("Enabled={0}", scrollBar.Enabled));
				b.Append(", ");
				b.Append(String.Format("SmallChange={0}", scrollBar.SmallChange));
				b.Append(", ");
				b.Append(String.Format("LargeChange={0}", scrollBar.LargeChange));
				b.AppendLine();

				b.Append("   SelectedScene=");
				// A null scene is written as a marker instead of being dereferenced.
				b.Append(selectedScene == null ? " -- null -- " : selectedScene.ToString());
				b.AppendLine();

				b.Append("   VirtualScreen Size=");
				// A failure reading SystemInformation is written into the text, so the report is
				// still completed.
				try
				{
					b.Append(SystemInformation.VirtualScreen.Size);
				}
				catch (Exception ogEx)
				{
					b.Append(" -- cannot get virtual screen size: ");
					b.Append(ogEx.GetType().Name);
					b.Append(": ");
					b.Append(ogEx.Message);
				}
				b.AppendLine();
			}
			catch (Exception)
			{
				// do nothing. want to preserve the original exception.
			}
			return b.ToString();
		}

		/// <summary>
		/// Compares the text with each ScrollEventType name using culture-aware case-insensitive
		/// matching. Any other string, including "ThumbPosition", gives ThumbPosition, and a null
		/// argument throws NullReferenceException on the first Equals call.
		/// </summary>
		public ScrollEventType GetScrollEventType(string newScrollEventType)
		{
			if (newScrollEventType.Equals("EndScroll", StringComparison.CurrentCultureIgnoreCase))
			{
				;
				return ScrollEventType.EndScroll;

			}
			else if (newScrollEventType.Equals("First", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.First;
			}
			else if (newScrollEventType.Equals("LargeDecrement", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.LargeDecrement;
			}
			else if (newScrollEventType.Equals("LargeIncrement", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.LargeIncrement;
			}
			else if (newScrollEventType.Equals("Last", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.Last;
			}
			else if (newScrollEventType.Equals("SmallDecrement", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.SmallDecrement;

			}
			else if (newScrollEventType.Equals("SmallIncrement", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.SmallIncrement;
			}
			else if (newScrollEventType.Equals("ThumbTrack", StringComparison.CurrentCultureIgnoreCase))
			{
				return ScrollEventType.ThumbTrack;
			}
			else
				return ScrollEventType.ThumbPosition;
		}

		//
		// This is called when a vertical scrolling step is replayed from a journal
		// It takes 3 parameters from the journal file: new value, old value and event type of the scrolling bar
		//
		[Journal.JournalMethod("VScrollBarTop")]
		protected void OnJournalStepVScrollBarTop(int newValue, int oldValue, string newScrollEventType)
		{
			// ScrollEventArgs takes the old value before the new one, so the journal's
			// new-then-old order is swapped here.
			ScrollEventArgs e = new ScrollEventArgs(GetScrollEventType(newScrollEventType),
				oldValue,
				newValue,
				ScrollOrientation.VerticalScroll);
			// A null sender is passed; the handler does not read it.
			ScrollVertical(null, e);
			// After replay, the same step is written out again under the matching bar key, so the
			// journal keeps a record of the replayed step.
			WriteScrollBarInfo(Journal.JournalKeyValues.SBT.ToString(), newValue, oldValue, newScrollEventType, NameToJournal);
		}

		//
		// This is called when a vertical scrolling step is replayed from a journal
		// It takes 3 parameters from the journal file: new value, old value and event type of the scrolling bar
		//
		[Journal.JournalMethod("VScrollBarBottom")]
		protected void OnJournalStepVScrollBarBottom(int newValue, int oldValue, string newScrollEventType)
		{
			ScrollEventArgs e = new ScrollEventArgs(GetScrollEventType(newScrollEventType),
				oldValue,
				newValue,
				ScrollOrientation.VerticalScroll);
			ScrollVertical(null, e);
			WriteScrollBarInfo(Journal.JournalKeyValues.SBB.ToString(), newValue, oldValue, newScrollEventType, NameToJournal);
		}

		//
		// This is called when a horizontal scrolling step is replayed from a journal
		// It takes 3 parameters from the journal file: new value, old value and event type of the scrolling bar
		//
		[Journal.JournalMethod("HScrollBarLeft")]
		protected void OnJournalStepHScrollBarLeft(int newValue, int oldValue, string newScrollEventType)
		{
			ScrollEventArgs e = new ScrollEventArgs(GetScrollEventType(newScrollEventType),
				oldValue,
				newValue,
				ScrollOrientation.HorizontalScroll);
			ScrollHorizontal(null, e);
			WriteScrollBarInfo(Journal.JournalKeyValues.SBL.ToString(), newValue, oldValue, newScrollEventType, NameToJournal);
		}

		//
		// This is called when a horizontal scrolling step is replayed from a journal
		// It takes 3 parameters from the journal file: new value, old value and event type of the scrolling bar
		//
		[Journal.JournalMethod("HScrollBarRight")]
		protected void OnJournalStepHScrollBarRight(int newValue, int oldValue, string newScrollEventType)
		{
			ScrollEventArgs e = new ScrollEventArgs(GetScrollEventType(newScrollEventType),
				oldValue,
				newValue,
				ScrollOrientation.HorizontalScroll);
			ScrollHorizontal(null, e);
			WriteScrollBarInfo(Journal.JournalKeyValues.SBR.ToString(), newValue, oldValue, newScrollEventType, NameToJournal);
		}

		//
		// This is for write out scrollbar journal information
		//
		private static void WriteScrollBarInfo(string scrollBarVal, int newValue, int oldValue, string typeVal, string name)
		{
			// Values are stored in the order new, old, type, which matches the parameter order of
			// the OnJournalStep methods that replay them.
			object[] parameterValues = { newValue, oldValue, typeVal };
			OblaLio.Journal.JournalManager.Instance.WriteJournalClick(Journal.JournalKeyNames.WC.ToString(), name, scrollBarVal, Journal.JournalKeyNames.WC.ToString(), parameterValues);
		}

		private void vScrollBarTop_Scroll(object sender, ScrollEventArgs e)
		{
			// e.Type.ToString() produces the enum name, which GetScrollEventType parses back on
			// replay.
			WriteScrollBarInfo(Journal.JournalKeyValues.SBT.ToString(), e.NewValue, e.OldValue, e.Type.ToString(), NameToJournal);
		}

		private void vScrollBarBottom_Scroll(object sender, ScrollEventArgs e)
		{
			WriteScrollBarInfo(Journal.JournalKeyValues.SBB.ToString(), e.NewValue, e.OldValue, e.Type.ToString(), NameToJournal);
		}

		private void hScrollBarLeft_Scroll(object sender, ScrollEventArgs e)
		{
			WriteScrollBarInfo(Journal.JournalKeyValues.SBL.ToString(), e.NewValue, e.OldValue, e.Type.ToString(), NameToJournal);
		}

		private void hScrollBarRight_Scroll(object sender, ScrollEventArgs e)
		{
			WriteScrollBarInfo(Journal.JournalKeyValues.SBR.ToString(), e.NewValue, e.OldValue, e.Type.ToString(), NameToJournal);
		}

		//UserSettings

		public void LoadComponentSettings()
		{
			// Task here is used as a parameterless delegate wrapping the reload, so RetryHelper
			// can run it again.
			Task t = delegate
			{
				Settings.Default.Reload();
				return ;
			};

			// Passes UserSettings.IsConfigException as the filter and 5 as the retry count. A
			// failed result is only traced, not thrown.
			bool reloadSuccess = RetryHelper.TryExecute(UserSettings.IsConfigException, 5, t);

			if (!reloadSuccess)
			{
				Trace.WriteLine("Error reloadimg settings.");
			}
		}

		public void ResetComponentSettings()
		{
			Task t = delegate
			{
				// Reset restores the default values through the same retry wrapper.
				Settings.Default.Reset();
				return;
			};

			bool reloadSuccess = RetryHelper.TryExecute(UserSettings.IsConfigException, 5, t);

			if (!reloadSuccess)
			{
				Trace.WriteLine("Error resetting settings.");
			}
		}

		public void SaveComponentSettings()
		{
			Task t = delegate
			{
				// Save writes the current values through the same retry wrapper.
				Settings.Default.Save();
				return;
			};

			bool reloadSuccess = RetryHelper.TryExecute(UserSettings.IsConfigException, 5, t);

			if (!reloadSuccess)
			{
				Trace.WriteLine("Error saving settings.");
			}

		}

		bool IPersistComponentSettings.SaveSettings
		{
			// Backs the explicit interface property with the saveSettings field.
			get { return saveSettings; }
			set { saveSettings = value; }
		}

		public string SettingsKey
		{
			get { throw Error.NotImplementedException(this); }

			set
			{
				// The key is forwarded to Settings.Default.
				Settings.Default.SettingsKey = value;
			}
		}
		/// <summary>
		/// Builds two borderless, half-opaque, highlight-colored forms of zero size that stay out
		/// of the taskbar. CreateControl creates their handles here, so DrawStrip and HideStrip can
		/// use Handle at once.
		/// </summary>
		static void CreateStrips()
		{
			vStrip = new Form();
			vStrip.Size = new Size(0, 0);
			vStrip.BackColor = SystemColors.Highlight;
			vStrip.MinimizeBox = false;
			vStrip.MaximizeBox = false;
			vStrip.FormBorderStyle = FormBorderStyle.None;
			vStrip.Opacity = 0.5;
			vStrip.ShowInTaskbar = false;
			vStrip.Text = string.Empty;
			vStrip.CreateControl();
			hStrip = new Form();
			hStrip.Size = new Size(0, 0);
			hStrip.BackColor = SystemColors.Highlight;
			hStrip.MinimizeBox = false;
			hStrip.MaximizeBox = false;
			hStrip.FormBorderStyle = FormBorderStyle.None;
			hStrip.Opacity = 0.5;
			hStrip.ShowInTaskbar = false;
			hStrip.Text = string.Empty;
			hStrip.CreateControl();
		}

		void InitializeLayout(bool useSplitButtons, bool enableSplitButtons)
		{
			// Cursors are loaded and strips created only while splitHorizontalCursor is still
			// null, so later initializations reuse them.
			if (splitHorizontalCursor == null)
			{
				splitHorizontalCursor = ResourceHelper.LoadCursor(typeof(GraphicsWindow), "OblaLio.Resources.SplitHorizontalCursor.cur");
				splitVerticalCursor = ResourceHelper.LoadCursor(typeof(GraphicsWindow), "OblaLio.Resources.SplitVerticalCursor.cur");
				splitCursor = ResourceHelper.LoadCursor(typeof(GraphicsWindow), "OblaLio.Resources.SplitCursor.cur");
				CreateStrips();
			}
			showSplitButtons = useSplitButtons;
			this.enableSplitButtons = enableSplitButtons;
			showScrollBars = ShowScrollBars;

			// Both bars of each orientation share one handler, so scrolling either bar pans the
			// selected scene.
			this.hScrollBarLeft.Scroll += new ScrollEventHandler(this.ScrollHorizontal);
			this.hScrollBarRight.Scroll += new ScrollEventHandler(this.ScrollHorizontal);
			this.vScrollBarTop.Scroll += new ScrollEventHandler(this.ScrollVertical);
			this.vScrollBarBottom.Scroll += new ScrollEventHandler(this.ScrollVertical);
			// The four panels and the two four-entry arrays are indexed by view slot, the same
			// index that DoOnPaint uses for scenes.
			panels = new System.Windows.Forms.Panel[] { panel1, panel2, panel3, panel4 };
			viewHostVisible = new bool[4];
			viewHostBox = new Rectangle[4];
		}

		public override Cursor Cursor
		{
			get
			{
				// Checks run in a fixed priority: vertical splitter button, horizontal button,
				// central splitter box, then the stripes. A negative stripe position means that
				// stripe is absent.
				if (enableSplitButtons)
				{
					Point pt = PointToClient(Cursor.Position);
					if (showVSplitterButton && vSplitterButtonBox.Contains(pt))
					{
						return splitVerticalCursor;
					}
					if (showHSplitterButton && hSplitterButtonBox.Contains(pt))
					{
						return splitHorizontalCursor;
					}
					if (checkSplitter && splitterBox.Contains(pt))
					{
						return splitCursor;
					}
					if ((vSplitterStripeTop >= 0) && vSplitterStripe.Contains(pt))
					{
						return splitVerticalCursor;
					}
					if ((hSplitterStripeLeft >= 0) && hSplitterStripe.Contains(pt))
					{
						return splitHorizontalCursor;
					}
				}
				return base.Cursor;
			}

			set { base.Cursor = value; }
		}

		protected void DrawStrip(Form strip, Rectangle stripRect)
		{
			// The strips are top-level forms, so the client rectangle is converted to screen
			// coordinates before SetWindowPos shows and sizes the strip without activating it.
			Rectangle rect = RectangleToScreen(stripRect);
			UnsafeNativeMethods.SetWindowPos(strip.Handle, IntPtr.Zero, rect.X, rect.Y, rect.Width, rect.Height,
				UnsafeNativeMethods.SetWindowPosFlags.NoActivate | UnsafeNativeMethods.SetWindowPosFlags.ShowWindow);
		}

		protected static void HideStrip(Form strip)
		{
			// Collapsing the strip to zero size and hiding it leaves it ready for the next
			// DrawStrip.
			UnsafeNativeMethods.SetWindowPos(strip.Handle, IntPtr.Zero, 0, 0, 0, 0,
				UnsafeNativeMethods.SetWindowPosFlags.NoActivate | UnsafeNativeMethods.SetWindowPosFlags.HideWindow);
		}

		public void DoOnPaint(PaintEventArgs e)
		{
			// Nothing is drawn while a scene is painting, building its render list, or while the
			// pinger holds or is acquiring its lock.
			if (GraphicsSceneContext.Painting || GraphicsSceneContext.BuildingRenderList || Pinger.InPingOrAcquiringLock)
			{
				return;
			}

			CheckUpdateScrollbars();

			using (SolidBrush brush = new SolidBrush(BackColor))
			{
				if (showVSplitterButton)
				{
					e.Graphics.FillRectangle(brush, vSplitterButtonBox);
					ControlPaint.DrawBorder3D(e.Graphics, vSplitterButtonBox, Border3DStyle.Raised);
				}

				if (showHSplitterButton)
				{
					e.Graphics.FillRectangle(brush, hSplitterButtonBox);
					ControlPaint.DrawBorder3D(e.Graphics, hSplitterButtonBox, Border3DStyle.Raised);
				}
				//
				// If showing the Scrollbars, then remove (fill with background color) the rectangle region that the 
				// two bars intersect. Also paint some thing odd indicating which scene is active
				if (showScrollBars)
				{
					// The corner square is where the horizontal and vertical scroll bars meet,
					// inside the frame.
					int left = ClientSize.Width - this.frameThickness - this.vScrollWidth;
					int top = ClientSize.Height - this.frameThickness - this.hScrollHeight;
					Rectangle iRect = new Rectangle(left, top, this.vScrollWidth, hScrollHeight);
					e.Graphics.FillRectangle(brush, iRect);

					//
					// Handle some marking as to which Window is active

					if (this.selectedScene != null)
					{
						// The corner is split into four quadrants that mark the active scene:
						// index 0 top-left, 1 top-right, 2 bottom-right, 3 bottom-left. For
						// example, vScrollWidth 17 gives a quadrant width of 7. Any other index
						// repaints the whole corner square.
						left += 1;
						top += 1;
						int width = vScrollWidth / 2 - 1;
						int height = hScrollHeight / 2 - 1;

						switch (this.selectedScene.SceneIndex)
						{
							case 0:
								iRect = new Rectangle(left, top, width, height);
								break;
							case 1:
								left = left + width + 1;
								iRect = new Rectangle(left, top, width, height);
								break;
							case 2:
								left = left + width + 1;
								top = top + height + 1;
								iRect = new Rectangle(left, top, width, height);
								break;
							case 3:
								top = top + height + 1;
								iRect = new Rectangle(left, top, width, height);
								break;
						}
						using (SolidBrush iWindow = new SolidBrush(Color.FromArgb(254, 188, 97)))
						{
							e.Graphics.FillRectangle(iWindow, iRect);
						}
					}
				}

				//
				// Draw a border line around each active window
				//
				if (this.frameThickness > 0)
				{
					// Visible scenes are counted across all windows. The break leaves only the
					// inner loop, which is enough, since the count only needs to go past 1.
					int visibleViews = 0;
					foreach (IInteractionWindow hostWin in InteractionWindow.AllWindows)
					{
						foreach (GraphicsScene scene in hostWin.Scenes)
						{
							if (scene.Visible)
							{
								if (++visibleViews > 1)
									break;
							}
						}
					}

					bool spaceCorbaConnected = OblaLioWebSocketClient.IsConnected();

					// The active frame colors apply only to this window when it is the active one,
					// and only if more than one view is visible, the web socket client reports a
					// connection, or IdentifyViewPort is set.
					bool drawActive = ((visibleViews > 1) || (spaceCorbaConnected) || IdentifyViewPort) && this == InteractionWindow.ActiveWindow;

					for (int i = 0; i < scenes.Count; i++)
					{
						if (viewHostVisible[i])
						{
							// The frame surrounds the view box by frameThickness on each side. For
							// example, a width of 100 with a thickness of 2 gives 104.
							int top = viewHostBox[i].Top - frameThickness;
							int left = viewHostBox[i].Left - frameThickness;
							int width = viewHostBox[i].Width + 2 * frameThickness;
							int height = viewHostBox[i].Height + 2 * frameThickness;
							if (showScrollBars)
							{
								// Frames are widened over the scroll-bar gutters, depending on
								// which neighboring slots are hidden. Slot 2 always takes both
								// gutters, slot 1 always the vertical one, and slot 3 always the
								// horizontal one.
								switch (i)
								{
									case 0:
										//
										// The bottom panel 
										if (viewHostVisible[3] == false)
											height += hScrollHeight;

										//
										// If the right panel is showing then nothing is needed
										// else add a vertical scroll bar width
										if (viewHostVisible[1] == false)
											width += vScrollWidth;
										break;
									case 1:
										width += vScrollWidth;
										if (viewHostVisible[2] == false)
											height += hScrollHeight;
										break;
									case 2:
										width += vScrollWidth;
										height += hScrollHeight;
										break;
									case 3:
										height += hScrollHeight;

										if (viewHostVisible[2] == false)
											width += vScrollWidth;

										break;
								}
							}
							// One pixel is taken off each side because DrawRectangle outlines
							// width plus one pixels.
							Rectangle rect = new Rectangle(left, top, width - 1, height - 1);
							Color color1;
							Color color2;
							// A zero ARGB value in an active or connected color falls back to the
							// plain frame color.
							if (drawActive && scenes[i] == this.selectedScene)
							{
								if (spaceCorbaConnected)
								{
									color1 = connectedFrameColor1.ToArgb() == 0 ? frameColor1 : connectedFrameColor1;
									color2 = connectedFrameColor2.ToArgb() == 0 ? frameColor2 : connectedFrameColor2;
								}
								else
								{
									color1 = activeFrameColor1.ToArgb() == 0 ? frameColor1 : activeFrameColor1;
									color2 = activeFrameColor2.ToArgb() == 0 ? frameColor2 : activeFrameColor2;
								}                                
							}
							else
							{
								color1 = frameColor1;
								color2 = frameColor2;
							}
							bool inflate = false;
							// Each line is drawn only when the plain frame color is non-zero. The
							// second line is inset by one pixel only when the first line was also
							// drawn.
							if (frameColor1.ToArgb() != 0)
							{
								inflate = true;
								using (Pen pen = new Pen(color1))
								{
									e.Graphics.DrawRectangle(pen, rect);
								}
							}
							if (frameColor2.ToArgb() != 0)
							{
								if (inflate)
								{
									rect.Inflate(-1, -1);
								}
								using (Pen pen = new Pen(color2))
								{
									e.Graphics.DrawRectangle(pen, rect);
								}
							}
						}
					}
				}

				//
				// Stipe space between panels
				if (vSplitterStripeTop >= 0)
				{
					// Stripes fill the gaps between panels with the background color whenever
					// their position is not negative.
					e.Graphics.FillRectangle(brush, vSplitterStripe);
				}
				if (hSplitterStripeLeft >= 0)
				{
					e.Graphics.FillRectangle(brush, hSplitterStripe);
				}
			}
		}

		public void DoOnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				leftMouseDownScreenPos = Control.PointToScreen(e.Location);
			OnJournalStepMouseDown(e.Button, e.Clicks, e.X, e.Y, e.Delta);
		}
    }
}
