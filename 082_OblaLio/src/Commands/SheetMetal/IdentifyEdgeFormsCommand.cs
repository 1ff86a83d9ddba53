using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies the given faces as formed bends at the sheet's edge: the faces are grouped by
    /// adjacency, and each group becomes an edge form of the formed bend shape with the given
    /// flat length, framed on the edge where it meets the sheet
    /// (SheetMetalFormHelper.IdentifyEdgeFormFrame).
    /// </summary>
    public class IdentifyEdgeFormsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly double flatLength;

        public IdentifyEdgeFormsCommand(IInteractionWindow window, ICollection<INominalFace> faces, double flatLength)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            this.faces = faces;
            this.flatLength = flatLength;
        }

        /// <summary>
        /// The faces in groups of faces that touch each other (faces that are gone are left out).
        /// </summary>
        public static ICollection<ICollection<INominalFace>> GroupAdjacentFaces(ICollection<INominalFace> faces)
        {
            var candidates = new HashSet<INominalFace>();
            foreach (INominalFace face in faces)
            {
                if (face != null && !face.IsDeleted)
                    candidates.Add(face);
            }

            var groups = new List<ICollection<INominalFace>>();
            var visited = new HashSet<INominalFace>();
            foreach (INominalFace seed in candidates)
            {
                if (!visited.Add(seed))
                    continue;
                var group = new List<INominalFace>();
                var stack = new Stack<INominalFace>();
                stack.Push(seed);
                while (stack.Count > 0)
                {
                    INominalFace face = stack.Pop();
                    group.Add(face);
                    foreach (INominalFace adjacent in face.AdjacentFaces)
                    {
                        if (candidates.Contains(adjacent) && visited.Add(adjacent))
                            stack.Push(adjacent);
                    }
                }
                groups.Add(group);
            }
            return groups;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalForms; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// A group that meets no sheet face (no frame can be found for it) is left out.
        /// </summary>
        public void Apply()
        {
            foreach (ICollection<INominalFace> group in GroupAdjacentFaces(faces))
            {
                IFrame frame = SheetMetalFormHelper.IdentifyEdgeFormFrame(group);
                if (frame == null)
                    continue;
                var parameters = new Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>();
                parameters.Add(SheetMetalFormParameterType.FlatLength, new SheetMetalObjectLengthParameterValue(flatLength));
                SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Edge, SheetMetalFormShape.FormedBend, parameters, frame, group);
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
