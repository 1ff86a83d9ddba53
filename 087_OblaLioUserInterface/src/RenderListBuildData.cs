using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What a render list is built from: the view and host window it is built for, the root part
    /// occurrence with its component path and transform from master space, and the visual overrides
    /// that colour and hide its objects. While the list is built it also gathers the body displays
    /// and thick shell displays that still need faceting and the sketch constraints found.
    /// </summary>
    public sealed class RenderListBuildData
    {
        internal readonly IAbstractView view;
        internal readonly IHostWindow window;
        internal readonly IPart part;
        internal readonly IComponent[] path;
        internal readonly Matrix transFromMaster;
        internal readonly IHasVisualOverride overrides;

        /// <summary>
        /// Set when the root part was not known (no host window to ask): the fields left out are
        /// taken from the data of the previous build (<see cref="CreateCombined" />).
        /// </summary>
        private readonly bool hasPartialData;

        internal readonly List<IBodyDisplay> bodyDisplaysToFacet = new List<IBodyDisplay>();
        internal readonly List<ThickShellDisplay> thickShellDisplaysToFacet = new List<ThickShellDisplay>();
        internal int faceCount;
        internal bool updatePerFace;
        internal Dictionary<ISketchConstraintProxy, SketchConstraintItem> newSketchConstraints;

        /// <summary>
        /// Builds for the view in the host window: the root part, path and transform are the ones
        /// the window renders the view from, the overrides the window's.
        /// </summary>
        public RenderListBuildData(IAbstractView view, IHostWindow window)
        {
            this.view = view;
            this.window = window;
            if (window != null)
            {
                part = window.GetRenderListRootPart(view);
                path = window.GetRenderListRootPath(view);
                transFromMaster = window.GetRenderListRootTransform(view);
                overrides = window.VisualOverrides;
            }
            else
            {
                path = EmptyArray<IComponent>.Default;
                transFromMaster = Matrix.Identity;
            }
            hasPartialData = part == null;
        }

        /// <summary>
        /// Builds for the given root part occurrence, reached through the occurrences and placed by
        /// applyOccurrenceTrans; without overrides the host window's are used.
        /// </summary>
        public RenderListBuildData(IAbstractView iView, IPart rootPart, IComponent[] occurrences, Matrix applyOccurrenceTrans, IHostWindow hostWindow, IHasVisualOverride overrides = null)
        {
            view = iView;
            window = hostWindow;
            part = rootPart;
            path = occurrences ?? EmptyArray<IComponent>.Default;
            transFromMaster = applyOccurrenceTrans;
            this.overrides = overrides ?? (hostWindow != null ? hostWindow.VisualOverrides : null);
            hasPartialData = rootPart == null;
        }

        /// <summary>
        /// The same data rebuilt against other overrides and another transform from master space
        /// (a drawing view against its sheet and its transform to the sheet).
        /// </summary>
        public RenderListBuildData(RenderListBuildData data, IHasVisualOverride overrides, Matrix transFromMaster)
        {
            view = data.view;
            window = data.window;
            part = data.part;
            path = data.path;
            this.transFromMaster = transFromMaster;
            this.overrides = overrides;
            hasPartialData = data.hasPartialData;
        }

        private RenderListBuildData(RenderListBuildData data, RenderListBuildData previous)
        {
            view = data.view ?? previous.view;
            window = data.window ?? previous.window;
            if (data.part != null)
            {
                part = data.part;
                path = data.path;
                transFromMaster = data.transFromMaster;
            }
            else
            {
                part = previous.part;
                path = previous.path;
                transFromMaster = previous.transFromMaster;
            }
            overrides = data.overrides ?? previous.overrides;
            hasPartialData = part == null;
        }

        /// <summary>
        /// Partial data completed with the fields it left out from the data of the previous build.
        /// </summary>
        public static RenderListBuildData CreateCombined(RenderListBuildData data, RenderListBuildData previous)
        {
            return new RenderListBuildData(data, previous);
        }

        public IAbstractView View
        {
            get { return view; }
        }

        public IPart RootPartOccurrence
        {
            get { return part; }
        }

        /// <summary>
        /// The components the root part occurrence is reached through.
        /// </summary>
        public IComponent[] Path
        {
            get { return path; }
        }

        public Matrix TransFromMaster
        {
            get { return transFromMaster; }
        }

        public IHasVisualOverride Overrides
        {
            get { return overrides; }
        }

        public bool HasPartialData
        {
            get { return hasPartialData; }
        }

        /// <summary>
        /// Only bodies are rendered when the view says so.
        /// </summary>
        public bool RenderBodiesOnly
        {
            get { return view != null && view.RenderBodiesOnly; }
        }

        /// <summary>
        /// True when the view, the host window, the root part or a component of the path has been
        /// deleted or disposed since the data was made, so a list cannot be rebuilt from it.
        /// </summary>
        public bool ContainsDisposedData
        {
            get
            {
                if (view != null && view.IsDeleted)
                    return true;
                if (window != null && window.IsDisposed)
                    return true;
                if (part != null && part.IsDeleted)
                    return true;
                foreach (IComponent component in path)
                {
                    if (component == null || component.IsDeleted)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A list built from the other data serves this data when both name the same view, window,
        /// root part, path, transform and overrides.
        /// </summary>
        public bool IsCompatibleWith(RenderListBuildData other)
        {
            if (other == null)
                return false;
            if (view != other.view || window != other.window || part != other.part || overrides != other.overrides)
                return false;
            if (transFromMaster != other.transFromMaster)
                return false;
            if (path.Length != other.path.Length)
                return false;
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] != other.path[i])
                    return false;
            }
            return true;
        }
    }
}
