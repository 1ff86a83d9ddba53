using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Sketch2DRound()">Sketch 2D Round Faces</see> and 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Sketch2DRoundDistance(double)">Sketch 2D Round Faces Distance</see> commands.
    /// </summary>
    public class Sketch2DRoundOptions
    {
        /// <summary>
        /// Provides a value indicating whether to trim the added geometry.
        /// </summary>
        [LocalizedParameter("Trim", "ScriptTrim")]
        public bool Trim { get; set; }
        /// <summary>
        /// Provides a value indicating whether the added geometry is a chamfer or a round.
        /// </summary>
        [LocalizedParameter("Chamfer", "ScriptChamfer")]
        public bool Chamfer { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Sketch2DRound()">Sketch 2D Round Faces</see> and 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Sketch2DRoundDistance(double)">Sketch 2D Round Faces Distance</see> commands.
        /// </summary>
        public Sketch2DRoundOptions()
        {
            // By default the added geometry is trimmed and is a round; setting Chamfer to true
            // gives a chamfer instead.
            Trim = true;
            Chamfer = false;
        }
    }
}
