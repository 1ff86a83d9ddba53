using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Selection
{
    /// <summary>
    /// A selection of document objects for the V18 script commands, as V17's Selection writes it,
    /// with the members the V18 commands call: made from objects or from the active selection, set
    /// as the active selection, filtered by type.
    /// </summary>
    public class Selection : ISelection, OblaLio.IScriptSelectionBase, OblaLio.Api.V18.Unsupported.IScriptSelection
    {
        private readonly ICollection<IDocObject> _docObjects;

        /// <summary>
        /// An empty selection.
        /// </summary>
        public Selection()
        {
            _docObjects = new Collection<IDocObject>();
        }

        /// <summary>
        /// A selection of one object; a missing or deleted object throws.
        /// </summary>
        internal Selection(IDocObject docObject) : this()
        {
            if (docObject == null)
                throw new EmptySelectionException();

            if (docObject.IsDeleted)
                throw new EmptySelectionException(docObject);

            _docObjects.Add(docObject);
        }

        /// <summary>
        /// A selection of the objects given; a missing list or a deleted object throws.
        /// </summary>
        internal Selection(IEnumerable<IDocObject> docObjects) : this()
        {
            if (docObjects == null)
                throw new EmptySelectionException();

            if (docObjects.Any(obj => obj.IsDeleted))
                throw new EmptySelectionException(docObjects.First(obj => obj.IsDeleted));

            foreach (IDocObject obj in docObjects)
                _docObjects.Add(obj);
        }

        /// <summary>
        /// A selection of one object.
        /// </summary>
        public static Selection Create(IDocObject docObject)
        {
            return new Selection(docObject);
        }

        /// <summary>
        /// A selection of the objects given.
        /// </summary>
        public static Selection Create(IEnumerable<IDocObject> docObjects)
        {
            return new Selection(docObjects);
        }

        /// <summary>
        /// The active window's selection.
        /// </summary>
        public static Selection GetActive()
        {
            return new Selection(DocObjectGeneral.Wrap(ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection;
            })));
        }

        /// <summary>
        /// The items of the given type, as a new selection.
        /// </summary>
        public ISelection Filter<T>()
        {
            return new Selection(GetItems<T>().OfType<IDocObject>().ToList());
        }

        /// <summary>
        /// The selected objects.
        /// </summary>
        public ICollection<IDocObject> Items
        {
            get { return _docObjects; }
        }

        /// <summary>
        /// The selected objects of the given type.
        /// </summary>
        public ICollection<T> GetItems<T>()
        {
            return Items.OfType<T>().ToList();
        }

        /// <summary>
        /// False when any selected object has been deleted; an empty selection is valid.
        /// </summary>
        public bool IsValid()
        {
            return _docObjects.All(docObject => !docObject.IsDeleted);
        }

        /// <summary>
        /// Makes this the active window's selection.
        /// </summary>
        public void SetActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() => (InteractionWindow.ActiveWindow.RootContext as IHasSelection)
                .Selection = SelectionMethods.GetEvaluations(this));
        }

        /// <summary>
        /// Adds this selection's objects to the active window's selection, each once.
        /// </summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                var union = new HashSet<IEvaluation>((InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection);
                union.UnionWith(SelectionMethods.GetEvaluations(this));
                (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection = union;
            });
        }
    }
}
