using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class CaeWeldOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Exposed for reading by the weld tool; this class never assigns it.
        /// </summary>
        private readonly INumericInputOption distanceInput;

        protected override string HeaderText
        {
            get { return Resources.FindFixToolFindOptionsGroup; }
        }


        public INumericInputOption DistanceInput
        {
            get { return distanceInput; }
        }
    }
}
