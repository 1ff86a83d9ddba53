using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Offsets faces of an unfolded (flat) sheet metal part, as the pull tool's offset on such a
    /// part does: the faces move by the distance along their normals (OffsetFacesCommand, with its
    /// mode, copy and extrude type).
    /// </summary>
    public class UnfoldedSheetMetalOffsetFacesCommand : ICommand
    {
        private readonly OffsetFacesCommand offsetCommand;

        public UnfoldedSheetMetalOffsetFacesCommand(IInteractionWindow window, double distance, Direction? direction, OffsetMode mode, ICollection<INominalFace> faces,
            bool copyFaces, ExtrudeType extrudeType)
        {
            Argument.IsNotNull("faces", faces);
            offsetCommand = new OffsetFacesCommand(window, distance, direction, mode, faces, copyFaces, extrudeType);
        }

        /// <summary>The bodies and faces the offset made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return offsetCommand.Results; }
        }

        public string Name
        {
            get { return offsetCommand.Name; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
            offsetCommand.Prepare();
        }

        public void Apply()
        {
            offsetCommand.Apply();
        }

        public void Complete()
        {
            offsetCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            offsetCommand.Finally(succeeded);
        }
    }
}
