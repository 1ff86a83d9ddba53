using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the interference volumes the volume interference tool found into solid bodies of a
    /// part, as one undoable step. The volumes stand where they are in the world; each is copied
    /// into the part's master space, so every occurrence of the part shows it in place.
    /// </summary>
    public static class VolumeInterferenceCreateBody
    {
        public static bool Execute(IInteractionWindow window, IPart part, ICollection<ISolidBody> bodies)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("bodies", bodies);
            return Session.Current.ExecuteCommand(Properties.HintResources.VolumeInterferenceCreateBody, () =>
            {
                IPart master = Occurrence.GetMaster(part);
                Matrix toMaster = TransformOcc.GetTransformFromMaster(part).Inverse;
                foreach (ISolidBody body in bodies)
                {
                    if (body == null)
                        continue;
                    ISolidBody copy = body.Copy();
                    if (part is IOccurrence)
                        copy.Transform(toMaster);
                    NominalBody.Create(master, copy);
                }
            });
        }
    }
}
