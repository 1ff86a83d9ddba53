using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// One step of dragging datum planes: the datums move by the transform (given in the
    /// coordinates of the context they are dragged in), or with copy new datums of the same type
    /// are made where the moved ones would be and the originals stay.
    /// </summary>
    public sealed class DragDatumCommand : ICommand
    {
        private readonly ICollection<IDatum> datums;
        private readonly Matrix transform;
        private readonly bool copy;
        private readonly IInteractionContext context;
        private readonly List<IDatum> createdDatums = new List<IDatum>();

        public DragDatumCommand(ICollection<IDatum> datums, Matrix transform, bool copy, IInteractionContext context)
        {
            Argument.IsNotNull("datums", datums);
            this.datums = datums;
            this.transform = transform ?? Matrix.Identity;
            this.copy = copy;
            this.context = context;
        }

        /// <summary>The datums made by a copy, once the command has run.</summary>
        public ICollection<IDatum> CreatedDatums
        {
            get { return createdDatums; }
        }

        /// <summary>The context the datums are dragged in.</summary>
        public IInteractionContext Context
        {
            get { return context; }
        }

        public string Name
        {
            get { return copy ? "Copy Datum" : "Move Datum"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            createdDatums.Clear();
            foreach (IDatum datum in datums)
            {
                if (datum == null || datum.IsDeleted)
                    continue;
                IDatum master = Occurrence.GetMaster(datum);
                Matrix fromMaster = TransformOcc.GetTransformFromMaster(datum);
                Matrix masterTransform = fromMaster == Matrix.Identity ? transform : fromMaster.Inverse * transform * fromMaster;
                if (copy)
                {
                    var part = master.Parent as IPart;
                    if (part == null)
                        throw CommandException.Create(Name);
                    createdDatums.Add(Datum.Create(part, master.Plane.CreateTransformedCopy(masterTransform), master.Type));
                }
                else
                {
                    master.Transform(masterTransform);
                }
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
