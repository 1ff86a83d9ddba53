using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Helpers
{
    /// <summary>
    /// Helper class for matching sever script object Faces with client side GUI Faces by storing state
    /// </summary>
    public class ScriptSeedAndBoundSelectionHelper : IScriptSeedAndBoundSelectionHelper
    {
        /// <summary>
        /// Cleared on every selection change of the owning window, so a stored seed is treated as
        /// valid only until the user reselects.
        /// </summary>
        public bool _seedAndBoundSelectionPerformed = false;

        /// <summary>
        /// Private: instances are created only through Instance, one per interaction window, and
        /// each subscribes to its window's SelectionChanged.
        /// </summary>
        private ScriptSeedAndBoundSelectionHelper([NotNull] IInteractionWindow _window)
        {
            _window.SelectionChanged += OnSelectionChanged;
        }

        public void OnSelectionChanged(object sender, EventArgs args)
        {
            _seedAndBoundSelectionPerformed = false;
        }

        public static ScriptSeedAndBoundSelectionHelper Instance
        {
            get
            {
                // Returns null when no window is active, so callers must handle a missing helper.
                if (InteractionWindow.ActiveWindow == null)
                    return null;
                if (_instance.TryGetValue(InteractionWindow.ActiveWindow,
                    out ScriptSeedAndBoundSelectionHelper helper))
                    return helper;
                // The dictionary is not synchronized, so this lazy add assumes access from a
                // single thread; entries are never removed and keep their windows alive.
                return _instance[InteractionWindow.ActiveWindow] =
                    new ScriptSeedAndBoundSelectionHelper(InteractionWindow.ActiveWindow);
            }
        }

        /// <summary>
        /// In order for scripting to anticipate offsetting, FindTangentEdges, and FaceFeature offsetting
        /// the original geometry face must be known.
        /// </summary>
        public INominalFace Seed { get; set; }

        /// <summary>
        /// In order for scripting to anticipate offsetting, FindTangentEdges, and FaceFeature offsetting
        /// the faces to build off of must be known.
        /// </summary>
        public HashSet<INominalFace> SelectedFaces { get; set; }

        /// <summary>
        /// When matching faces from server to client, if faces are missing, the source edges
        /// of the offset will cause local selectiono failure. This will store all _selectionEvals needed to 
        /// reconstruct the geometry faces selected.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> SecondarySelection { get; set; }

        /// <summary>
        /// Stores the references as given, not copies, and does not set
        /// SeedAndBoundSelectionPerformed; Update does that separately.
        /// </summary>
        public void StoreSeedAndBounds(INominalFace seed, HashSet<INominalFace> selectedFaces,
            ICollection<IEvaluation> secondarySelection, bool onlyExpand)
        {
            Seed = seed;
            SelectedFaces = selectedFaces;
            SecondarySelection = secondarySelection;
            OnlyExpand = onlyExpand;
        }

        /// <summary>
        /// When generating script, if a OffsetFaceScripter is generated, it needs to know if it
        /// should expand.  When restoring the offset face feature feature, it should not expand,
        /// in case a offset grip is changed before expansion occured. Since RestoreOffsetFace
        /// uses the OffsetFaceScripter, it needs to set OnlyExpand to false before calling SetAndForget
        /// and restore it after.
        /// </summary>
        public bool OnlyExpand { get; set; }

        private static Dictionary<IInteractionWindow, ScriptSeedAndBoundSelectionHelper> _instance =
            new Dictionary<IInteractionWindow, ScriptSeedAndBoundSelectionHelper>();

        public void Update()
        {
            _seedAndBoundSelectionPerformed = true;
        }

        public bool SeedAndBoundSelectionPerformed
        {
            get { return _seedAndBoundSelectionPerformed; }
        }
    }

}
