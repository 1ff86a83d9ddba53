/*
 * Rotational velocity solution item that holds angular velocity and origin as arrays; the
 * interface does not fix their lengths.
 */
using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    public interface IRotationalVelocitySolutionItem : IApolloSolutionItem
    {
        RotationalSpeed[] AngularVelocity { get; set; }

        double[] Origin { get; set; }
    }
}
