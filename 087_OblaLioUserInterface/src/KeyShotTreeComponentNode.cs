using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal partial class KeyShotTreeComponentNode
    {
        /// <summary>
        /// A component with no children yet; Path stays unset until SetPath.
        /// </summary>
        private KeyShotTreeComponentNode(KeyShotLiveLink liveLink, string name, IPart part)
        {
            Name = name;
            Part = part;
            components = new List<KeyShotTreeComponentNode>();
            bodies = new List<KeyShotTreeBodyNode>();
        }
    }
}
