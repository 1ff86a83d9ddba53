/*
 * Base class for interactive tools. A subclass chooses one to three interaction modes, overrides
 * the protected virtual hooks it needs, and calls Initialize with a window before using members
 * that go through InnerTool. Initialize creates the companion InnerTool through a shared
 * ToolStatic factory and passes the names of overridden hooks found by reflection, so InnerTool
 * can invoke some hooks only when a subclass overrides them. Most public members forward to
 * InnerTool; the callout creators also give each callout one labelled field with a length or angle
 * converter bound to the tool's window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Api.V9.Display;
using OblaLio.Api.V9.Geometry;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V9.Geometry.Point;

namespace OblaLio.Api.V9
{
    public abstract class Tool : KeepAliveObject
    {
        private readonly InteractionMode[] modes;
        private InnerTool innerTool;
        private static ToolStatic factory;

        private static ToolStatic Static
        {
            // Created on first access through SingleCall.Create and then shared by all tools.
            get { return factory ?? (factory = SingleCall.Create<ToolStatic>()); }
        }

        protected Tool(InteractionMode mode)
        {
            // The modes array is passed unchanged to InnerTool, which maps each mode to a host
            // section mode.
            modes = new[] {mode};
        }

        protected Tool(InteractionMode modeA, InteractionMode modeB)
        {
            modes = new[] {modeA, modeB};
        }

        protected Tool(InteractionMode modeA, InteractionMode modeB, InteractionMode modeC)
        {
            modes = new[] { modeA, modeB, modeC };
        }

        internal InnerTool InnerTool
        {
            get
            {
                 // Every member that reads through this property fails with this exception until
                 // Initialize has run.
                 if (innerTool == null)
                    throw new InvalidOperationException("Initialize has not yet been called.");
                return innerTool;
            }
        }

        internal void Initialize( Window window )
        {
            // The InnerTool must exist before OnInitialize runs, because the hook may use members
            // that go through InnerTool. OptionsXml and the overridden-method list are read only
            // here, so later changes to them are not seen.
            innerTool = Static.CreateInnerTool( window, this, modes, GetOverriddenMethods(), OptionsXml );
            Api.KeepAlive( innerTool, true );
            OnInitialize();
        }

        public void SetToolGuideLayout( ToolGuideLayout layout )
        {
            innerTool.SetToolGuideLayout( layout );
        }

        public void SetToolbarLayout( ToolbarLayout layout )
        {
            innerTool.SetToolbarLayout(layout);
        }

        /// <summary>
        /// Read once by Initialize and passed to the host tool; null unless overridden.
        /// </summary>
        public virtual string OptionsXml
        {
            get{return null;}
        }

        private string[] GetOverriddenMethods()
        {
            Type baseType = typeof(Tool);
            // Collects the names of instance methods, public or not, that override a virtual
            // method first defined on Tool. For example, a subclass overriding OnEnable and
            // OnRender yields those two names, while a virtual method first declared in the
            // subclass is excluded because its base definition is not on Tool.
            return GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(info => info.IsVirtual && (info.DeclaringType != baseType) && (info.GetBaseDefinition().DeclaringType == baseType))
                .Select(info => info.Name)
                .ToArray();
        }

        public bool IsEnabled
        {
            get { return InnerTool.IsEnabled; }
        }

        public bool IsDragging
        {
            get { return InnerTool.IsDragging; }
        }

        public ICollection<Type> SelectionTypes
        {
            get { return InnerTool.SelectionTypes; }
            set { InnerTool.SelectionTypes = value; }
        }

        /// <summary>
        /// InnerTool calls this only when a subclass overrides it, with an object already mapped
        /// into InteractionContext and accepted by SelectionTypes. Return the same instance to keep
        /// the pick, or another object to substitute it.
        /// </summary>
        protected internal virtual IDocObject AdjustSelection(IDocObject docObject)
        {
            return docObject;
        }

        public Window Window
        {
            get { return InnerTool.Window; }
        }

        public InteractionContext InteractionContext
        {
            get { return InnerTool.InteractionContext; }
            set { InnerTool.InteractionContext = value; }
        }

        public string StatusText
        {
            get { return InnerTool.StatusText; }
            set { InnerTool.StatusText = value; }
        }

        public bool Require3DContext
        {
            get { return InnerTool.Require3DContext; }
            set { InnerTool.Require3DContext = value; }
        }

        public Graphic Rendering
        {
            get { return InnerTool.Rendering; }
            set { InnerTool.Rendering = value; }
        }

        public Graphic OverlayRendering
        {
            get { return InnerTool.OverlayRendering; }
            set { InnerTool.OverlayRendering = value; }
        }

        public void UpdateDisplay()
        {
            InnerTool.UpdateDisplay();
        }

        public void Apply(string commandText)
        {
            // The text is validated before anything is queued; InnerTool then wraps it in a
            // ToolCommand for the current session.
            Argument.StringIsNotEmpty("commandText", commandText);
            Argument.StringIsNotTrimmable("commandText", commandText);
            innerTool.Apply(commandText);
        }

        public void Complete()
        {
            // Passes false, so the session does not add the work to the last command.
            innerTool.Complete(false);
        }

        public void Cancel()
        {
            innerTool.Cancel();
        }

        /// <summary>
        /// Runs at the end of Initialize, after InnerTool is available.
        /// </summary>
        protected virtual void OnInitialize()
        {
        }

        protected internal virtual bool OnPrepare()
        {
            return true;
        }

        protected internal virtual bool OnApply()
        {
            return true;
        }

        protected internal virtual bool OnComplete()
        {
            return true;
        }

        protected internal virtual void OnCancel()
        {
        }

        protected internal virtual bool OnDragStart(System.Drawing.Point cursorPos, Line cursorRay)
        {
            return false;
        }

        protected internal virtual void OnDragMove(System.Drawing.Point cursorPos, Line cursorRay)
        {
        }

        protected internal virtual void OnDragEnd(System.Drawing.Point cursorPos, Line cursorRay)
        {
        }

        protected internal virtual void OnDragCancel()
        {
        }

        protected internal virtual bool OnClickStart(System.Drawing.Point cursorPos, Line cursorRay)
        {
            return false;
        }

        protected internal virtual void OnClickMove(System.Drawing.Point cursorPos, Line cursorRay)
        {
        }

        protected internal virtual bool OnClickEnd(System.Drawing.Point cursorPos, Line cursorRay)
        {
            return false;
        }

        protected internal virtual void OnClickCancel()
        {
        }

        protected internal virtual bool OnMouseDown(System.Drawing.Point cursorPos, Line cursorRay, MouseButtons button)
        {
            return false;
        }

        protected internal virtual bool OnMouseMove(System.Drawing.Point cursorPos, Line cursorRay, MouseButtons button)
        {
            return false;
        }

        protected internal virtual bool OnMouseUp(System.Drawing.Point cursorPos, Line cursorRay, MouseButtons button)
        {
            return false;
        }

        protected internal virtual bool OnKeyDown(Keys modifiers, Keys code)
        {
            return false;
        }

        protected internal virtual bool OnKeyPress(char key)
        {
            return false;
        }

        protected internal virtual bool OnKeyUp(Keys modifiers, Keys code)
        {
            return false;
        }

        protected internal virtual bool OnEscape()
        {
            return false;
        }

        /// <summary>
        /// InnerTool calls this only when it is overridden and only on a real state change, before
        /// IsEnabled reports the new value.
        /// </summary>
        protected internal virtual void OnEnable(bool enable)
        {
        }

        protected internal virtual bool OnDoubleClick()
        {
            return false;
        }

        protected internal virtual bool OnTripleClick()
        {
            return false;
        }

        /// <summary>
        /// Invoked from InnerTool.UpdateRendering while updateScenes is held false, so Rendering
        /// set here does not request scene updates from the setter.
        /// </summary>
        protected internal virtual void OnRender()
        {
        }

        /// <summary>
        /// Subscribed to each callout dimension's SetValue event only when overridden; field is the
        /// index of the edited field.
        /// </summary>
        protected internal virtual void OnCalloutEdited(Callout callout, int field, double value)
        {
        }

        /// <summary>
        /// Called when the host reports that problem areas were selected.
        /// </summary>
        protected internal virtual void OnIndicatorSelectionChanged()
        {
        }

        public ICollection<Callout> Callouts
        {
            get { return InnerTool.Callouts; }
        }

        public Callout CreateOffsetCallout(Curve curve, bool symmetric)
        {
            var callout = InnerTool.CreateOffsetCallout(curve, symmetric);
            // Each creator gives the callout one field with an empty label and a converter bound
            // to the tool's window.
            callout.SetFields(new CalloutField(string.Empty, new LengthConverter(Window)));
            return callout;
        }

        public Callout CreateRadiusCallout(Point origin)
        {
            // A radius is a non-symmetric offset from a point curve at origin, labelled R and
            // drawn with a leader.
            var callout = InnerTool.CreateOffsetCallout(PointCurve.Create(origin), false);
            callout.SetFields(new CalloutField("R", new LengthConverter(Window)));
            callout.UseLeader = true;
            return callout;
        }

        public Callout CreateDiameterCallout(Point origin, bool useLeader)
        {
            // A diameter uses the same point-curve offset but symmetric, labelled Ø, with the
            // leader left to the caller.
            var callout = InnerTool.CreateOffsetCallout(PointCurve.Create(origin), true);
            callout.SetFields(new CalloutField("Ø", new LengthConverter(Window)));
            callout.UseLeader = useLeader;
            return callout;
        }

        public Callout CreateLengthCallout(Point origin, Direction dir, bool symmetric, bool followTarget)
        {
            var callout = InnerTool.CreateLengthCallout(origin, dir, symmetric, followTarget);
            callout.SetFields(new CalloutField(string.Empty, new LengthConverter(Window)));
            return callout;
        }

        public Callout CreateAngleCallout(Point origin, Direction baseDir, bool symmetric, bool followTarget)
        {
            var callout = InnerTool.CreateAngleCallout(origin, baseDir, symmetric, followTarget);
            // Angle callouts use an AngleConverter instead of a LengthConverter.
            callout.SetFields(new CalloutField(string.Empty, new AngleConverter(Window)));
            return callout;
        }

        public Callout CreateAngleCallout(Frame frame, bool positive, bool followTarget)
        {
            var callout = InnerTool.CreateAngleCallout(frame, positive, followTarget);
            callout.SetFields(new CalloutField(string.Empty, new AngleConverter(Window)));
            return callout;
        }

        public Callout CreateCurveLengthCallout(Curve curve, double startParam)
        {
            var callout = InnerTool.CreateCurveLengthCallout(curve, startParam);
            callout.SetFields(new CalloutField(string.Empty, new LengthConverter(Window)));
            return callout;
        }

        public ICollection<Indicator> Indicators
        {
            // Each access returns new Indicator wrappers.
            get { return InnerTool.Indicators; }
        }

        public Indicator CreateIndicator(Point position)
        {
            return InnerTool.CreateIndicator(position);
        }

        public Indicator CreateIndicator(ICollection<IDesignFace> desFaces)
        {
            return InnerTool.CreateIndicator(desFaces);
        }

        public Indicator CreateIndicator(ICollection<IDesignEdge> desEdges)
        {
            return InnerTool.CreateIndicator(desEdges);
        }

        public Indicator CreateIndicator(ICollection<IDesignCurve> desCurves)
        {
            return InnerTool.CreateIndicator(desCurves);
        }
    }
}
