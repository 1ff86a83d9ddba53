using System;
using SC = OblaLio.Modeler;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The parameters for an intermittent weld.
    /// </summary>
    [Serializable]
    public struct WeldIntermittentParameters
    {
        /// <summary>
        /// A snapshot of the intermittent data, taken once at construction; the private setters
        /// keep it fixed afterwards.
        /// </summary>
        internal WeldIntermittentParameters(SC.WeldIntermittentData intermittentData)
        {
            IsAngular = intermittentData.IsAngular;
            IsAtCenter = intermittentData.IsAtCenter;
            Length = intermittentData.Length;
            NumberOfWelds = intermittentData.NumberOfWelds;
            Pitch = intermittentData.Pitch;
        }

        /// <summary>
        /// Indicates if the placement is angular.
        /// </summary>
        public bool IsAngular { get; private set; }

        /// <summary>
        /// Indicates if the placement is located at the center of the weld.
        /// </summary>
        public bool IsAtCenter { get; private set; }

        /// <summary>
        /// The weld length.
        /// </summary>
        public double Length { get; private set; }

        /// <summary>
        /// The number of welds.
        /// </summary>
        public int NumberOfWelds { get; private set; }

        /// <summary>
        /// The pitch between welds.
        /// </summary>
        public double Pitch { get; private set; }

        /// <summary>
        /// Returns a string representation of the weld intermittent parameters.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // The text is built in three parts and reads like "Length 10, NumberOfWelds 3, Pitch
            // 25, IsAngular False, IsAtCenter True".
            return string.Format("Length {0}, NumberOfWelds {1}, ", Length, NumberOfWelds) +
                string.Format("Pitch {0}, IsAngular {1}, ", Pitch, IsAngular) +
                string.Format("IsAtCenter {0}", IsAtCenter);
        }
    }
}
