/*
 * Body merge options; the constructor turns on both AbortOnError and CanMakeIndependent, so they
 * differ from the false a bool would otherwise hold.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class MergeBodiesOptions
    {
        public MergeBodiesOptions()
        {
            AbortOnError = true;
            CanMakeIndependent = true;
        }

        [LocalizedParameter("AbortOnError", "ScriptAbortOnError")]
        public bool AbortOnError { get; set; }
        [LocalizedParameter("CanMakeIndependent", "ScriptCanMakeIndependent")]
        public bool CanMakeIndependent { get; set; }
    }
}
