/*
 * Decides whether a nominal body occurrence, given its part, component path and root part, is
 * skipped in cross cuts.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface.Implementation;
using System.ComponentModel;
using System.Drawing.Imaging;
using OblaLio.Collections;
using OblaLio.Api.V22;

namespace OblaLio.UserInterface
{
    public interface IsSkipCrossCutProvider
    {
        bool IsSkipCrossCut(INominalBody nomBodyOcc, IPart part, IComponent[] path, IPart rootPart);
    }
}
