/*
 * Reads and sets an API sticky flag for a component. Both methods resolve the component's master
 * occurrence and act on its ComponentDef. The flag therefore lives on the definition, and
 * components with the same master see the same value.
 */
using System.Windows.Forms;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using Geom = OblaLio.Geometry;
using ISM = OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Custom api static class
    /// </summary>
    internal class UnsupportedComponentMethodsStatic : RemoteStatic
    {
        public void SetComponentSticky(IComponent comp, bool isLocked)
        {
            ComponentDef master = (ComponentDef)Occurrence.GetMaster(comp.Unwrap("comp")).Definition;
            master.IsApiSticky = isLocked;
        }

        public bool IsComponentSticky(IComponent comp)
        {
            ComponentDef master = (ComponentDef)Occurrence.GetMaster(comp.Unwrap("comp")).Definition;
            return master.IsApiSticky;
        }

    }
}
