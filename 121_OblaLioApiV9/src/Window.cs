/*
 * Public window handle that forwards its instance members to the InnerWindow it wraps, while
 * static members go to one lazily created WindowStatic. Event subscriptions are passed on wrapped
 * in EventHandlerShim objects: instance events go to the inner window, window-wide events go to
 * the static object. Wrap and Unwrap convert between the internal IInteractionWindow and this
 * type, singly or in collections. Equality compares the wrapped inner windows rather than the
 * handles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
	[Serializable]
	public class Window : IEquatable<Window>, IDeletable, IKeepAliveWrapper, IKeepAliveObject
	{
		/// <summary>
		/// Within this type it is set only by the constructor, which Wrap calls only when
		/// InnerWindow.Wrap returned a non-null inner window.
		/// </summary>
		private readonly OblaLio.Api.V9.InnerWindow innerWrapper;

		/// <summary>
		/// Each add and remove builds a new EventHandlerShim around the delegate, so removal
		/// depends on the receiving side matching shims by the delegate they wrap rather than by
		/// shim instance.
		/// </summary>
		public static event EventHandler<EventArgs> ActiveWindowChanged
		{
			add { Static.Add_ActiveWindowChanged(new EventHandlerShim<EventArgs>(value)); }
			remove { Static.Remove_ActiveWindowChanged(new EventHandlerShim<EventArgs>(value)); }
		}

		public event EventHandler<EventArgs> SelectionChanged
		{
			// Instance events are registered on this handle's inner window.
			add { InnerWrapper.Add_SelectionChanged(new EventHandlerShim<EventArgs>(value)); }
			remove { InnerWrapper.Remove_SelectionChanged(new EventHandlerShim<EventArgs>(value)); }
		}

		public static event EventHandler<SubjectEventArgs<Window>> WindowSelectionChanged
		{
			// Registered on the shared WindowStatic object, so subscribing needs no window
			// instance.
			add { Static.Add_WindowSelectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
			remove { Static.Remove_WindowSelectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
		}

		public event EventHandler<EventArgs> PreselectionChanged
		{
			add { InnerWrapper.Add_PreselectionChanged(new EventHandlerShim<EventArgs>(value)); }
			remove { InnerWrapper.Remove_PreselectionChanged(new EventHandlerShim<EventArgs>(value)); }
		}

		public static event EventHandler<SubjectEventArgs<Window>> WindowPreselectionChanged
		{
			add { Static.Add_WindowPreselectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
			remove { Static.Remove_WindowPreselectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
		}

		public static event EventHandler<SubjectEventArgs<Window>> WindowAdded
		{
			add { Static.Add_WindowAddedChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
			remove { Static.Remove_WindowAddedChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
		}

		public static event EventHandler<SubjectEventArgs<Window>> WindowRemoved
		{
			add { Static.Add_WindowRemovedChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
			remove { Static.Remove_WindowRemovedChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
		}

		public event EventHandler<EventArgs> Closed
		{
			add { InnerWrapper.Add_Closed(new EventHandlerShim<EventArgs>(value)); }
			remove { InnerWrapper.Remove_Closed(new EventHandlerShim<EventArgs>(value)); }
		}

		#region Constructors

		/// <summary>
		/// Private, so within this type handles come only from Wrap.
		/// </summary>
		private Window(OblaLio.Api.V9.InnerWindow innerWrapper)
		{
			this.innerWrapper = innerWrapper;
		}

		private OblaLio.Api.V9.InnerWindow InnerWrapper
		{
			get
			{
				return innerWrapper;
			}
		}

		internal static Window Wrap(OblaLio.UserInterface.IInteractionWindow subject)
		{
			var inner = OblaLio.Api.V9.InnerWindow.Wrap(subject);
			// Returns null, not a handle, whenever InnerWindow.Wrap returns null.
			return inner == null ? null : new Window(inner);
		}

		internal static ICollection<Window> Wrap(ICollection<OblaLio.UserInterface.IInteractionWindow> subjects)
		{
			// Maps each subject through the single-item Wrap.
			return subjects.ToArray(subject => Wrap(subject));
		}

		internal static IList<Window> Wrap(IList<OblaLio.UserInterface.IInteractionWindow> subjects)
		{
			// The cast selects the ICollection form of ToArray, whose result is also returned as
			// an IList.
			return ((ICollection<OblaLio.UserInterface.IInteractionWindow>) subjects).ToArray(subject => Wrap(subject));
		}

		internal static OblaLio.UserInterface.IInteractionWindow Unwrap(string argName, Window wrapper)
		{
			// A null wrapper throws NullReferenceException when its InnerWrapper is read; argName
			// is passed on to InnerWindow.Unwrap.
			return OblaLio.Api.V9.InnerWindow.Unwrap(argName, wrapper.InnerWrapper);
		}

		internal static ICollection<OblaLio.UserInterface.IInteractionWindow> Unwrap(string argName, ICollection<Window> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<OblaLio.UserInterface.IInteractionWindow> Unwrap(string argName, IList<Window> wrappers)
		{
			return ((ICollection<Window>) wrappers).ToArray(wrapper => Unwrap(argName, wrapper));
		}

		public static bool operator ==(Window a, Window b)
		{
			// The reference check covers two nulls and the same handle. Otherwise two non-null
			// handles are equal when their inner windows compare equal under InnerWindow's ==
			// operator.
			if ((object) a == b) return true;
			if ((object) a == null || (object) b == null) return false;
			return a.InnerWrapper == b.InnerWrapper;
		}

		public static bool operator !=(Window a, Window b)
		{
			return !(a == b);
		}

		public bool Equals(Window other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			// An argument that is not a Window becomes null through as, and comparing this
			// non-null handle with null gives false.
			return this == (other as Window);
		}

		public override int GetHashCode()
		{
			// Hashes the inner window, matching operator == which compares inner windows.
			return InnerWrapper.GetHashCode();
		}
		#endregion

		#region Statics

		private static OblaLio.Api.V9.WindowStatic Static
		{
			get
			{
				// Created by SingleCall.Create on first use and cached in factory for later static
				// calls.
				return
					OblaLio.Api.V9.Window.factory ??
					(OblaLio.Api.V9.Window.factory = OblaLio.Api.V9.SingleCall.Create<OblaLio.Api.V9.WindowStatic>());
			}
		}

		public static Window Create(Part scene, bool visible)
		{
			return Static.Create(scene, visible);
		}

		public static Window Create(DrawingSheet scene)
		{
			return Static.Create(scene);
		}

		public static Window CreateEmbedded(Part scene, EmbeddedWindowHandler handler)
		{
			return Static.CreateEmbedded(scene, handler);
		}

		// storage for static member OblaLio.Api.V9.Window.factory
		private static OblaLio.Api.V9.WindowStatic factory;
		#endregion

		public bool IsVisible
		{
			get
			{
				return InnerWrapper.IsVisible;
			}
			set
			{
				InnerWrapper.IsVisible = value;
			}
		}

		public static ICollection<Window> AllWindows
		{
			get
			{
				return Static.AllWindows;
			}
		}

		/// <summary>
		/// These overloads are chosen by parameter type at compile time, so a bare null argument
		/// needs a cast to pick one.
		/// </summary>
		public static ICollection<Window> GetWindows(Document doc)
		{
			return Static.GetWindows(doc);
		}

		public static ICollection<Window> GetWindows(Part scene)
		{
			return Static.GetWindows(scene);
		}

		public static ICollection<Window> GetWindows(DrawingSheet scene)
		{
			return Static.GetWindows(scene);
		}

		public Document Document
		{
			get
			{
				return InnerWrapper.Document;
			}
		}

		public static Window ActiveWindow
		{
			get
			{
				return Static.ActiveWindow;
			}
			set
			{
				Static.ActiveWindow = value;
			}
		}

		public Window Copy()
		{
			return InnerWrapper.Copy();
		}

		public void ZoomExtents()
		{
			InnerWrapper.ZoomExtents();
		}

		public void ZoomSelection()
		{
			InnerWrapper.ZoomSelection();
		}

		public Matrix Projection
		{
			get { return InnerWrapper.Projection; }
		}

		/// <summary>
		/// Projection is read-only here; a view such as ViewProjection.Front is applied through
		/// this method.
		/// </summary>
		public void SetProjection(Matrix projection, bool zoomExtents, bool animate)
		{
			InnerWrapper.SetProjection(projection, zoomExtents, animate);
		}

		public void SetProjection(Frame viewPlane, double viewSize)
		{
			InnerWrapper.SetProjection(viewPlane, viewSize);
		}

		public DocObject Scene
		{
			get { return InnerWrapper.Scene; }
		}

		public Box SceneBox
		{
			get { return InnerWrapper.SceneBox; }
		}

		public Layer ActiveLayer
		{
			get
			{
				return InnerWrapper.ActiveLayer;
			}
			set
			{
				InnerWrapper.ActiveLayer = value;
			}
		}

		public void DeleteLayers(string name)
		{
			InnerWrapper.DeleteLayers(name);
		}

		public void Export(WindowExportFormat format, string path)
		{
			InnerWrapper.Export(format, path);
		}

		public double LengthConversion
		{
			get { return InnerWrapper.LengthConversion; }
		}

		public string LengthSymbol
		{
			get { return InnerWrapper.LengthSymbol; }
		}

		public string FormatLength(double systemLength)
		{
			return InnerWrapper.FormatLength(systemLength);
		}

		public bool TryParseLength(string text, out double systemLength)
		{
			return InnerWrapper.TryParseLength(text, out systemLength);
		}

		public double AngleConversion
		{
			get { return InnerWrapper.AngleConversion; }
		}

		public string AngleSymbol
		{
			get { return InnerWrapper.AngleSymbol; }
		}

		public string FormatAngle(double systemAngle)
		{
			return InnerWrapper.FormatAngle(systemAngle);
		}

		public bool TryParseAngle(string text, out double systemAngle)
		{
			return InnerWrapper.TryParseAngle(text, out systemAngle);
		}

		public double MassConversion
		{
			get { return InnerWrapper.MassConversion; }
		}

		public string MassSymbol
		{
			get { return InnerWrapper.MassSymbol; }
		}

		public string FormatMass(double systemMass)
		{
			return InnerWrapper.FormatMass(systemMass);
		}

		public bool TryParseMass(string text, out double systemMass)
		{
			return InnerWrapper.TryParseMass(text, out systemMass);
		}

		public static bool TryParseValue(string text, out double value)
		{
			return Static.TryParseValue(text, out value);
		}

		public ICollection<Group> Groups
		{
			get { return InnerWrapper.Groups; }
		}

		public void SetTool(OblaLio.Api.V9.Tool tool)
		{
			// Rejects a null tool, then lets the tool initialize against this handle before the
			// inner window receives it.
			Argument.ObjectIsNotNull("tool", tool);
			tool.Initialize(this);
			InnerWrapper.SetTool(tool);
		}

		public OblaLio.Api.V9.Tool ActiveTool
		{
			get { return InnerWrapper.ActiveTool; }
		}

		public InteractionContext SceneContext
		{
			get { return InnerWrapper.SceneContext; }
		}

		public InteractionContext ActiveContext
		{
			get { return InnerWrapper.ActiveContext; }
		}

		public InteractionContext GetContext(IDocObject sceneSpaceRoot)
		{
			return InnerWrapper.GetContext(sceneSpaceRoot);
		}

		public InteractionMode InteractionMode
		{
			get
			{
				return InnerWrapper.InteractionMode;
			}
			set
			{
				InnerWrapper.InteractionMode = value;
			}
		}

		public System.Drawing.Size Size
		{
			get { return InnerWrapper.Size; }
		}

		public System.Drawing.Point CursorPosition
		{
			get { return InnerWrapper.CursorPosition; }
		}

		public OblaLio.Api.V9.Command Command
		{
			get
			{
				return InnerWrapper.Command;
			}
			set
			{
				InnerWrapper.Command = value;
			}
		}

		public void Delete()
		{
			InnerWrapper.Delete();
		}

		public bool IsDeleted
		{
			get { return InnerWrapper.IsDeleted; }
		}

		/// <summary>
		/// Explicit implementation exposes the inner window, not this handle, as the keep-alive
		/// subject.
		/// </summary>
		IKeepAliveObject IKeepAliveWrapper.Subject
		{
			get { return InnerWrapper; }
		}

		public System.Runtime.Remoting.Lifetime.ILease LifetimeLease {
			// The lease belongs to the inner window; this handle holds no lease of its own.
			get { return InnerWrapper.LifetimeLease; }
		}
	}
}
