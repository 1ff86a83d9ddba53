using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes thin walls of faces: the faces of each body are copied into a sheet that is thickened
    /// by the offset along their normals into a new body of the same part. With createRelationships
    /// each pair of faces of the new body that lie the offset apart becomes a thin wall (a Thickness
    /// offset relationship, the first face its baseline), as SetupThinCommand makes them.
    /// </summary>
    public sealed class MakeThinCommand : ICommand
    {
        private readonly double offset;
        private readonly ICollection<INominalFace> faces;
        private readonly bool createRelationships;

        public MakeThinCommand(double offset, ICollection<INominalFace> faces, bool createRelationships)
        {
            Argument.IsNotNull("faces", faces);
            this.offset = offset;
            this.faces = faces;
            this.createRelationships = createRelationships;
        }

        /// <summary>The bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Make Thin"; }
        }

        public void Prepare()
        {
            if (!Accuracy.LengthIsPositive(System.Math.Abs(offset)))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            var created = new List<INominalBody>();
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().GroupBy(f => f.Parent))
            {
                INominalBody master = group.Key;
                ICollection<IFace> modelerFaces = group.Select(f => f.ModelerFace).ToList();
                ISolidBody sheet = ((ISolidBodyInternal)master.Form.Body).CopyFaces(modelerFaces, null);
                if (sheet == null || !((IBodyWithFacesInternal)sheet).Thicken(offset, false, null, new ModelerStatus(false), true, true))
                    throw CommandException.Create(Name, master);
                INominalBody thin = NominalBody.Create(master.Parent, sheet);
                created.Add(thin);
                if (createRelationships)
                    RelateWalls(thin);
            }
            if (created.Count == 0)
                throw CommandException.Create(Name);
            CreatedBodies = created;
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

        /// <summary>Each free pair of the body's faces that lie the offset apart becomes a thin wall.</summary>
        private void RelateWalls(INominalBody body)
        {
            double thickness = System.Math.Abs(offset);
            List<INominalFace> free = body.Faces.Where(f => !f.IsDeleted).ToList();
            var related = new HashSet<INominalFace>();
            for (int i = 0; i < free.Count; i++)
            {
                if (related.Contains(free[i]))
                    continue;
                for (int j = i + 1; j < free.Count; j++)
                {
                    double distance;
                    if (related.Contains(free[j]) || !SetupThinCommand.TryGetThickness(free[i], free[j], out distance) || !Accuracy.LengthIsZero(distance - thickness))
                        continue;
                    OffsetRelationship.Create(body.Parent, free[i], free[j], thickness, true, OffsetRelationshipBaseline.First, OffsetRelationshipType.Thickness);
                    related.Add(free[i]);
                    related.Add(free[j]);
                    break;
                }
            }
        }
    }
}
