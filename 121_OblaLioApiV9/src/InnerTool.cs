/*
 * Bridges a Tool subclass to the host's add-in tool. The constructor registers this object as the
 * callback and hands mouse and interaction handlers to ApplicationManager.Application.CreateTool,
 * and the host then calls back into AdjustSelection, IsEnabled and the other callback members.
 * Tool hooks such as OnEnable, AdjustSelection and OnCalloutEdited are invoked only when their
 * names are in the overridden-method set captured at construction. Callouts are kept in a list and
 * get host dimensions only while the tool is enabled. Rendering changes request a scene update
 * unless UpdateRendering is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Api.V9.Display;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Curve = OblaLio.Api.V9.Geometry.Curve;
using Direction = OblaLio.Api.V9.Geometry.Direction;
using Frame = OblaLio.Api.V9.Geometry.Frame;
using Matrix = OblaLio.Api.V9.Geometry.Matrix;
using Point = OblaLio.Api.V9.Geometry.Point;
using Thread = System.Threading.Thread;

namespace OblaLio.Api.V9
{
    internal class InnerTool : RemoteObject, IAddInToolCallback
    {
        private readonly Tool tool;
        /// <summary>
        /// Names of Tool virtual methods the subclass overrides; lookups go by name only, so every
        /// overload with that name counts.
        /// </summary>
        private readonly Set<string> overriddenMethods;
        /// <summary>
        /// Starts false and changes only through IsEnabled; CreateCallout reads it to decide
        /// whether a new callout gets a dimension at once.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// The default filter accepts anything whose type matches IDocObject; see FilterOnType.
        /// </summary>
        private Type[] selectionTypes = {typeof (IDocObject)};
        private Graphic rendering;
        private readonly IAddInTool addInTool;
        /// <summary>
        /// Held false while UpdateRendering runs, and read by the Rendering setter before it asks
        /// the window to update scenes.
        /// </summary>
        private readonly Flag updateScenes = true;
        private readonly List<Callout> callouts = new List<Callout>();

        public InnerTool( Window window, Tool tool, InteractionMode[] modes, string[] overriddenMethods, string optionsXml )
        {
            this.tool = tool;
            this.overriddenMethods = new Set<string>(overriddenMethods);
            Api.KeepAlive( tool, true );
            IInteractionWindow win = Window.Unwrap("window", window);
            // Passes this object as the callback, so the host calls AdjustSelection, IsEnabled and
            // the rest back here; each interaction mode is first mapped to a host section mode.
            addInTool = ApplicationManager.Application.CreateTool(win, String.Empty, Array.ConvertAll(modes, GetSectionMode), this, new MouseHandler(tool, this), new InteractionHandler(tool,this,win),optionsXml,RibbonVersion.V14);
            // Seeded from the window's active context; AdjustSelection and ToolSupport use
            // whatever context this property holds at the time of the call.
            InteractionContext = window.ActiveContext;
        }

        private static SectionMode GetSectionMode(InteractionMode mode)
        {
            switch ( mode )
            {
                case InteractionMode.Sketch:
                    return SectionMode.Sketch;
                case InteractionMode.Section:
                    // Section maps to Section (as V19's InteractionModeHelper); Solid and any
                    // unknown mode map to Solid.
                    return SectionMode.Section;
                case InteractionMode.Solid:
                default:
                    return SectionMode.Solid;
            }
        }

        public void CancelPickbox()
        {
            addInTool.CancelPickbox();
        }

        public void SetToolGuideLayout( ToolGuideLayout layout )
        {
            addInTool.SetToolGuideLayout(layout.ToInternal() );
        }

        public void SetToolbarLayout(ToolbarLayout layout)
        {
            addInTool.SetToolbarLayout(layout.ToInternal());
        }

        public bool IsEnabled
        {
            get { return enabled; }
            set
            {
                // Assigning the current state returns early, so OnEnable and the callout rebuild
                // happen only on a real transition.
                if (value == enabled)
                    return;

                // OnEnable runs before the field changes, so during the hook IsEnabled still
                // reports the old state.
                if (MethodIsOverridden("OnEnable"))
                    tool.OnEnable(value);

                // Callout dimensions are rebuilt or cleared to match the new state before that
                // state is stored.
                EnableCallouts(value);

                enabled = value;
            }
        }

        public bool OnPickbox( ICollection<IEvaluation> pickboxSelection )
        {
            return false;
        }

        public IEvaluation AdjustSelection(IEvaluation target)
        {
            // Maps the host evaluation into the tool's InteractionContext, returns null if it has
            // no counterpart there or fails the type filter, then lets the tool substitute another
            // object. For example, if the tool's AdjustSelection returns the same instance it was
            // given, the original target is returned; if it returns a different object, that
            // object is mapped back to the scene and unwrapped.
            var docObject = InteractionContext.MapToContext((IDocObject)DocObjectGeneral.Wrap(target));
            if (docObject == null)
                return null;

            if (!FilterOnType(docObject))
                return null;

            if (MethodIsOverridden("AdjustSelection"))
            {
                var adjusted = tool.AdjustSelection(docObject);
                // Reference comparison, so an equal but distinct wrapper still takes the remap
                // path.
                if (!ReferenceEquals(adjusted, docObject))
                    target = DocObjectGeneral.Unwrap("preselection", InteractionContext.MapToScene(adjusted));
            }

            return target;
        }

        public void OnProblemAreasSelected()
        {
            tool.OnIndicatorSelectionChanged();
        }

        public void OnSelectedHandleChanged()
        {
        }

        public bool OnDragEvent(System.Drawing.Point cursorPos, ILine cursorRay)
        {
            return true;
        }

        public bool ShowObjectMiniToolbarOnSelection(IEvaluation obj)
        {
            return false;
        }

        public ICollection<Type> SelectionTypes
        {
            get { return selectionTypes; }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                // Copies into a new array, so later changes to the caller's collection do not
                // affect filtering; the getter returns that array, which cannot be added to or
                // removed from through ICollection.
                selectionTypes = value.ToArray();
            }
        }

        private bool FilterOnType( IDocObject docObject )
        {
            Type subjectType = docObject.GetType();
            // True when the object's type matches any entry; an empty SelectionTypes rejects every
            // object.
            return selectionTypes.Any(selectionType => TypeHelper.IsType(subjectType, selectionType));
        }

        public IAddInTool InteractionTool
        {
            get { return addInTool; }
        }

        public bool MethodIsOverridden(string methodName)
        {
            return overriddenMethods.Contains(methodName);
        }

        public Window Window
        {
            // The host window is wrapped inside Result with read access on the main thread.
            get { return Result(Access.Read, UseThread.Main, () => OblaLio.Api.V9.Window.Wrap(addInTool.Window)); }
        }

        public InteractionContext InteractionContext
        {
            get;
            set;
        }

        public string StatusText
        {
            get { return addInTool.StatusText; }
            set { addInTool.StatusText = value; }
        }

        public bool Require3DContext
        {
            get { return addInTool.Require3DContext; }
            set { addInTool.SetRequire3DContext( value ); }
        }

        public bool IsDragging
        {
            get { return addInTool.IsDragging; }
        }

        public void Apply(string commandText)
        {
            OblaLio.UserInterface.Session.Current.ApplyCommand(new ToolCommand(tool, this, commandText));
        }

        public void Complete( bool addToLastCommand )
        {
            OblaLio.UserInterface.Session.Current.CompleteCommand( false, addToLastCommand );
        }

        public void Cancel()
        {
            OblaLio.UserInterface.Session.Current.AbortCommand( false, false );
        }

        public void UpdateRendering()
        {
            // updateScenes is held false while OnRender runs, so Rendering assignments made by the
            // hook do not request scene updates from the setter.
            using (new SetFlag(updateScenes, false, true))
                tool.OnRender();
        }

        public Graphic Rendering
        {
            get { return rendering; }
            set
            {
                // Both sides are cast to Base before comparing; an unchanged value returns without
                // touching the scenes.
                if ((Base) value == (Base) rendering)
                    return;
                rendering = value;
                // Outside UpdateRendering, each change requests a content update from the window.
                if (updateScenes)
                    addInTool.Window.UpdateScenes(UpdateSceneType.Content, false, false);
            }
        }

        public Graphic OverlayRendering
        {
            get; set;
        }

        public void UpdateDisplay()
        {
            // Requests a content update whatever updateScenes holds.
            addInTool.Window.UpdateScenes(UpdateSceneType.Content,false,true);
        }

        public ICollection<Callout> Callouts
        {
            // Read-only view over the live list, so it reflects later additions and removals.
            get { return callouts.AsReadOnly(); }
        }

        private Callout CreateCallout( IUIDimensionGeometry geometry )
        {
            Callout callout = new Callout(this, geometry);
            callouts.Add(callout);
            // A disabled tool keeps the callout without a host dimension; EnableCallouts(true)
            // creates one later.
            if (enabled)
                CreateDimension(callout);
            return callout;
        }

        public void RemoveCallout( Callout callout )
        {
            // Once removed, the callout is no longer rebuilt or cleared by EnableCallouts.
            callouts.Remove(callout);
        }

        private void EnableCallouts(bool enable)
        {
            // The window's root UI object is cleared first; then every listed callout gets a new
            // dimension or has its dimension cleared.
            addInTool.Window.ClearRootUIObject();
            foreach (Callout callout in callouts)
            {
                if (enable)
                    CreateDimension(callout);
              else
                    callout.ClearDimension();
            }
        }

        private void CreateDimension( Callout callout )
        {
            var dimension = callout.CreateDimension();
            // Each call creates a new dimension, so the handler is attached to each one; edits
            // reach the tool with the field index and new value only if it overrides
            // OnCalloutEdited.
            if (MethodIsOverridden("OnCalloutEdited"))
                dimension.SetValue += (sender, args) => tool.OnCalloutEdited(callout, args.FieldIndex, args.NewValue);
        }

        public Callout CreateOffsetCallout( Curve curve, bool symmetric )
        {
            // The null check runs before Result is entered, so a null curve fails before any
            // geometry is built.
            Argument.ObjectIsNotNull("curve", curve);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                IUIDimensionGeometry geometry = new ShortestDistanceUIDimensionGeometry(Curve.Unwrap("curve", curve), symmetric);
                return CreateCallout(geometry);
            });
        }

        public Callout CreateLengthCallout(Point origin, Direction dir, bool symmetric, bool followTarget)
        {
            Argument.DirectionIsNotZero("dir", dir);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                // The direction was already checked for zero length; origin and direction are
                // unwrapped inside the lambda.
                IUIDimensionGeometry geometry = new DirectedDistanceUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("dir", dir), followTarget, symmetric, false);
                return CreateCallout(geometry);
            });
        }

        public Callout CreateAngleCallout(Point origin, Direction baseDir, bool symmetric, bool followTarget)
        {
            Argument.DirectionIsNotZero("baseDir", baseDir);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                IUIDimensionGeometry geometry = new AngleUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("baseDir", baseDir), symmetric, followTarget);
                return CreateCallout(geometry);
            });
        }

        public Callout CreateAngleCallout(Frame frame, bool positive, bool followTarget)
        {
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                var frame2 = Frame.Unwrap("frame", frame);
                // The frame's origin and X direction are passed as the base, and its Z direction
                // is passed last; positive is inverted before it is passed.
                IUIDimensionGeometry geometry = new AngleUIDimensionGeometry(frame2.Origin, frame2.DirX, followTarget, !positive, true, frame2.DirZ);
                return CreateCallout(geometry);
            });
        }

        public Callout CreateCurveLengthCallout(Curve curve, double startParam)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                // The curve is wrapped as a trimmed curve and passed with startParam.
                IUIDimensionGeometry geometry = new CurveLengthGeometry(TrimmedCurve.Create(Curve.Unwrap("curve", curve)), startParam);
                return CreateCallout(geometry);
            });
        }

        public ICollection<Indicator> Indicators
        {
            get
            {
                // Each read builds new Indicator wrappers over the current problem areas and
                // returns them as an array snapshot.
                return Result(Access.PermittedWrite, UseThread.Any, () => addInTool.ProblemAreas.Select(area => new Indicator( this, area )).ToArray());
            }
        }

        public Indicator CreateIndicator( Point position )
        {
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                IProblemAreaBase area = addInTool.CreateProblemArea( Point.Unwrap("position", position));
                return new Indicator(this, area);
            });
        }

        public Indicator CreateIndicator( ICollection<IDesignFace> desFaces )
        {
            Argument.ObjectIsNotNull("desFaces", desFaces);
            // A null or empty collection is rejected before any problem area is created; the edge
            // and curve overloads check the same way.
            Argument.CountIsPositive("desFaces", desFaces.Count);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                IProblemAreaBase area = addInTool.CreateProblemArea( DesignFaceGeneral.Unwrap( "desFaces", desFaces));
                return new Indicator(this, area);
            });
        }

        public Indicator CreateIndicator( ICollection<IDesignEdge> desEdges )
        {
            Argument.ObjectIsNotNull("desEdges", desEdges);
            Argument.CountIsPositive("desEdges", desEdges.Count);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                IProblemAreaBase area = addInTool.CreateProblemArea( DesignEdgeGeneral.Unwrap( "desEdges", desEdges));
                return new Indicator(this, area);
            });
        }

        public Indicator CreateIndicator( ICollection<IDesignCurve> desCurves )
        {
            Argument.ObjectIsNotNull("desCurves", desCurves);
            Argument.CountIsPositive("desCurves", desCurves.Count);
            return Result(Access.PermittedWrite, UseThread.Any, () =>
            {
                IProblemAreaBase area = addInTool.CreateProblemArea( DesignCurveGeneral.Unwrap( "desCurves", desCurves ) );
                return new Indicator(this, area);
            });
        }
    }
}
