namespace OblaLio
{
    /// <summary>
    /// The line style and line weight assigned to one kind of drawing line: the style by name
    /// (a system style's type name, such as "LongDashDoubleDotted") and the weight by its
    /// settings value ("THIN", "THICK", ...).
    /// </summary>
    public class LineStyleAssignmentPair
    {
        /// <summary>For XML reading.</summary>
        public LineStyleAssignmentPair()
        {
        }

        /// <summary>A pair whose names are the settings' shared string instances where there are such.</summary>
        public LineStyleAssignmentPair(string lineStyleId, string lineWeight)
        {
            LineStyleId = UserDetailSettings.GetStandardString(lineStyleId);
            LineWeight = UserDetailSettings.GetStandardString(lineWeight);
        }

        public string LineStyleId { get; set; }

        public string LineWeight { get; set; }

        /// <summary>A pair that keeps the strings given, for use while the shared strings are being built.</summary>
        public static LineStyleAssignmentPair CreateWithoutCompressingNames(string lineStyleId, string lineWeight)
        {
            return new LineStyleAssignmentPair { LineStyleId = lineStyleId, LineWeight = lineWeight };
        }

        /// <summary>The name a system line style is assigned by; null for a style that is not a system one.</summary>
        public static string GetLineStyleString(LineStyleId id)
        {
            var system = id as SystemLineStyleId;
            return system == null ? null : system.Type.ToString();
        }
    }
}
