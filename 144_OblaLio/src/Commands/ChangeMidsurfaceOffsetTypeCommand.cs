using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the offset type (where the thickness lies: middle, top, bottom...) of midsurface
    /// bodies: those picked, and those that own the faces or edges picked. Other objects are left
    /// as they are.
    /// </summary>
    public sealed class ChangeMidsurfaceOffsetTypeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> entities;
        private readonly MidSurfaceOffsetType offsetType;

        public ChangeMidsurfaceOffsetTypeCommand(IInteractionWindow window, ICollection<IEvaluation> entities, MidSurfaceOffsetType offsetType)
            : base(window)
        {
            Argument.IsNotNull("entities", entities);
            this.entities = entities;
            this.offsetType = offsetType;
        }

        /// <summary>The midsurface bodies the objects are or belong to (masters, each once).</summary>
        public static ICollection<INominalMidsurfaceBody> GetMidsurfaceBodies(IEnumerable<IEvaluation> entities)
        {
            var bodies = new List<INominalMidsurfaceBody>();
            foreach (IEvaluation eval in entities.Where(e => e != null && !e.IsDeleted).Select(e => Occurrence.GetMaster(e)))
            {
                INominalMidsurfaceBody body = eval as INominalMidsurfaceBody ?? eval.Parent as INominalMidsurfaceBody;
                if (body != null && !bodies.Contains(body))
                    bodies.Add(body);
            }
            return bodies;
        }

        /// <summary>The midsurface bodies changed, once the command has run.</summary>
        public ICollection<INominalMidsurfaceBody> ChangedBodies { get; private set; }

        public string Name
        {
            get { return "Change Midsurface Offset Type"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<INominalMidsurfaceBody> bodies = GetMidsurfaceBodies(entities);
            foreach (INominalMidsurfaceBody body in bodies.Where(b => b.BodyOffsetType != offsetType))
                body.BodyOffsetType = offsetType;
            ChangedBodies = bodies;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
