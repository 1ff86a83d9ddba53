using System;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Convert block volume options.
    /// </summary>
    public class ConvertBlockVolumeOptions
    {
        /// <summary>
        /// Get or set element shape.
        /// </summary>
        [LocalizedParameter("ElementShape", "ScriptElementShape")]
        public ElementShapeType? ElementShape { get; set; }

        /// <summary>
        /// Get or set convert type.
        /// </summary>
        [LocalizedParameter("ConvertType", "ScriptConvertType")]
        public ConvertBlockType? ConvertType { get; set; }

    }
}
