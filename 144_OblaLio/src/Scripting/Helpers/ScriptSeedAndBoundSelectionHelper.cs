/*
 * Keeps one helper per interaction window that remembers a seed face, a set of selected faces, a
 * secondary selection and an expand-only flag, along with a flag saying whether a seed-and-bound
 * selection has been done. The Instance getter finds the helper for the active window in a static
 * dictionary, or creates one on first use, which subscribes it to that window's SelectionChanged
 * event. Any selection change clears the flag, and Update sets it again. StoreSeedAndBounds only
 * keeps the references it is given.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Helpers
{
    public class ScriptSeedAndBoundSelectionHelper : IScriptSeedAndBoundSelectionHelper
    {
        public bool _seedAndBoundSelectionPerformed = false;

        /// <summary>
        /// Keyed by window, so each window keeps its own stored seed and flag. Entries are added
        /// here and never removed.
        /// </summary>
        static Dictionary<IInteractionWindow, ScriptSeedAndBoundSelectionHelper> _instance =
            new Dictionary<IInteractionWindow, ScriptSeedAndBoundSelectionHelper>();

        private ScriptSeedAndBoundSelectionHelper(IInteractionWindow _window)
        {
            // Subscribing in the constructor runs once per window, because Instance creates a
            // helper only when the dictionary has no entry for that window.
            _window.SelectionChanged += OnSelectionChanged;
        }

        public void OnSelectionChanged(object sender, System.EventArgs args)
        {
            _seedAndBoundSelectionPerformed = false;
        }

        public static ScriptSeedAndBoundSelectionHelper Instance
        {
            get
            {
                // Returns null when no window is active, so callers must check before use.
                if (InteractionWindow.ActiveWindow == null)
                    return null;

                ScriptSeedAndBoundSelectionHelper instance;

                if (_instance.TryGetValue(InteractionWindow.ActiveWindow, out instance))
                    return instance;

                return _instance[InteractionWindow.ActiveWindow] = new ScriptSeedAndBoundSelectionHelper(InteractionWindow.ActiveWindow);
            }
        }

        public INominalFace Seed { get; set; }
        public HashSet<INominalFace> SelectedFaces { get; set; }
        public ICollection<IEvaluation> SecondarySelection { get; set; }
        public bool OnlyExpand { get; set; }

        public void StoreSeedAndBounds(INominalFace seed, HashSet<INominalFace> selectedFaces, 
                                        ICollection<IEvaluation> secondarySelection, bool onlyExpand)
        {
            Seed = seed;
            SelectedFaces = selectedFaces;
            SecondarySelection = secondarySelection;
            OnlyExpand = onlyExpand;
        }

        public void Update()
        {
            _seedAndBoundSelectionPerformed = true;
        }

        public bool SeedAndBoundSelectionPerformed { get { return _seedAndBoundSelectionPerformed; } }
    }
}
