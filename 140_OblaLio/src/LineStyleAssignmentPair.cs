using System;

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

        /// <summary>A pair whose names share one string instance with every equal name (interned).</summary>
        public LineStyleAssignmentPair(string lineStyleId, string lineWeight)
        {
            LineStyleId = lineStyleId == null ? null : string.Intern(lineStyleId);
            LineWeight = lineWeight == null ? null : string.Intern(lineWeight);
        }

        public string LineStyleId { get; set; }

        public string LineWeight { get; set; }

        /// <summary>A pair that keeps the string instances given.</summary>
        public static LineStyleAssignmentPair CreateWithoutCompressingNames(string lineStyleId, string lineWeight)
        {
            return new LineStyleAssignmentPair { LineStyleId = lineStyleId, LineWeight = lineWeight };
        }

        /// <summary>The system line style the pair names; null when the name is not a system style's.</summary>
        public OblaLio.LineStyleId GetLineStyleId()
        {
            SystemLineStyleId.SystemLineStyleType type;
            if (string.IsNullOrEmpty(LineStyleId) || int.TryParse(LineStyleId, out _) || !Enum.TryParse(LineStyleId, out type))
                return null;
            return SystemLineStyleId.GetSystemId(type);
        }

        /// <summary>The name a system line style is assigned by; null for a style that is not a system one.</summary>
        public static string GetLineStyleString(LineStyleId id)
        {
            var system = id as SystemLineStyleId;
            return system == null ? null : system.Type.ToString();
        }
    }
}
