/*
 * Internal solid body with an unsigned size and a method that returns a list of hybrid inner
 * bodies.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{

public interface IStrideBodyInternal : ISolidBodyInternal
  {
    ulong Size { get; }
    List<ISolidBody> GetHybridInnerBodiesOnLoad();
	}
}
