using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a thin wall of two faces of a body: an offset relationship of type Thickness between
    /// them, at the distance between them, the second face reversed against the first. With
    /// setBaseline the first face is the wall's baseline (else it has none, to be picked next);
    /// with propagateAllSameOffset every other pair of faces of the body at the same distance
    /// that holds no relationship yet becomes a thin wall too.
    /// </summary>
    public sealed class SetupThinCommand : ICommand
    {
        private readonly INominalFace face1;
        private readonly INominalFace face2;
        private readonly bool setBaseline;
        private readonly bool propagateAllSameOffset;

        public SetupThinCommand(INominalFace face1, INominalFace face2, bool setBaseline, bool propagateAllSameOffset)
        {
            Argument.IsNotNull("face1", face1);
            Argument.IsNotNull("face2", face2);
            this.face1 = face1;
            this.face2 = face2;
            this.setBaseline = setBaseline;
            this.propagateAllSameOffset = propagateAllSameOffset;
        }

        /// <summary>
        /// Whether the two faces can make a thin wall: two live faces of one body, not yet related
        /// to each other, that lie a distance apart.
        /// </summary>
        public static bool ValidArguments(INominalFace face1, INominalFace face2)
        {
            if (face1 == null || face2 == null || face1 == face2 || face1.IsDeleted || face2.IsDeleted || face1.Parent != face2.Parent)
                return false;
            INominalFace master1 = Occurrence.GetMaster(face1);
            INominalFace master2 = Occurrence.GetMaster(face2);
            if (OffsetRelationshipHelper.FindRelationshipBetweenFaces(master1, master2) != null)
                return false;
            double thickness;
            return TryGetThickness(master1, master2, out thickness);
        }

        public string Name
        {
            get { return "Setup Thin"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalFace master1 = Occurrence.GetMaster(this.face1);
            INominalFace master2 = Occurrence.GetMaster(this.face2);
            double thickness;
            if (master1.IsDeleted || master2.IsDeleted || !TryGetThickness(master1, master2, out thickness))
                throw CommandException.Create(Name);

            IPart part = master1.Parent.Parent;
            OffsetRelationshipBaseline baseline = this.setBaseline ? OffsetRelationshipBaseline.First : OffsetRelationshipBaseline.None;
            OffsetRelationship.Create(part, master1, master2, thickness, true, baseline, OffsetRelationshipType.Thickness);
            if (!this.propagateAllSameOffset)
                return;

            List<INominalFace> free = master1.Parent.Faces.Where(f => !f.IsDeleted && OffsetRelationshipHelper.FindRelationship(f, part) == null).ToList();
            var related = new HashSet<INominalFace>();
            for (int i = 0; i < free.Count; i++)
            {
                if (related.Contains(free[i]))
                    continue;
                for (int j = i + 1; j < free.Count; j++)
                {
                    double other;
                    if (related.Contains(free[j]) || !TryGetThickness(free[i], free[j], out other) || !Accuracy.LengthIsZero(other - thickness))
                        continue;
                    OffsetRelationship.Create(part, free[i], free[j], thickness, true, baseline, OffsetRelationshipType.Thickness);
                    related.Add(free[i]);
                    related.Add(free[j]);
                    break;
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

        /// <summary>The distance between the faces, when they lie a distance apart.</summary>
        internal static bool TryGetThickness(INominalFace first, INominalFace second, out double thickness)
        {
            IFace firstFace = first.ModelerFace;
            IFace secondFace = second.ModelerFace;
            if (firstFace == null || secondFace == null || !FaceOffsets.TryGetOffsetValue(firstFace, secondFace, Accuracy.FitTolerance, out thickness))
            {
                thickness = 0;
                return false;
            }
            thickness = Math.Abs(thickness);
            return Accuracy.LengthIsPositive(thickness);
        }
    }
}
