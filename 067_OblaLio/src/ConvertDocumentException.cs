/*
 * Exception carrying a fixed message taken from the ShouldConvertDocument resource.
 */
using System;
using OblaLio.Properties;

namespace OblaLio
{
    public class ConvertDocumentException : Exception
    {
        public ConvertDocumentException()
            : base(Resources.ShouldConvertDocument)
        {
        }
    }
}
