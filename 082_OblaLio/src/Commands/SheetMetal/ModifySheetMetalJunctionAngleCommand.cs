using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Sets the angle of the given bends: the side of the sheet away from the reference faces
    /// (without one, the side found last) turns about the bend's axis by
    /// the change of angle.
    /// </summary>
    public class ModifySheetMetalJunctionAngleCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ISheetMetalJunction> junctions;
        private readonly double angle;
        private readonly ICollection<IEvaluation> referenceFaces;

        public ModifySheetMetalJunctionAngleCommand(IInteractionWindow window, ICollection<ISheetMetalJunction> junctions, double angle, ICollection<IEvaluation> referenceFaces)
        {
            Argument.IsNotNull("junctions", junctions);
            this.window = window;
            this.junctions = junctions;
            this.angle = angle;
            this.referenceFaces = referenceFaces ?? new List<IEvaluation>();
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBends; }
        }

        public void Prepare()
        {
            if (!Accuracy.AngleIsPositive(angle))
                throw CommandException.Create(Properties.NameResources.SheetMetalBends);
        }

        public void Apply()
        {
            foreach (ISheetMetalJunction junction in junctions)
            {
                if (!junction.IsDeleted && !SetAngle(junction))
                    throw CommandException.Create(Properties.NameResources.SheetMetalBends, junction);
            }
        }

        /// <summary>
        /// Turns the moving side of the bend about the axis of its cylindrical faces. False when
        /// the bend has no bend properties or no cylindrical face, or the turn fails.
        /// </summary>
        private bool SetAngle(ISheetMetalJunction junction)
        {
            BendProperties properties = junction.GetBendProperties();
            if (properties == null)
                return false;
            double change = angle - properties.Angle;
            if (Accuracy.AngleIsZero(change))
                return true;

            ICylinder cylinder = null;
            INominalBody body = null;
            foreach (INominalFace face in junction.Faces)
            {
                if (face.IsDeleted)
                    continue;
                cylinder = face.ModelerFace.GetSurface<ICylinder>();
                body = face.Parent;
                if (cylinder != null)
                    break;
            }
            if (cylinder == null)
                return false;

            ICollection<INominalFace> movingFaces = GetMovingSide(junction);
            if (movingFaces.Count == 0)
                return false;

            Matrix rotation = Matrix.CreateRotationAboutAxis(cylinder.Axis, change);
            List<KeyValuePair<INominalFace, Matrix>> transforms = new List<KeyValuePair<INominalFace, Matrix>>(movingFaces.Count);
            foreach (INominalFace face in movingFaces)
                transforms.Add(new KeyValuePair<INominalFace, Matrix>(face, rotation));
            ICollection<INominalBody> additionalBodies;
            return FaceRelationship.TransformFaces(body, new TransformCommandOptions(false, false, false, ((IInteractionContext)((IHasRootContext)window).RootContext).ModificationOptions), transforms, out additionalBodies).Success;
        }

        /// <summary>
        /// The faces of the body on each side of the bend (reached from face to adjacent face
        /// without crossing the bend's faces); the side that holds none of the reference faces,
        /// else the side found last.
        /// </summary>
        private ICollection<INominalFace> GetMovingSide(ISheetMetalJunction junction)
        {
            List<INominalFace> visited = new List<INominalFace>(junction.Faces);
            ICollection<INominalFace> moving = new List<INominalFace>();
            foreach (INominalFace bendFace in junction.Faces)
            {
                foreach (INominalFace start in bendFace.AdjacentFaces)
                {
                    if (visited.Contains(start))
                        continue;
                    List<INominalFace> side = new List<INominalFace>();
                    Stack<INominalFace> open = new Stack<INominalFace>();
                    open.Push(start);
                    visited.Add(start);
                    while (open.Count > 0)
                    {
                        INominalFace face = open.Pop();
                        side.Add(face);
                        foreach (INominalFace adjacent in face.AdjacentFaces)
                        {
                            if (!visited.Contains(adjacent))
                            {
                                visited.Add(adjacent);
                                open.Push(adjacent);
                            }
                        }
                    }
                    bool holdsReference = false;
                    foreach (IEvaluation reference in referenceFaces)
                    {
                        if (side.Contains(reference as INominalFace))
                            holdsReference = true;
                    }
                    if (!holdsReference)
                        moving = side;
                }
            }
            return moving;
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
