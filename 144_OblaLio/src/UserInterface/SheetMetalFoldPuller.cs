/*
 * Offers a sheet-metal fold as a pull: SetupHandles places one fold handle on each fold axis the
 * selection cache reports and records which handle belongs to which axis. StartPull reads every
 * handle's fold direction from that map and builds a single BendUpSheetMetalCommand covering all
 * axes at once. Pull then only updates that stored command with the drag offset and the handle's
 * inner bend radius and returns the same instance, so StartPull must come first. TryFullPull runs
 * both in order with the handle's own fold-up angle and executes the result.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class SheetMetalFoldPuller : BasePuller
    {
        /// <summary>
        /// Built once per drag by StartPull and reused by every Pull; it stays null until StartPull
        /// has run, which is why Pull checks it.
        /// </summary>
        private BendUpSheetMetalCommand command;
        /// <summary>
        /// Lets StartPull sort axes by the direction currently set on each axis's handle;
        /// SetupHandles replaces it with a fresh map each time.
        /// </summary>
        private IDictionary<ISegment, SheetMetalFoldHandle> axisToHandler;

        public SheetMetalFoldPuller(PullTool tool) : base(tool) { }

        public override void SetupHandles()
        {
            base.SetupHandles();
            IInteractionWindow window = Window;

            axisToHandler = new Dictionary<ISegment, SheetMetalFoldHandle>();

            PullSelectionCache selCache = Tool.SelectionCache;
            // True when edges or sketch curves are selected rather than only faces; the same flag
            // is passed to every handle created below.
            bool isFaceAxis = selCache.HasSelectedEdges | selCache.SelectedSketchCurves.Count > 0;
            foreach (Pair<ISegment, INominalFace> axisFacePair in selCache.SheetMetalFoldAxes(window))
            {
                ITrimmedCurve trimAxis;
                if (axisFacePair.First.TryGetTrimmedCurve(out trimAxis))
                {
                    // The radius comes from the pixel size at the origin, so the ring drawn around
                    // the axis scales with the view zoom.
                    double radiusFactor = PullToolHelper.CalcRadius(CurrentContext.ActiveGraphics,
                        CurrentContext.ActiveGraphics.GetPixelSize(Geometry.Point3D.Origin));
                    // The circle is centred on the axis midpoint with its normal along the tangent
                    // at half the curve's length, so it wraps around the axis.
                    ITrimmedCurve trimCircle = TrimmedCurve.Create(
                        new Circle(trimAxis.MidPoint, trimAxis.EvalProportion(0.5).Tangent, radiusFactor));
                    // The last argument is true only while Handles is still empty, which marks the
                    // first handle added.
                    SheetMetalFoldHandle handler = SheetMetalFoldHandle.Create(window,
                        axisFacePair.Second, trimAxis, trimCircle, trimAxis.MidPoint,
                        isFaceAxis, Handles.Count == 0);
                    // Dictionary.Add throws if the same axis segment is reported twice.
                    axisToHandler.Add(axisFacePair.First, handler);
                    Handles.Add(handler);
                }
            }
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (Handles.Count == 0)
                    return null;

                return CollectionHelper.GetFirstMember(Handles);
            }
        }

        public override string Text
        {
            get
            {
                return string.Empty;
            }
        }

        public override bool IsFullPullEnabled
        {
            get { return true; }
        }

        public override bool TryFullPull()
        {
            while (true)
            {
                // A null here covers both an empty handle list and a first handle of another type.
                SheetMetalFoldHandle handle = SelectedHandle as SheetMetalFoldHandle;
                if (handle == null)
                    return false;

                if (handle.IsEffectivelyLocked)
                    return false;

                StartPull(handle);
                PullResults pullResults = new PullResults();
                // The PullResults built here are not the ones stored inside the command, which
                // receives its own instance in StartPull.
                Session.Current.ExecuteCommand(Pull(handle, handle.FoldUpAngle, pullResults));
                return true;
            }
        }

        /// <summary>
        /// Builds one fold command for all the handles. Each axis is sorted by the fold direction
        /// of its handle: Inside (the handle not reversed) folds up, anything else down. The first secondary selected
        /// face, if any, is passed as the fixed face.
        /// </summary>
        public override void StartPull(IInteractionHandler handle)
        {
            while (true)
            {
                GeometryCommandOptions options = new GeometryCommandOptions(false, false, false, false);
                ICollection<IEvaluation> foldUpEdges = new List<IEvaluation>();
                ICollection<IEvaluation> foldDownEdges = new List<IEvaluation>();
                // Every axis lands in exactly one list, so all handled axes are folded in the one
                // command.
                foreach (KeyValuePair<ISegment, SheetMetalFoldHandle> pair in axisToHandler)
                {
                    if (pair.Value.FoldDirection == SheetMetalFoldHandle.FoldDirectionType.Inside)
                    {
                        foldUpEdges.Add(pair.Key);
                    }
                    else
                    {
                        foldDownEdges.Add(pair.Key);
                    }
                }

                INominalFace firstFixedFace = null;
                if (SelectionCache.SecondarySelectedFaces.Count > 0)
                {
                    firstFixedFace = CollectionHelper.GetFirstMember(SelectionCache.SecondarySelectedFaces);
                }

                // No sketch curves, zero-valued bend parameters and a fresh PullResults are
                // passed; the real angle and radius arrive later through Update in Pull.
                command = new BendUpSheetMetalCommand(((IHasRootContext)this.Window).RootContext, options, firstFixedFace,
                    foldUpEdges,
                    foldDownEdges, EmptyCollection<ISketchCurve>.Default,
                    new BendParams(0, 0, null, null), true,
                    new PullResults());
                break;
            }
        }

        public override Commands.ICommand Pull(IInteractionHandler handle, double offset,
            PullResults pullResults)
        {
            if (command == null)
                return null;
            SheetMetalFoldHandle foldHandle = handle as SheetMetalFoldHandle;
            if (foldHandle == null)
                return null;

            // Update takes the drag offset plus this handle's inner bend radius; the same shared
            // command is returned whichever handle was dragged.
            double thickness = foldHandle.InnerBendRadius;
            command.Update(offset, thickness);
            return command;
        }

        public void ComputeAllExtentLines()
        {
            // Asks each fold handle to recompute its extent lines; handles of other types are
            // skipped.
            while (true)
            {
                if (Handles.Count == 0)
                {
                    return;
                }

                foreach (IInteractionHandler handle in Handles)
                {
                    SheetMetalFoldHandle foldHandle = handle as SheetMetalFoldHandle;
                    if (foldHandle != null)
                    {
                        foldHandle.ComputeExtentLines();
                    }
                }

                return;
            }
        }

        public override PullAction Action
        {
            get { return PullAction.SheetMetalFold; }
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);

            return true;
        }

        /// <summary>
        /// Preselection is always ignored, so hovering never replaces the fold handles during the
        /// drag.
        /// </summary>
        public override bool IgnorePreselection
        {
            get
            {
                return true;
            }
        }
    }
}
