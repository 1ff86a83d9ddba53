using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the association of sheet metal objects with their faces: the objects (hems,
    /// notches, reliefs, forms...) are deleted, the geometry they were recognized on stays.
    /// </summary>
    public class RemoveSheetMetalObjectAssociationsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly GeometryCommandOptions options;
        private readonly ICollection<ISheetMetalObject> objects;

        public RemoveSheetMetalObjectAssociationsCommand(IInteractionWindow window, GeometryCommandOptions options, ICollection<ISheetMetalObject> objects)
        {
            Argument.IsNotNull("objects", objects);
            this.window = window;
            this.options = options;
            this.objects = objects;
        }

        /// <summary>
        /// The live sheet metal objects of the selection; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<ISheetMetalObject> objects)
        {
            objects = new List<ISheetMetalObject>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                ISheetMetalObject item = eval as ISheetMetalObject;
                if (item != null && !item.IsDeleted && !objects.Contains(item))
                    objects.Add(item);
            }
            return objects.Count > 0;
        }

        public string Name
        {
            get { return "Remove Sheet Metal Associations"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISheetMetalObject item in new List<ISheetMetalObject>(objects))
            {
                if (item != null && !item.IsDeleted)
                    item.Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
