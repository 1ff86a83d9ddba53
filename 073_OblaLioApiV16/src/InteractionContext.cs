using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// The active interaction context of a window (as V17's): its root is the section's site,
    /// else the tail of the current part's instance path, else the window's object, read afresh
    /// each time.
    /// </summary>
    public class InteractionContext
    {
        private readonly IInteractionWindow window;

        internal InteractionContext(IInteractionWindow window)
        {
            this.window = window;
        }

        internal IEvaluation ContextRoot
        {
            get
            {
                // While a section is shown, its site's parent is the root, taking precedence over
                // the current part path.
                var sectionSite = window.GetSectionSite();
                if (sectionSite != null)
                    return sectionSite.Parent;

                var path = window.CurrentPartInstancePath;
                if (ListHelper.TryGetTail(path, out var i))
                    return Occurrence.GetEquivalentOccurrence(path, i.Source);

                return window.Object;
            }
        }

        /// <summary>
        /// Gets the object that is used when creating geometry inside the current context (the
        /// master of the root: a Part for a part).
        /// </summary>
        public DocObject Root
        {
            get { return DocObjectHelper.CreateWrapper(Occurrence.GetMaster(ContextRoot)) as DocObject; }
        }

        /// <summary>
        /// Gets the current part when making changes within this context.
        /// </summary>
        public IPart ActivePart
        {
            get
            {
                OblaLio.IPart scenePart = CurrentPartHelper.GetCurrentPart(window);
                return PartGeneral.Wrap(scenePart.ToContext(ContextRoot));
            }
        }

        /// <summary>
        /// Gets or sets the objects that are selected in this interaction context; objects outside
        /// the context are left out, an empty or null value clears the selection.
        /// </summary>
        public ICollection<IDocObject> Selection
        {
            get
            {
                var sceneSelection = window.RootContext.Selection;
                if (sceneSelection.Count == 0)
                    return new IDocObject[0];

                var root = ContextRoot;
                var set = new HashSet<IDocObject>();
                foreach (var item in sceneSelection)
                {
                    var obj = item.ToContext(root);
                    if (obj != null)
                        set.Add(DocObjectGeneral.Wrap(obj));
                }
                return set.ToArray();
            }
            set
            {
                var rootContext = window.RootContext;
                var sceneValue = value == null ? null : DocObjectGeneral.Unwrap("value", value);
                if (sceneValue == null || sceneValue.Count == 0)
                    rootContext.ClearSelection();
                else
                    rootContext.Selection = sceneValue.ToScene(ContextRoot);
            }
        }

        /// <summary>
        /// Selects the objects of the named groups of the window's stored selection table (the
        /// first group of each name): their primary objects as the selection, their secondary ones
        /// as the secondary selection; a kind of which nothing is found is left as it was.
        /// </summary>
        public void SelectByGroup(params string[] groupNames)
        {
            var rootContext = window.RootContext;
            if (!window.Object.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out var storedSelectionTable))
                return;

            ICollection<IEvaluation> primarySelection = new List<IEvaluation>();
            ICollection<IEvaluation> secondarySelection = new List<IEvaluation>();
            foreach (var groupName in groupNames)
            {
                var found = storedSelectionTable.GetChildren<IStoredSelection>()
                    .Where(selection => selection.GetName(true) == groupName)
                    .FirstOrDefault();
                if (found != null)
                {
                    primarySelection.AddRange(found.PrimarySelection);
                    secondarySelection.AddRange(found.SecondarySelection);
                }
            }

            if (primarySelection.Any())
                rootContext.Selection = primarySelection.ToScene(ContextRoot);
            if (secondarySelection.Any())
                rootContext.SecondarySelection = secondarySelection.ToScene(ContextRoot);
        }
    }
}
