using System.Collections.Generic;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// Groups hosted points by host moniker. Changes are tracked as a delta for undo and redo.
    /// </summary>
    public interface IMelmedexHostedPointDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a hosted point to the dictionary.
        /// </summary>
        /// <param name="hostMoniker">Host entity moniker.</param>
        /// <param name="hostedPoint"> Hosted point with point label, point value and 
        /// originating moniker.</param>
        void Add(IMoniker hostMoniker, IMelmedexHostedPoint hostedPoint);

        /// <summary>
        /// Removes a hosted point based on hosting entity and hosted point.
        /// </summary>
        /// <param name="hostMoniker">Host entity moniker.</param>
        /// <param name="hostedPoint">Hosted point to remove.</param>
        void Remove(IMoniker hostMoniker, IMelmedexHostedPoint hostedPoint);

        /// <summary>
        /// Gets an enumerable list of hosted points by host moniker.
        /// </summary>
        ICollection<IMelmedexHostedPoint> GetHostedPointsByMoniker(IMoniker hostMoniker);

        /// <summary>
        /// Gets an enumerable list of all hosted points.
        /// </summary>
        ICollection<IMelmedexHostedPoint> GetAllHostedPoints();

        /// <summary>
        /// Returns the count of hosted points in this dictionary.
        /// </summary>
        uint Count { get; }


    }
}
