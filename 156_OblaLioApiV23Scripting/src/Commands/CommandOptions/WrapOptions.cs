/*
 * Script settings for wrapping that choose whether the result is extruded, imprinted or both. By
 * default it extrudes and does not imprint.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class WrapOptions
    {
        [LocalizedParameter("Extrude", "ScriptExtrude")]
        public bool Extrude { get; set; }

        [LocalizedParameter("Imprint", "ScriptImprint")]
        public bool Imprint { get; set; }

        public WrapOptions()
        {
            Extrude = true;
            Imprint = false;
        }
    }
}
