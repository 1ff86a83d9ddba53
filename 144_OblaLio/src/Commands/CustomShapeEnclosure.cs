using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A custom shape enclosure: the enclosure takes the shape of a given body.
    /// </summary>
    public class CustomShapeEnclosure : IEnclosure
    {
        private readonly INominalBody customShape;

        public CustomShapeEnclosure(INominalBody customShape)
        {
            Argument.IsNotNull("customShape", customShape);
            this.customShape = customShape;
        }

        /// <summary>
        /// The enclosure of the bodies and meshes in the shape of the custom body.
        /// </summary>
        public static CustomShapeEnclosure Create(ICollection<INominalBody> bodies, ICollection<IMesh> meshes, INominalBody customShape)
        {
            return new CustomShapeEnclosure(customShape);
        }

        public EnclosureType EnclosureType
        {
            get { return EnclosureType.CustomShape; }
        }

        public EnclosureType Type
        {
            get { return EnclosureType; }
        }

        public IFrame Frame
        {
            get { return null; }
        }

        public IEnclosureCushion Cushion
        {
            get { return null; }
        }

        public INominalBody CustomShape
        {
            get { return customShape; }
        }

        /// <summary>
        /// A copy of the custom body's shape, placed where the body stands in the world.
        /// </summary>
        public ISolidBody CreateBody(IProgressTrackerTask progressTask = null)
        {
            ISolidBody copy = Occurrence.GetMaster(customShape).Form.Body.Copy();
            IOccurrence occurrence = customShape as IOccurrence;
            if (occurrence != null)
                copy.Transform(TransformOcc.GetTransformFromMaster(customShape));
            return copy;
        }
    }
}
