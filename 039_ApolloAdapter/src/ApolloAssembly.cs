/*
 * Wraps one engine assembly behind IApolloAssembly and hands out its parts as IApolloPart
 * wrappers. The constructor is private, so instances come only from Create.
 */
using ApolloEngineManaged;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace ApolloAdapter
{
    public class ApolloAssembly : IApolloAssembly
    {
        private AssemblyManaged assemblyManaged;

        internal static IApolloAssembly Create(AssemblyManaged assemblyManaged)
        {
            return new ApolloAssembly(assemblyManaged);
        }

        private ApolloAssembly(AssemblyManaged assemblyManaged)
        {
            this.assemblyManaged = assemblyManaged;
        }

        /// <summary>
        /// The Select is lazy, so each enumeration calls ApolloPart.Create again for every engine
        /// part.
        /// </summary>
        public IEnumerable<IApolloPart> Parts => assemblyManaged.Parts.Select(p => ApolloPart.Create(p));

        public IApolloPart GetPartById(uint partId)
        {
            try
            {
                PartManaged partManaged = assemblyManaged.GetPartById(partId);
                if (partManaged != null)
                    return ApolloPart.Create(partManaged);
            }
            catch (System.ArgumentException e)
            {
                // An ArgumentException from the engine lookup is traced and swallowed, so an
                // invalid id and a missing part both return null.
                Trace.WriteLine(e.Message);
            }
            return null;
        }
    }
}
