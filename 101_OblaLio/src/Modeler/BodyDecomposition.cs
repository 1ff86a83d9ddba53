#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio.Modeler
{
    /// <summary>
    /// Provides information about the decomposition of the body.
    /// </summary>
    public class BodyDecomposition
    {
        /// <summary>
        /// Plain holders of the lists passed in; nothing is copied or checked for null.
        /// </summary>
        private readonly IList<BodyVolume> bodyVolumes;
        private readonly IList<ManifoldConnectedGroup> manifoldGroups;
        private readonly IList<ManifoldConnectedGroup> laminarGroups;
        private readonly IList<ManifoldConnectedGroup> portalGroups;
        private readonly IList<ManifoldConnectedGroup> bridgeGroups;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bodyVolumes">A list of body volumes.</param>
        /// <param name="manifoldGroups">A list of manifold connected groups.</param>
        /// <param name="laminarGroups">A list of laminar connected groups.</param>
        /// <param name="portalGroups">A list of portal (single open connected group between volumes) connected groups.</param>
        /// <param name="bridgeGroups">A list of bridge (two open connected groups between volumes) connected groups.</param>
        public BodyDecomposition(IList<BodyVolume> bodyVolumes,
                                 IList<ManifoldConnectedGroup> manifoldGroups,
                                 IList<ManifoldConnectedGroup> laminarGroups,
                                 IList<ManifoldConnectedGroup> portalGroups,
                                 IList<ManifoldConnectedGroup> bridgeGroups)
        {
            this.bodyVolumes = bodyVolumes;
            this.manifoldGroups = manifoldGroups;
            this.laminarGroups = laminarGroups;
            this.portalGroups = portalGroups;
            this.bridgeGroups = bridgeGroups;
        }

        /// <summary>
        /// The list of <see cref="BodyVolume" />.
        /// </summary>
        public IList<BodyVolume> BodyVolumes
        {
            get { return bodyVolumes; }
        }

        /// <summary>
        /// The list of laminar (non-manifold) <see cref="ManifoldConnectedGroup" />.
        /// </summary>
        public IList<ManifoldConnectedGroup> LaminarGroups
        {
            get { return laminarGroups; }
        }

        /// <summary>
        /// The list of manifold <see cref="ManifoldConnectedGroup" />.
        /// </summary>
        public IList<ManifoldConnectedGroup> ManifoldGroups
        {
            get { return manifoldGroups; }
        }

        /// <summary>
        /// The list of portal (single open connected group between volumes)
        /// <see cref="ManifoldConnectedGroup" />.
        /// </summary>
        public IList<ManifoldConnectedGroup> PortalGroups
        {
            get { return portalGroups; }
        }

        /// <summary>
        /// The list of bridge (two open connected groups between volumes)
        /// <see cref="ManifoldConnectedGroup" />.
        /// </summary>
        public IList<ManifoldConnectedGroup> BridgeGroups
        {
            get { return bridgeGroups; }
        }
    }
}
