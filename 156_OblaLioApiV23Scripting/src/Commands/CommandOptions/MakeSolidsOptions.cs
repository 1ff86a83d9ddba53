/*
 * Options for making solids, built on CombineOptions: KeepCutter starts true, while MakeAllRegions
 * has no initializer and so starts false.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class MakeSolidsOptions : CombineOptions
    {
        public MakeSolidsOptions()
        {
            KeepCutter = true;
        }

        [LocalizedParameter("KeepCutter", "ScriptKeepCutter")]
        public bool KeepCutter { get; set; }
        [LocalizedParameter("MakeAllRegions", "ScriptMakeAllRegions")]
        public bool MakeAllRegions { get; set; }
    }
}
