/*
 * Exception whose Message is the fixed text "Unable to load file".
 */
using System;

namespace OblaLio.Scripting
{
    public class LoadFileException : Exception
    {
        public override string Message => "Unable to load file";
    }
}
