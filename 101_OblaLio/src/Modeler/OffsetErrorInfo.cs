using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// What went wrong when offsetting faces: the kind of error, a message, points that hint at
    /// where, and the topology involved.
    /// </summary>
    public class OffsetErrorInfo
    {
        public enum ErrorType
        {
            NoError,
            CannotOffset,
            GeneralError
        }

        public ErrorType Error { get; set; }

        public string Message { get; set; }

        public ICollection<Point3D> HintPoints { get; } = new List<Point3D>();

        public ICollection<ITopology> ProblemEntities { get; } = new List<ITopology>();
    }
}
