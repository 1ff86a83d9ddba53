using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Curve = OblaLio.Api.V23.Geometry.Curve;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using Graphic = OblaLio.Api.V23.Display.Graphic;
using Line = OblaLio.Api.V23.Geometry.Line;
using Point = OblaLio.Api.V23.Geometry.Point;
using PointUV = OblaLio.Api.V23.Geometry.PointUV;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Main-domain side of a Tool; it receives application callbacks and passes them to the
    /// add-in's Tool, which may live in another domain (as V9's InnerTool).
    /// </summary>
    internal class InnerTool : RemoteObject, IAddInToolCallback
    {
        private readonly Tool tool;
        private readonly Set<string> overriddenMethods;
        private bool enabled;
        /// <summary>
        /// By default every document object can be selected.
        /// </summary>
        private Type[] selectionTypes = { typeof(IDocObject) };
        private Graphic rendering;
        private Graphic overlayRendering;
        private readonly IAddInTool addInTool;
        /// <summary>
        /// Cleared while OnRender runs so that setting Rendering there does not ask for another
        /// scene update.
        /// </summary>
        private readonly Flag updateScenes = true;
        private readonly List<Readout> readouts = new List<Readout>();

        public InnerTool(Window window, Tool tool, string name, InteractionMode[] modes, string[] overriddenMethods, string optionsXml)
        {
            this.tool = tool;
            this.overriddenMethods = new Set<string>(overriddenMethods);
            IInteractionWindow win = Window.Unwrap("window", window);
            // The Tool is handed to the mouse and interaction handlers, so input reaches its
            // overrides.
            addInTool = ApplicationManager.Application.CreateTool(win, name, Array.ConvertAll(modes, mode => mode.GetInternalMode()), this,
                new MouseHandler(tool, this), new InteractionHandler(tool, this, win), optionsXml, RibbonVersion.V23);
            // Starts with the window's active context; selection mapping depends on it.
            InteractionContext = window.ActiveContext;
        }

        public IAddInTool InteractionTool
        {
            get { return addInTool; }
        }

        public bool MethodIsOverridden(string methodName)
        {
            return overriddenMethods.Contains(methodName);
        }

        #region IAddInToolCallback

        public bool IsEnabled
        {
            get { return enabled; }
            set
            {
                // Repeated values do nothing, so OnEnable and readout rebuilding run only on real
                // changes.
                if (value == enabled)
                    return;

                if (MethodIsOverridden("OnEnable"))
                    tool.OnEnable(value);

                EnableReadouts(value);

                // Set last, so while OnEnable runs IsEnabled still reports the old state.
                enabled = value;
            }
        }

        public IEvaluation AdjustSelection(IEvaluation target)
        {
            // The pick is mapped into the tool's context; null means it is outside that context
            // and is rejected.
            var docObject = InteractionContext.MapToContext(DocObjectGeneral.Wrap(target));
            if (docObject == null)
                return null;

            if (!FilterOnType(docObject))
                return null;

            if (MethodIsOverridden("AdjustSelection"))
            {
                var adjusted = tool.AdjustSelection(docObject);
                // Only a different reference is mapped back to the scene, so returning the same
                // object keeps the original evaluation.
                if (!ReferenceEquals(adjusted, docObject))
                    target = adjusted == null ? null : DocObjectGeneral.Unwrap("preselection", InteractionContext.MapToScene(adjusted));
            }

            return target;
        }

        public void OnProblemAreasSelected()
        {
            if (MethodIsOverridden("OnSelectedIndicatorsChanged"))
                tool.OnSelectedIndicatorsChanged();
        }

        public void OnSelectedHandleChanged()
        {
            if (MethodIsOverridden("OnSelectedHandleChanged"))
                tool.OnSelectedHandleChanged();
        }

        public bool OnDragEvent(System.Drawing.Point cursorPos, ILine cursorRay)
        {
            if (!MethodIsOverridden("OnDragEvent"))
                return true;
            return tool.OnDragEvent(cursorPos, Line.Wrap(InteractionContext.GeometryToContext(cursorRay)));
        }

        public bool OnPickbox(ICollection<IEvaluation> pickboxSelection)
        {
            if (!MethodIsOverridden("OnPickbox"))
                return false;
            return tool.OnPickbox(InteractionContext.MapToContext(DocObjectGeneral.Wrap(pickboxSelection)));
        }

        public bool ShowObjectMiniToolbarOnSelection(IEvaluation obj)
        {
            if (!MethodIsOverridden("ShowObjectToolbar"))
                return true;
            return tool.ShowObjectToolbar(DocObjectGeneral.Wrap(obj));
        }

        #endregion

        #region Tool state

        public void SetMeshColorMap(DesignMesh mesh, Stream colorMap, Color defaultColor, KeyValuePair<int, PointUV>[] vertexParams)
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                IMesh subject = DesignMesh.Unwrap("mesh", mesh);
                if (colorMap == null)
                {
                    // A null map clears the mesh coloring.
                    addInTool.SetMeshTexture(subject, null);
                    return;
                }

                var image = new Bitmap(colorMap);
                var parameters = vertexParams.Select(pair => new KeyValuePair<int, ParamUV>(pair.Key, PointUV.Unwrap("vertexParams", pair.Value)));
                addInTool.SetMeshTexture(subject, new MeshTexture(image, GetDefaultParam(image, defaultColor), parameters));
            });
        }

        /// <summary>
        /// Vertices without a parameter of their own take the centre of the first pixel of the map
        /// that holds the default color (the first pixel when none does).
        /// </summary>
        private static ParamUV GetDefaultParam(Bitmap image, Color defaultColor)
        {
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    if (image.GetPixel(x, y).ToArgb() == defaultColor.ToArgb())
                        return new ParamUV((x + 0.5) / image.Width, (y + 0.5) / image.Height);
            return new ParamUV(0.5 / image.Width, 0.5 / image.Height);
        }

        public void SetToolGuideLayout(ToolGuideLayout layout)
        {
            addInTool.SetToolGuideLayout(layout.ToInternal());
        }

        public void SetToolbarLayout(string layoutXml)
        {
            addInTool.SetToolbarLayout(layoutXml);
        }

        public bool IsDragging
        {
            get { return addInTool.IsDragging; }
        }

        public ICollection<Type> SelectionTypes
        {
            get { return selectionTypes; }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                // Copied to an array so later changes to the caller's collection have no effect.
                // An empty collection rejects every pick.
                selectionTypes = value.ToArray();
            }
        }

        private bool FilterOnType(IDocObject docObject)
        {
            Type subjectType = docObject.GetType();
            return selectionTypes.Any(selectionType => TypeHelper.IsType(subjectType, selectionType));
        }

        public bool PickboxUpselectBodies
        {
            get { return addInTool.PickboxUpselectBodies; }
            set { addInTool.PickboxUpselectBodies = value; }
        }

        /// <summary>
        /// Single is the smart pickbox (one kind of object), Mixed the plain one (every kind), and
        /// Default leaves the choice to the window's filter.
        /// </summary>
        public PickboxObjectType PickboxIncludedObjectTypes
        {
            get
            {
                bool? isSmart = addInTool.PickboxOverrideIsSmart;
                if (!isSmart.HasValue)
                    return PickboxObjectType.Default;
                return isSmart.Value ? PickboxObjectType.Single : PickboxObjectType.Mixed;
            }
            set
            {
                switch (value)
                {
                    case PickboxObjectType.Single:
                        addInTool.PickboxOverrideIsSmart = true;
                        break;
                    case PickboxObjectType.Mixed:
                        addInTool.PickboxOverrideIsSmart = false;
                        break;
                    default:
                        addInTool.PickboxOverrideIsSmart = null;
                        break;
                }
            }
        }

        public Window Window
        {
            // Read on the main thread through Result.
            get { return Result(Access.Read, UseThread.Main, () => OblaLio.Api.V23.Window.Wrap(addInTool.Window)); }
        }

        public void Close()
        {
            Execute(Access.Read, UseThread.Main, () => addInTool.Close());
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

        public System.Windows.Forms.Cursor Cursor
        {
            get { return addInTool.CursorOverride; }
            set { addInTool.CursorOverride = value; }
        }

        public bool Require3DContext
        {
            get { return addInTool.Require3DContext; }
            set { addInTool.SetRequire3DContext(value); }
        }

        #endregion

        #region Rendering

        public void UpdateRendering()
        {
            using (new SetFlag(updateScenes, false, true))
                tool.OnRender();
        }

        public Graphic Rendering
        {
            get { return rendering; }
            set
            {
                // Compared as Base references, so only the same object counts as unchanged.
                if ((Base)value == (Base)rendering)
                    return;
                rendering = value;
                UpdateScenes();
            }
        }

        public Graphic OverlayRendering
        {
            get { return overlayRendering; }
            set
            {
                if ((Base)value == (Base)overlayRendering)
                    return;
                overlayRendering = value;
                UpdateScenes();
            }
        }

        private void UpdateScenes()
        {
            if (updateScenes)
                ((IHostWindow)addInTool.Window).UpdateScenes(UpdateSceneType.Content, false, false);
        }

        #endregion

        #region Readouts

        public ICollection<Readout> Readouts
        {
            get { return readouts.AsReadOnly(); }
        }

        private Readout CreateReadout(IUIDimensionGeometry geometry)
        {
            var readout = new Readout(this, geometry);
            readouts.Add(readout);
            // A dimension is made only while enabled; otherwise EnableReadouts makes it on enable.
            if (enabled)
                CreateDimension(readout);
            return readout;
        }

        internal void RemoveReadout(Readout readout)
        {
            readouts.Remove(readout);
        }

        private void EnableReadouts(bool enable)
        {
            // Every readout has a dimension while the tool is enabled and none while it is not.
            foreach (Readout readout in readouts)
            {
                if (enable)
                    CreateDimension(readout);
                else
                    readout.DeleteDimension();
            }
        }

        private void CreateDimension(Readout readout)
        {
            var dimension = readout.CreateDimension();
            // The edit handler is attached only when OnReadoutEdited is overridden, so a tool
            // without it gets no edit calls.
            if (MethodIsOverridden("OnReadoutEdited"))
                dimension.SetValue += (sender, args) => tool.OnReadoutEdited(readout, args.FieldIndex, args.NewValue);
        }

        public Readout CreateOffsetReadout(Curve curve, bool symmetric)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                CreateReadout(new ShortestDistanceUIDimensionGeometry(Curve.Unwrap("curve", curve), symmetric)));
        }

        public Readout CreateLengthReadout(Point origin, Direction dir, bool symmetric, bool followTarget)
        {
            Argument.DirectionIsNotZero("dir", dir);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                CreateReadout(new DirectedDistanceUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("dir", dir), followTarget, symmetric, false)));
        }

        public Readout CreateAngleReadout(Point origin, Direction baseDir, bool symmetric, bool followTarget)
        {
            Argument.DirectionIsNotZero("baseDir", baseDir);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                CreateReadout(new AngleUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("baseDir", baseDir), symmetric, followTarget)));
        }

        public Readout CreateAngleReadout(Frame frame, bool positive, bool followTarget)
        {
            return Result(Access.PermittedWrite, UseThread.Main, () =>
            {
                var subject = Frame.Unwrap("frame", frame);
                // Uses the frame's origin, X axis and Z normal; positive is inverted for the
                // geometry's flag.
                return CreateReadout(new AngleUIDimensionGeometry(subject.Origin, subject.DirX, followTarget, !positive, true, subject.DirZ));
            });
        }

        public Readout CreateCurveLengthReadout(Curve curve, double startParam)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                CreateReadout(new CurveLengthGeometry(TrimmedCurve.Create(Curve.Unwrap("curve", curve)), startParam)));
        }

        #endregion

        #region Indicators

        public ICollection<Indicator> Indicators
        {
            get
            {
                // Wraps the tool's problem areas in new Indicator objects on each read, so two
                // reads do not give the same instances.
                return Result(Access.Read, UseThread.Any, () => addInTool.ProblemAreas.Select(area => new Indicator(this, area)).ToArray());
            }
        }

        public Indicator CreateIndicator(Point position)
        {
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                new Indicator(this, addInTool.CreateProblemArea(Point.Unwrap("position", position))));
        }

        public Indicator CreateIndicator(ICollection<IDesignFace> desFaces)
        {
            Argument.ObjectIsNotNull("desFaces", desFaces);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                new Indicator(this, addInTool.CreateProblemArea(DesignFaceGeneral.Unwrap("desFaces", desFaces))));
        }

        public Indicator CreateIndicator(ICollection<IDesignEdge> desEdges)
        {
            Argument.ObjectIsNotNull("desEdges", desEdges);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                new Indicator(this, addInTool.CreateProblemArea(DesignEdgeGeneral.Unwrap("desEdges", desEdges))));
        }

        public Indicator CreateIndicator(ICollection<IDesignCurve> desCurves)
        {
            Argument.ObjectIsNotNull("desCurves", desCurves);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                new Indicator(this, addInTool.CreateProblemArea(DesignCurveGeneral.Unwrap("desCurves", desCurves))));
        }

        #endregion

        #region Handles

        public ICollection<Handle> Handles
        {
            get { return Result(Access.Read, UseThread.Any, () => addInTool.Handles.Select(handle => new Handle(this, handle)).ToArray()); }
        }

        /// <summary>
        /// The selected handle is the tool's focused handle; setting it raises OnSelectedHandleChanged
        /// through the application when it changes.
        /// </summary>
        public Handle SelectedHandle
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    var handle = addInTool.FocusedHandle as IAddInHandle;
                    return handle == null ? null : new Handle(this, handle);
                });
            }
            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                    addInTool.FocusedHandle = value == null ? null : (IInteractionHandler)value.Subject);
            }
        }

        public Handle CreateDirectionHandle(Color color, Point position, Direction dir)
        {
            Argument.DirectionIsNotZero("dir", dir);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                new Handle(this, addInTool.CreateDirectionHandle(color, Point.Unwrap("position", position), Direction.Unwrap("dir", dir))));
        }

        public Handle CreateAxisHandle(Color color, Point position, Direction dir)
        {
            Argument.DirectionIsNotZero("dir", dir);
            return Result(Access.PermittedWrite, UseThread.Main, () =>
                new Handle(this, addInTool.CreateAxisHandle(color, Point.Unwrap("position", position), Direction.Unwrap("dir", dir))));
        }

        #endregion
    }
}
