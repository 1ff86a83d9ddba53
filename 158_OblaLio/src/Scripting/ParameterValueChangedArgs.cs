/*
 * Event data whose only field is a settable request for a UI refresh.
 */
using System;
using System.Runtime.CompilerServices;

namespace OblaLio.Scripting
{
    public class ParameterValueChangedArgs : System.EventArgs
    {
        public bool RequiresUIUpdate { get; set; }
    }
}
