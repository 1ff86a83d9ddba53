namespace SyreNor.TransferObjects
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using SyreNor.TransferComponents;

    /// <summary>
    /// Stores data of a single coordinate system of the root part: its name and its frame as the
    /// vector handed over (origin X, Y, Z, then the X direction and the Y direction).
    /// </summary>
    internal class TransferCoordinateSystem
    {
        public TransferCoordinateSystem(string name, CoordinateSystem coordinateSystem, TransferPartComponent part)
        {
            Name = name;
            CoordinateSystem = coordinateSystem;
            Part = part;

            // The master's frame is in the space of the master part.
            Frame frame = coordinateSystem.Frame;
            Vector = new AnsDoubleColl();
            Vector.Add(frame.Origin.X);
            Vector.Add(frame.Origin.Y);
            Vector.Add(frame.Origin.Z);
            Vector.Add(frame.DirX.X);
            Vector.Add(frame.DirX.Y);
            Vector.Add(frame.DirX.Z);
            Vector.Add(frame.DirY.X);
            Vector.Add(frame.DirY.Y);
            Vector.Add(frame.DirY.Z);
        }

        public string Name { get; private set; }

        public CoordinateSystem CoordinateSystem { get; private set; }

        public TransferPartComponent Part { get; private set; }

        public AnsDoubleColl Vector { get; private set; }
    }
}
