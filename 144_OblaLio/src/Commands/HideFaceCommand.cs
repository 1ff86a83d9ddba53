using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Hides the faces at the selection points in the window: each face goes into the window's
    /// hidden faces (GraphicsSceneContext.HiddenFacesInternal), which the scene leaves undrawn and
    /// unpicked. The face-visibility commands change that map through SetHiddenFaces, which
    /// records the change for undo.
    /// </summary>
    public sealed class HideFaceCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<SelectionPoint> selectionPoints;
        private HideFaceCommandInitializer initializer;

        public HideFaceCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            this.selectionPoints = selectionPoints ?? new List<SelectionPoint>();
        }

        public string Name
        {
            get { return "Hide Face"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> faces = GetFaces(this.selectionPoints);
            if (faces.Count == 0)
                throw CommandException.Create(Name);
            Dictionary<INominalBody, HashSet<INominalFace>> hidden = GetHiddenFaces(Window);
            foreach (INominalFace face in faces)
            {
                HashSet<INominalFace> set;
                if (!hidden.TryGetValue(face.Parent, out set))
                {
                    set = new HashSet<INominalFace>();
                    hidden.Add(face.Parent, set);
                }
                set.Add(face);
            }
            SetHiddenFaces(Window, hidden);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new HideFaceCommandInitializer(this.selectionPoints.ToList());
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }

        /// <summary>The live faces (of a body) the selection points name, each once.</summary>
        internal static List<INominalFace> GetFaces(IEnumerable<SelectionPoint> points)
        {
            var faces = new List<INominalFace>();
            if (points == null)
                return faces;
            foreach (SelectionPoint point in points)
            {
                var face = point == null ? null : point.Target as INominalFace;
                if (face != null && !face.IsDeleted && face.Parent != null && !faces.Contains(face))
                    faces.Add(face);
            }
            return faces;
        }

        /// <summary>A copy of the faces hidden in the window, body by body (empty when none are).</summary>
        internal static Dictionary<INominalBody, HashSet<INominalFace>> GetHiddenFaces(IInteractionWindow window)
        {
            var copy = new Dictionary<INominalBody, HashSet<INominalFace>>();
            Dictionary<INominalBody, HashSet<INominalFace>> hidden;
            var hostWindow = window as IHostWindow;
            if (hostWindow != null && GraphicsSceneContext.HiddenFacesInternal.TryGetValue(hostWindow, out hidden))
            {
                foreach (KeyValuePair<INominalBody, HashSet<INominalFace>> pair in hidden)
                    copy.Add(pair.Key, new HashSet<INominalFace>(pair.Value));
            }
            return copy;
        }

        /// <summary>
        /// Makes hidden the faces hidden in the window, with an undo action that gives back what
        /// was hidden before. Bodies with no hidden face are left out; a window with none has no entry.
        /// </summary>
        internal static void SetHiddenFaces(IInteractionWindow window, Dictionary<INominalBody, HashSet<INominalFace>> hidden)
        {
            var hostWindow = window as IHostWindow;
            if (hostWindow == null)
                return;
            Session.Current.AddUndoAction(new UndoHiddenFaces(hostWindow.Id, GetHiddenFaces(window), hidden), UndoActionType.None);
            Replace(hostWindow, hidden);
        }

        private static void Replace(IHostWindow hostWindow, Dictionary<INominalBody, HashSet<INominalFace>> hidden)
        {
            var map = new Dictionary<INominalBody, HashSet<INominalFace>>();
            foreach (KeyValuePair<INominalBody, HashSet<INominalFace>> pair in hidden)
            {
                if (pair.Value.Count > 0)
                    map.Add(pair.Key, new HashSet<INominalFace>(pair.Value));
            }
            if (map.Count == 0)
                GraphicsSceneContext.HiddenFacesInternal.Remove(hostWindow);
            else
                GraphicsSceneContext.HiddenFacesInternal[hostWindow] = map;
        }

        /// <summary>
        /// Undo action that puts back the faces a window had hidden before a face-visibility command;
        /// its redo puts back those after.
        /// </summary>
        private sealed class UndoHiddenFaces : IDeferrableUndoAction
        {
            private readonly int winId;
            private readonly Dictionary<INominalBody, HashSet<INominalFace>> restore;
            private readonly Dictionary<INominalBody, HashSet<INominalFace>> current;

            public UndoHiddenFaces(int winId, Dictionary<INominalBody, HashSet<INominalFace>> restore, Dictionary<INominalBody, HashSet<INominalFace>> current)
            {
                this.winId = winId;
                this.restore = restore;
                this.current = current;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoHiddenFaces(this.winId, this.current, this.restore);
            }

            public void Apply()
            {
                IHostWindow hostWindow = GraphicsSceneContext.GetHostWindowFromId(this.winId);
                if (hostWindow != null)
                    Replace(hostWindow, this.restore);
            }

            public bool CanBeUndone
            {
                get { return true; }
            }

            public void HandleUndoFailure()
            {
            }
        }
    }
}
