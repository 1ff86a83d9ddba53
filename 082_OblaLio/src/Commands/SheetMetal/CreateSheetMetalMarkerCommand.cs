using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Places a sheet metal marker on a sheet face, at the face's parameters of the given point.
    /// </summary>
    public class CreateSheetMetalMarkerCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly INominalFace face;
        private readonly Point3D point;

        public CreateSheetMetalMarkerCommand(IInteractionWindow window, INominalFace face, Point3D point)
        {
            Argument.IsNotNull("face", face);
            this.window = window;
            this.face = face;
            this.point = point;
        }

        /// <summary>The marker made, once the command has run.</summary>
        public ISheetMetalMarker Marker { get; private set; }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalMarkers; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart parent = face.GetParent<IPart>();
            if (parent == null || face.IsDeleted)
                throw CommandException.Create(Name);
            ParamUV uv = face.ModelerFace.Surface.ProjectPoint(point).Param;
            Marker = SheetMetalMarker.Create(parent, face, uv);
            if (Marker == null)
                throw CommandException.Create(Name);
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
