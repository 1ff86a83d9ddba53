namespace Melmedex.Common.Interop.AQWAApplet
{
    public interface IAQWAEventArgsIUO
    {
        int Mode { get; }

        int Analyzer { get; }

        short KeyCode { get; }

        short Shift { get; }

        int CutCopyPaste { get; }

        string Property { get; }

        string Filename { get; set; }

        string Key { get; }

        string StringArg { get; set; }

        double DoubleArg { get; }

        int IntegerArg { get; set; }

        string HashID { get; set; }
    }
}
