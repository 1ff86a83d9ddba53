/*
 * Remote force solution item: three UnitsNet Force components plus an origin passed as a raw
 * double array.
 */
using UnitsNet;

namespace OblaLio
{
    public interface IRemoteForceSolutionItem : IApolloSolutionItem
    {
        Force X { get; set; }

        Force Y { get; set; }

        Force Z { get; set; }

        double[] Origin { get; set; }
    }
}
