using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// Wraps a graphics window by its id rather than by reference, so a closed window is detected
	/// on each access instead of being kept alive. Two wrappers are equal when their ids match,
	/// even if they are separate instances.
	/// </summary>
	class InnerWindow : RemoteObject, IEquatable<InnerWindow>, IDeletable
	{
		// State
		private readonly int subjectId;

		#region EventForwarding
		/// <summary>
		/// Each forwarder table is static and shared by all wrappers, so handlers added through one
		/// wrapper can be removed through another wrapper of the same window.
		/// </summary>
		private static EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, SelectionChangedForwarder> selectionChangedTable;

		public void Add_SelectionChanged(EventHandlerShim<EventArgs> handler)
		{
			SelectionChangedTable.AddShim(Subject, handler);
		}

		public void Remove_SelectionChanged(EventHandlerShim<EventArgs> handler)
		{
			SelectionChangedTable.RemoveShim(Subject, handler);
		}

		/// <summary>
		/// Created lazily with no lock; two first calls on different threads could each build a
		/// table, and handlers added to the discarded one would be lost.
		/// </summary>
		static EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, SelectionChangedForwarder> SelectionChangedTable
		{
			get
			{
				if (selectionChangedTable == null)
					selectionChangedTable = new EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, SelectionChangedForwarder>();
				return selectionChangedTable;
			}
		}

		private class SelectionChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventArgs>
		{
			protected override void AddHandler()
			{
				Subject.SelectionChanged += HandleEvent;
			}

			protected override void RemoveHandler()
			{
				Subject.SelectionChanged -= HandleEvent;
			}

			/// <summary>
			/// Senders receive a fresh window wrapper and empty args, so the selection details in
			/// the original args are not passed on.
			/// </summary>
			private void HandleEvent(object sender, SelectionEventArgs args)
			{ ForwardEvent(Window.Wrap(Subject), System.EventArgs.Empty); }
		}
		#endregion
		#region EventForwarding
		private static EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, PreselectionChangedForwarder> preselectionChangedTable;

		public void Add_PreselectionChanged(EventHandlerShim<EventArgs> handler)
		{
			PreselectionChangedTable.AddShim(Subject, handler);
		}

		public void Remove_PreselectionChanged(EventHandlerShim<EventArgs> handler)
		{
			PreselectionChangedTable.RemoveShim(Subject, handler);
		}

		static EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, PreselectionChangedForwarder> PreselectionChangedTable
		{
			get
			{
				if (preselectionChangedTable == null)
					preselectionChangedTable = new EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, PreselectionChangedForwarder>();
				return preselectionChangedTable;
			}
		}

		private class PreselectionChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventArgs>
		{
			protected override void AddHandler()
			{
				Subject.PreselectionChanged += HandleEvent;
			}

			protected override void RemoveHandler()
			{
				Subject.PreselectionChanged -= HandleEvent;
			}

			private void HandleEvent(object sender, EventArgs args)
			{
				ForwardEvent(Window.Wrap(Subject), System.EventArgs.Empty);
			}
		}
		#endregion
		#region EventForwarding
		private static EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, ClosedForwarder> closedTable;

		public void Add_Closed(EventHandlerShim<EventArgs> handler)
		{
			ClosedTable.AddShim(Subject, handler);
		}

		public void Remove_Closed(EventHandlerShim<EventArgs> handler)
		{
			ClosedTable.RemoveShim(Subject, handler);
		}

		static EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, ClosedForwarder> ClosedTable
		{
			get
			{
				if (closedTable == null)
					closedTable = new EventForwarderTable<OblaLio.UserInterface.IInteractionWindow, EventArgs, ClosedForwarder>();
				return closedTable;
			}
		}

		private class ClosedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventArgs>
		{
			protected override void AddHandler()
			{
				// There is no per-window close event here, so this listens to the global removal
				// event and filters by subject.
				GraphicsWindow.WindowRemoved += HandleEvent;
			}

			protected override void RemoveHandler()
			{
				GraphicsWindow.WindowRemoved -= HandleEvent;
			}

			private void HandleEvent(object sender, SubjectEventArgs<GraphicsWindow> e)
			{
				// Every forwarder sees every window removal; only the one for this window may
				// forward it.
				if (e.Subject == Subject)
				{
					ForwardEvent(Window.Wrap(Subject), System.EventArgs.Empty);
				}
			}
		}
		#endregion

		/// <summary>
		/// Only the id is kept; the subject itself is looked up again on every access.
		/// </summary>
		private InnerWindow(OblaLio.UserInterface.IInteractionWindow subject)
		{
			this.subjectId = subject.Id;
		}

		private OblaLio.UserInterface.IInteractionWindow RawSubject
		{
			get { return OblaLio.UserInterface.GraphicsWindow.FromId(subjectId); }
		}

		public OblaLio.UserInterface.IInteractionWindow Subject
		{
			// Throws once the window is gone, so any member that goes through Subject fails after
			// the window closes.
			get { return Unwrap("this", this); }
		}

		public static InnerWindow Wrap(OblaLio.UserInterface.IInteractionWindow subject)
		{
			// A null subject maps to a null wrapper, so callers can wrap optional windows
			// directly.
			return subject == null ? null : new InnerWindow(subject);
		}

		public static ICollection<InnerWindow> Wrap(ICollection<OblaLio.UserInterface.IInteractionWindow> subjects)
		{
			return subjects.ToArray(subject => Wrap(subject));
		}

		public static IList<InnerWindow> Wrap(IList<OblaLio.UserInterface.IInteractionWindow> subjects)
		{
			return ((ICollection<OblaLio.UserInterface.IInteractionWindow>)subjects).ToArray(subject => Wrap(subject));
		}

		public static OblaLio.UserInterface.IInteractionWindow Unwrap(string argName, InnerWindow wrapper)
		{
			// A null wrapper unwraps to null without a check; callers that need a window must
			// validate the argument themselves.
			if (wrapper == null)
			{
				return null;
			}
			OblaLio.UserInterface.IInteractionWindow result = wrapper.RawSubject;
			if (result == null)
			{
				// A wrapper whose id no longer resolves means the window was deleted; that is
				// reported against the caller's argument name.
				throw Argument.ObjectIsNotDeletedViolation(argName);
			}
			return result;
		}

		public static ICollection<OblaLio.UserInterface.IInteractionWindow> Unwrap(string argName, ICollection<InnerWindow> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		public static IList<OblaLio.UserInterface.IInteractionWindow> Unwrap(string argName, IList<InnerWindow> wrappers)
		{
			return ((ICollection<InnerWindow>)wrappers).ToArray(wrapper => Unwrap(argName, wrapper));
		}

		public static bool operator ==(InnerWindow a, InnerWindow b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}

			return (!ReferenceEquals(a, null))
				&& (!ReferenceEquals(b, null))
				&& a.Equals(b);
		}

		public static bool operator !=(InnerWindow a, InnerWindow b)
		{
			return !(a == b);
		}

		public bool Equals(InnerWindow other)
		{
			// Equality uses only the id, so it still works after the window is deleted and never
			// touches the subject.
			return
				(!ReferenceEquals(other, null)) &&
				this.subjectId == other.subjectId;
		}

		public override bool Equals(object other)
		{
			return this.Equals(other as InnerWindow);
		}

		public override int GetHashCode()
		{
			// Uses only the id, like Equals, so hashing works even after the window is deleted.
			return subjectId.GetHashCode();
		}

		public bool IsVisible
		{
			get
			{
				return Result<bool>(Access.Read, UseThread.Any, () => ((GraphicsWindow)Subject).Visible);
			}
			set
			{
				// A window that has a command bound to it cannot have its visibility set through
				// this property.
				if (this.Command != null)
					throw new InvalidOperationException("IsVisible cannot be set because the Command property is not null.");
				Execute(Access.Write, UseThread.Main, () =>
				{
					OblaLio.UserInterface.IInteractionWindow subject = Subject;
					((GraphicsWindow)subject).Visible = value;
					// Hiding the window records its document in NewDocuments.
					if (!value)
						NewDocuments.Add(subject.Document);
				});
			}
		}

		public Document Document
		{
			get
			{
				return Result(Access.Read, UseThread.Any,
					() => OblaLio.Api.V13.Document.Wrap(Subject.EvalContext.Document));
			}
		}

		public Window Copy()
		{
			return Result(Access.Write, UseThread.Main, () => Window.Wrap(ApplicationManager.Application.CopyWindow(Subject)));
		}

		public void ZoomExtents()
		{
			// Runs as a posted task instead of inline, so the zoom happens after the current call
			// returns. ZoomSelection below runs synchronously.
			Execute(Access.PermittedWrite, UseThread.Main, () => InvokeHelper.BeginInvoke(new Task(() => OblaLio.Commands.ZoomExtents.Execute(Subject, true, false, false))));
		}

		public void ZoomSelection()
		{
			Execute(Access.PermittedWrite, UseThread.Main, () => OblaLio.Commands.ZoomExtents.Execute(Subject, true, true, false));
		}

		public Matrix Projection
		{
			get
			{
				return Result(Access.Read, UseThread.Main, () => Matrix.Wrap(Subject.ActiveView.Projection));
			}
		}

		public void SetProjection(Matrix projection, bool zoomExtents, bool animate)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				Subject.ActiveView.SetViewProjection(Matrix.Unwrap("projection", projection), zoomExtents, animate);
			});
		}

		public void SetProjection(Frame viewPlane, double viewSize)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				// This check runs inside Execute, so its exception is raised from within the
				// Execute wrapper rather than before it.
				Argument.LengthIsPositive("viewSize", viewSize);

				OblaLio.Geometry.IFrame actualFrame = Frame.Unwrap("viewPlane", viewPlane);
				OblaLio.Geometry.Matrix t1 = OblaLio.Geometry.Matrix.CreateTransformToFrame(actualFrame);
				// Maps the view frame into local coordinates and then scales by 1/viewSize. For
				// example, a viewSize of 0.5 gives a scale of 2, so half a system unit fills one
				// projection unit.
				OblaLio.Geometry.Matrix t2 = OblaLio.Geometry.Matrix.CreateScale(1 / viewSize) * t1.Inverse;

				Subject.ActiveView.SetViewProjection(t2, false, false);
			});
		}

		public DocObject Scene
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
					DocObject.Wrap(Subject.Object));
			}
		}

		public Box SceneBox
		{
			get
			{
				return Result(Access.Read, UseThread.Main, () => Box.Wrap(Subject.ActiveView.SceneBox));
			}
		}

		public Layer ActiveLayer
		{
			get
			{
				return Result(Access.Read, UseThread.Any,
					() => Layer.Wrap(PresentationHelper.GetLayer(Subject.RootContext)));
			}
			set
			{
				// Null is rejected before switching threads, so the caller gets the error
				// directly.
				Argument.ObjectIsNotNull("value", value);

				Execute(Access.Write, UseThread.Main, () =>
				{
					var subj = this.Subject;
					var layer = Layer.Unwrap("value", value);
					// A layer from another document cannot become active; contexts are compared by
					// reference.
					if (subj.Object.Context != layer.Context)
						throw new ArgumentException("The layer belongs to the wrong document.");

					PresentationHelper.SetLayer(subj.RootContext, layer);
				});
			}
		}

		public void DeleteLayers(string name)
		{
			Argument.StringIsNotEmpty("name", name);
			// The name must be non-empty and untrimmable before it is compared with the default
			// layer name.
			Argument.StringIsNotTrimmable("name", name);

			Execute(Access.Write, UseThread.Main, () =>
			{
				var view = this.Subject;
				var defaultName = OblaLio.Presentation.GetPresentation(view.Object).DefaultLayer.Name;
				// Compared with the exact default name, so only an exact match is refused here.
				if (name == defaultName)
					throw new ArgumentException("The default layer cannot be deleted.");

				DeleteLayerCommand.Execute(view, name);
			});
		}

		public void Export(WindowExportFormat format, string path)
		{
			Argument.PathIsValid("path", path);

			Execute(Access.Write, UseThread.Main, () =>
			{
				// Checked before the extension is changed and the license is checked, so a format
				// that is not allowed never touches the path.
				if (RequiresDesignWindow(format) && !this.IsDesignWindow)
					throw new InvalidOperationException("The specified export format can only be used with a design window.");

				// Any extension the caller gave is replaced. For example, "out.txt" exported as
				// Png becomes "out.png".
				path = Path.ChangeExtension(path, format.GetFileExtension());

				License.CheckLicenseToExport(path);

				var win = this.Subject;
				// Scenes are updated before the snapshot or export so the output reflects current
				// state.
				win.UpdateScenes(UpdateSceneType.All, true, false);

				ImageFormat imageFormat;
				if (TryGetImageFormat(format, out imageFormat))
				{
					var view = win.ActiveView;
					// Image formats are saved as a snapshot of the active view at its current
					// pixel size. Every other format goes through document export.
					using (var snapshot = view.CreateSnapshot(false, false, true, true, view.Size, null, -1, true, true))
						snapshot.Save(path, imageFormat);
				}
				else
				{
					ApplicationManager.Application.Export(win.Document, path);
				}
			});
		}

		private static bool TryGetImageFormat(WindowExportFormat format, out ImageFormat imageFormat)
		{
			switch (format)
			{
				case WindowExportFormat.Bmp:
					imageFormat = ImageFormat.Bmp;
					return true;
				case WindowExportFormat.Jpeg:
					imageFormat = ImageFormat.Jpeg;
					return true;
				case WindowExportFormat.Png:
					imageFormat = ImageFormat.Png;
					return true;
				case WindowExportFormat.Tiff:
					imageFormat = ImageFormat.Tiff;
					return true;
				case WindowExportFormat.Gif:
					imageFormat = ImageFormat.Gif;
					return true;
				default:
					// Formats without a matching image format fall through to document export.
					return TryGetHelper.Failed(out imageFormat);
			}
		}

		private static bool RequiresDesignWindow(WindowExportFormat format)
		{
			switch (format)
			{
				case WindowExportFormat.Amf:
				case WindowExportFormat.Pov:
					return true;
				default:
					return false;
			}
		}

		private bool IsDesignWindow
		{
			get
			{
				// A design window is one whose scene object is an IPart.
				return this.Subject.Object is IPart;
			}
		}

		public double LengthConversion
		{
			get
			{
				return Units.LengthFactor;
			}
		}

		public string LengthSymbol
		{
			get
			{
				return Units.LengthProperties.Symbol;
			}
		}

		public string FormatLength(double systemLength)
		{
			// Negative lengths are allowed in the formatted output.
			return Length.Format(systemLength, Units, Length.FormatOptions.DefaultAllowNegative,
				false, true, null, true, true, false);
		}

		public bool TryParseLength(string text, out double systemLength)
		{
			return Length.Parse(text, Units, out systemLength);
		}

		public double AngleConversion
		{
			get
			{
				return Units.AngleFactor;
			}
		}

		public string AngleSymbol
		{
			// The symbol is fixed as degrees and does not depend on the document units, unlike the
			// length and mass symbols.
			get
			{
				return "°";
			}
		}

		public string FormatAngle(double systemAngle)
		{
			return Angle.Format(systemAngle, Units);
		}

		public bool TryParseAngle(string text, out double systemAngle)
		{
			// Angle parsing ignores the document units, while length and mass parsing use them.
			return Angle.Parse(text, out systemAngle);
		}

		public double MassConversion
		{
			get
			{
				return Units.MassFactor;
			}
		}

		public string MassSymbol
		{
			get
			{
				return Units.MassSymbol;
			}
		}

		public string FormatMass(double systemMass)
		{
			return Mass.FormatMass(systemMass, Units);
		}

		public bool TryParseMass(string text, out double systemMass)
		{
			return Mass.Parse(text, Units, out systemMass);
		}

		/// <summary>
		/// Looked up from the scene object on every call; it is not cached.
		/// </summary>
		private IUnits Units
		{
			get
			{
				return DocumentUnitHelper.GetUnits(Subject.Object);
			}
		}

		public ICollection<Group> Groups
		{
			get
			{
				return Result(Access.Read, UseThread.Any,
					() =>
					{
						OblaLio.IPart part = Subject.Object as OblaLio.IPart;
						// A scene that is not a part, or a part that has no single selection
						// table, gives an empty collection instead of null.
						if (part == null)
							return EmptyCollection<Group>.Default;

						IStoredSelectionTable table;
						if (!part.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out table))
							return EmptyCollection<Group>.Default;

						// Fillet selections are excluded, so only named groups are returned.
						return Group.Wrap(table.GetChildren<INamedSelection>().Filter(
							selection => !(selection is INamedFilletSelection)));
					});
			}
		}

		public InteractionMode InteractionMode
		{
			get
			{
				return Result(Access.Read, UseThread.Main, () => InteractionModeHelper.GetExteralMode(Subject.SectionMode));
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Main, () => ShowSectionCommand.Execute(Subject, InteractionModeHelper.GetInternalMode(value)));
			}
		}

		public System.Drawing.Size Size
		{
			get
			{
				return Result(Access.Read, UseThread.Main, () => Subject.ActiveView.Size);
			}
		}

		public System.Drawing.Point CursorPosition
		{
			get
			{
				return Result(Access.Read, UseThread.Main, () => Subject.ActiveView.PointToClient(Control.MousePosition));
			}
		}

		public Command Command
		{
			get
			{
				return Result(Access.Read, UseThread.Main, () =>
				{
					var uiCommand = UICommandManager.Instance.GetUICommand((GraphicsWindow)Subject);
					// The empty placeholder command is exposed as null, so callers can test for
					// "no command".
					return Command.Wrap(uiCommand == UICommandCollection.EmptyCommand ? null : uiCommand);
				});
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Main, () =>
				{
					var uiCommand = Command.Unwrap("value", value);

					var currentWindow = (GraphicsWindow)Subject;
					UICommandManager.Instance.SetUICommand(currentWindow, uiCommand);
					// Clearing the command also clears the window's image and text.
					if (uiCommand == null)
					{
						currentWindow.Image = null;
						currentWindow.Text = null;
					}
				});
			}
		}

		public void Delete()
		{
			Execute(Access.Write, UseThread.Main, () => ApplicationManager.Application.CloseWindow(Subject));
		}

		public bool IsDeleted
		{
			get
			{
				// Uses RawSubject because Subject would throw for a deleted window.
				return Result(Access.Read, UseThread.Any, () => this.RawSubject == null);
			}
		}
	}
}
