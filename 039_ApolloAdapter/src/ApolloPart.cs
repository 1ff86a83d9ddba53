/*
 * Exposes an engine part through IApolloPart. Its enabled, inverted and visibility flags are read
 * and written on the wrapped PartManaged object, and its Id is read only.
 */
using ApolloEngineManaged;
using PartManaged = ApolloEngineManaged.PartManaged;

namespace ApolloAdapter
{
    public class ApolloPart : IApolloPart
    {
        private PartManaged partManaged;

        /// <summary>
        /// Only adapter code can wrap engine parts. The argument is stored without a null check, so
        /// a null part fails only when a property is first used.
        /// </summary>
        internal static IApolloPart Create(PartManaged partManaged)
        {
            return new ApolloPart(partManaged);
        }

        private ApolloPart(PartManaged partManaged)
        {
            this.partManaged = partManaged;
        }

        public bool Enabled
        {
            get
            {
                return partManaged.Enabled;
            }
            set
            {
                partManaged.Enabled = value;
            }
        }

        public uint Id
        {
            get
            {
                return partManaged.Id;
            }
        }

        public bool Inverted
        {
            get
            {
                return partManaged.Inverted;
            }
            set
            {
                partManaged.Inverted = value;
            }
        }

        public bool IsVisible
        {
            get
            {
                return partManaged.IsVisible;
            }
            set
            {
                partManaged.IsVisible = value;
            }
        }

    }
}
