/*
 * Carries the settings picked on the new solution form as an immutable object exposed through
 * INewSolutionFormResults: physics type, material name, whether to create a fluid volume, and a
 * fluid body type index. Create is the only way to obtain one because the constructor is private.
 */
using OblaLio.SpecialResultsFoundation;

namespace OblaLio
{
    public class NewSolutionFormResults : INewSolutionFormResults
    {
        private readonly SrSolutionType physicsType;
        private readonly string materialName;
        private readonly bool createFluidVolume;
        private readonly int fluidBodyTypeIndex;

        public SrSolutionType PhysicsType
        {
            get { return physicsType; }
        }

        public string MaterialName
        {
            get { return materialName; }
        }
        
        public bool CreateFluidVolume
        {
            get { return createFluidVolume; }
        }

        public int FluidBodyTypeIndex
        {
            get { return fluidBodyTypeIndex; }
        }

        /// <summary>
        /// Returns the interface type, so callers depend only on INewSolutionFormResults. Values
        /// are stored as given, with no check for a null material name or for the index range.
        /// </summary>
        public static INewSolutionFormResults Create(SrSolutionType physicsTypeIndex, string materialName, bool createFluidVolume, int fluidBodyTypeIndex)
        {
            return new NewSolutionFormResults(physicsTypeIndex, materialName, createFluidVolume, fluidBodyTypeIndex);
        }

        private NewSolutionFormResults(SrSolutionType physicsType, string materialName, bool createFluidVolume, int fluidBodyTypeIndex)
        {
            this.physicsType = physicsType;
            this.materialName = materialName;
            this.createFluidVolume = createFluidVolume;
            this.fluidBodyTypeIndex = fluidBodyTypeIndex;
        }
    }
}
