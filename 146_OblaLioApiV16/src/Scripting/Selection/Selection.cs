using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Selection
{
    #region ISelection
    /// <summary>
    /// Base selection contract. Filter takes a type argument and returns a new ISelection, whereas
    /// GetItems returns the items typed as T.
    /// </summary>
    public interface ISelection : IScriptSelectionBase
    {
        ISelection Filter<T>();
        ICollection<IDocObject> Items { get; }
        ICollection<T> GetItems<T>();
        bool IsValid();
    }
    #endregion

    #region Selection
    /// <summary>
    /// Primary container class for selecting any IDocObjects, as V17's is written, with the
    /// members the V16 scripting calls.
    /// </summary>
    public class Selection : ISelection
    {
        private readonly ICollection<IDocObject> _docObjects;

        /// <summary>
        /// Creates an empty Selection
        /// </summary>
        public Selection()
        {
            _docObjects = new List<IDocObject>();
        }

        /// <summary>
        /// Keeps the objects as given, deleted ones too.
        /// </summary>
        internal Selection(ICollection<IDocObject> docObjects)
        {
            _docObjects = new List<IDocObject>(docObjects);
        }

        /// <summary>
        /// Create a Selection from a list of IDocObjects; a null list or a deleted object throws.
        /// </summary>
        public static Selection Create(IEnumerable<IDocObject> docObjects)
        {
            if (docObjects == null)
                throw new EmptySelectionException();
            IDocObject deleted = docObjects.FirstOrDefault(obj => obj.IsDeleted);
            if (deleted != null)
                throw new EmptySelectionException(deleted);
            return new Selection(docObjects.ToList());
        }

        /// <summary>
        /// Filters a selection to only include the given concrete/interface type.
        /// </summary>
        public ISelection Filter<T>()
        {
            return new Selection(GetItems<T>().Cast<IDocObject>().ToList());
        }

        public ICollection<IDocObject> Items
        {
            get { return _docObjects; }
        }

        public ICollection<T> GetItems<T>()
        {
            return Items.OfType<T>().ToList();
        }

        /// <summary>
        /// True if none of the items in this selection has been deleted
        /// </summary>
        public bool IsValid()
        {
            return _docObjects.All(docObject => !docObject.IsDeleted);
        }

        /// <summary>
        /// Assigns the current selection to the active context
        /// </summary>
        public void SetActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() => (InteractionWindow.ActiveWindow.RootContext as IHasSelection)
                .Selection = SelectionMethods.GetEvaluations(this));
        }

        /// <summary>
        /// Appends the current selection to the active context
        /// </summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                var union = new HashSet<OblaLio.IEvaluation>(
                    (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection);
                union.UnionWith(SelectionMethods.GetEvaluations(this));
                (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection = union;
            });
        }

        /// <summary>
        /// Gets a selection representing the primary selection in the active context.
        /// </summary>
        public static Selection GetActive()
        {
            return new Selection(DocObjectGeneral.Wrap(ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection;
            })));
        }
    }
    #endregion

    #region ENUMS
    /// <summary>
    /// Primary is the zero default.
    /// </summary>
    public enum SelectionType
    {
        Primary = 0,
        Secondary = 1
    }
    #endregion
}
