using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes an enclosure body again from its enclosure aspect: around its contributing bodies and
    /// meshes as they are now, of the aspect's type and cushion or of a new type and cushion. The
    /// body keeps its identity; its contents are replaced.
    /// </summary>
    public sealed class RegenerateEnclosureCommand : WindowCommand, ICommand
    {
        private readonly IEnclosureBodyAspect aspect;
        private readonly EnclosureType? enclosureType;
        private readonly IEnclosureCushion cushion;

        /// <summary>
        /// A null type or cushion keeps the aspect's own.
        /// </summary>
        public RegenerateEnclosureCommand(IInteractionWindow window, IEnclosureBodyAspect aspect, EnclosureType? enclosureType = null, IEnclosureCushion cushion = null)
            : base(window)
        {
            Argument.IsNotNull("aspect", aspect);
            this.aspect = aspect;
            this.enclosureType = enclosureType;
            this.cushion = cushion;
        }

        public string Name
        {
            get { return "Regenerate Enclosure"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalBody enclosureBody = aspect.Parent;
            if (enclosureBody == null)
                throw CommandException.Create(Name);

            EnclosureType type = enclosureType ?? aspect.EnclosureType;
            IEnclosureCushion newCushion = cushion ?? aspect.Cushion;
            ICollection<INominalBody> bodies = aspect.ContributingBodies.Where(b => b != null).ToList();
            ICollection<IMesh> meshes = aspect.ContributingMeshes.Where(m => m != null).ToList();
            IFrame frame = aspect.Frame ?? Geometry.Frame.World;

            IEnclosure enclosure;
            switch (type)
            {
                case EnclosureType.Box:
                    enclosure = BoxEnclosure.Create(bodies, meshes, BoxEnclosureCushion.ConvertFrom(newCushion), 0, frame);
                    break;
                case EnclosureType.Cylinder:
                    enclosure = CylinderEnclosure.Create(bodies, meshes, CylinderEnclosureCushion.ConvertFrom(newCushion), 0, new Line(frame.Origin, frame.DirZ));
                    break;
                case EnclosureType.Sphere:
                    enclosure = SphereEnclosure.Create(bodies, meshes, SphereEnclosureCushion.ConvertFrom(newCushion), 0);
                    break;
                default:
                    enclosure = aspect.CustomShape == null ? null : new CustomShapeEnclosure(aspect.CustomShape);
                    break;
            }
            if (enclosure == null)
                throw CommandException.Create(Name, enclosureBody);

            ISolidBody newBody = enclosure.CreateBody();
            if (newBody == null)
                throw CommandException.Create(Name, enclosureBody);
            if (aspect.InteriorTreatment == EnclosureInteriorTreatment.BodiesSubtracted)
                CreateEnclosureCommand.SubtractBodies(newBody, bodies);

            // A temporary definition under the same part supplies the new contents and is deleted
            // once they have moved into the enclosure body's definition.
            INominalBodyDef bodyDef = Occurrence.GetMaster(enclosureBody).Definition;
            INominalBodyDef newBodyDef = NominalBodyDef.Create((IPartDef)((IDefinition)bodyDef).Parent, newBody, LabelOptions.Default);
            bodyDef.ReplaceContents(newBodyDef);
            ((IDefinition)newBodyDef).Delete();

            aspect.EnclosureType = type;
            if (enclosure.Cushion != null)
                aspect.Cushion = enclosure.Cushion;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
