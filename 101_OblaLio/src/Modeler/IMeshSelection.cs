/*
 * Disposable mesh selection; Unite, Subtract and Intersect each return an IMeshSelection, so calls
 * can be chained, and Empty tests the result.
 */
using System;

namespace OblaLio.Modeler
{
    public interface IMeshSelection : IDisposable
    {
        IMeshSelection Unite(IMeshSelection other);

        IMeshSelection Subtract(IMeshSelection other);

        IMeshSelection Intersect(IMeshSelection other);

	bool Empty();
    }
}
