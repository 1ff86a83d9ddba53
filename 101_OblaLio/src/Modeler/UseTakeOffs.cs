namespace OblaLio.Modeler
{
    /// <summary>Used for Whether/How Manners of Use for Takeoffs, based on the ILoft Values
    /// obtained for Section/Profile Vertex Directions.</summary>
    public class UseTakeOffs
    {
        private bool useThem;
        private bool defaultAreTangent;
        private bool enforceUserAssigned;

        /// <summary>
        /// All options are off by default, so take-offs are ignored unless they are turned on.
        /// </summary>
        public UseTakeOffs()
        {
            useThem = false;
            defaultAreTangent = false;
            enforceUserAssigned = false;
        }
        public UseTakeOffs(bool doUse, bool useWithDefaultTangency, bool doEnforceUserAssigned)
        {
            useThem = doUse;
            defaultAreTangent = useWithDefaultTangency;
            enforceUserAssigned = doEnforceUserAssigned;
        }

        // Getters/Setters
        /// <summary> Use TakeOffs </summary>
        public bool UseThem
        {
            get
            {
                return useThem;
            }
            set
            {
                useThem = value;
            }
        }
        /// <summary> Use Default as Tangency </summary>
        public bool DefaultAreTangent
        {
            get
            {
                return defaultAreTangent;
            }
            set
            {
                defaultAreTangent = value;
            }
        }
        /// <summary>Force user assigned TakeOffs</summary>
        public bool EnforceUserAssigned
        {
            get
            {
                return enforceUserAssigned;
            }
            set
            {
                enforceUserAssigned = value;
            }
        }
    }
}
