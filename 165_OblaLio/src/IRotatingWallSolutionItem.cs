/*
 * Rotating wall solution item, with one UnitsNet RotationalSpeed for each of the X, Y and Z axes.
 */
using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    public interface IRotatingWallSolutionItem : IApolloSolutionItem
    {
        RotationalSpeed X { get; set; }

        RotationalSpeed Y { get; set; }

        RotationalSpeed Z { get; set; }
    }
}
