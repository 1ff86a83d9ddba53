/*
 * Event arguments carrying script text, stored by the constructor; the public setter lets any
 * handler replace it afterwards.
 */
using System;

namespace RalvoLio.ViewModels
{
    public class ScriptTextChangedEventArgs : EventArgs
    {
        public ScriptTextChangedEventArgs(string text) 
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}
