/*
 * Turns a managed solution item wrapper into the matching IApolloSolutionItem by testing its
 * runtime type against each specialised wrapper type. Any other wrapper falls through to a generic
 * ApolloSolutionItem.
 */
using ApolloSolutionDefinitionManaged;

namespace OblaLio
{
    public static class ApolloSolutionItemFactory
	{
		public static IApolloSolutionItem Create(SolutionItemWrapper solutionItemWrapper)
		{
            // Cases are tried top to bottom and the first matching type wins. A null argument
            // matches no type pattern, so it reaches the default branch.
            switch (solutionItemWrapper)
            {
                case AccelerationWrapper acceleration:
                    return new AccelerationSolutionItem(acceleration);

                case FullConvectionWrapper convectionWrapper:
                    return new FullConvectionSolutionItem(convectionWrapper);
                case FullConvectionRadiationWrapper convectionRadiationWrapper:
                    return new FullConvectionRadiationSolutionItem(convectionRadiationWrapper);
                case MassWrapper massWrapper:
                    return new MassSolutionItem(massWrapper);
                case RemoteForceWrapper remoteForceWrapper:
                    return new RemoteForceSolutionItem(remoteForceWrapper);
                case RotatingWallWrapper rotatingWallWrapper:
                    return new RotatingWallSolutionItem(rotatingWallWrapper);
                case RotationalVelocityWrapper rotationalVelocityWrapper:
                    return new RotationalVelocitySolutionItem(rotationalVelocityWrapper);
                case SwirlInletWrapper swirlInletWrapper:
                    return new SwirlInletSolutionItem(swirlInletWrapper);
                // Joint wrappers are the one case whose item name differs from the wrapper name:
                // they become support items.
                case JointWrapper jointWrapper:
                    return new SupportSolutionItem(jointWrapper);
                default:
                    return new ApolloSolutionItem(solutionItemWrapper, false);
            }
        }
	}
}
