using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The id of one of the program's own line styles. There is one id per style type, so ids
    /// compare by reference (<c>id == SystemLineStyleId.SystemSolidId</c>).
    /// </summary>
    [Serializable]
    public class SystemLineStyleId : LineStyleId
    {
        /// <summary>The program's own line styles.</summary>
        public enum SystemLineStyleType
        {
            None,
            Solid,
            Hidden,
            Dash,
            Dashed,
            Dotted,
            LongDashDot,
            LongDashDotted,
            LongDashDotDot,
            LongDashDoubleDotted,
            LongDashDash,
            LongDashDoubleDash,
            ZigZag,
            Phantom,
            Chained,
            CenterLine,
            NoDraw,
            Invisible,
            Wireframe,
        }

        private static readonly Dictionary<SystemLineStyleType, SystemLineStyleId> ids = CreateIds();

        public static readonly SystemLineStyleId SystemSolidId = GetSystemId(SystemLineStyleType.Solid);
        public static readonly SystemLineStyleId SystemHiddenId = GetSystemId(SystemLineStyleType.Hidden);
        public static readonly SystemLineStyleId SystemDashId = GetSystemId(SystemLineStyleType.Dash);
        public static readonly SystemLineStyleId SystemLongDashDottedId = GetSystemId(SystemLineStyleType.LongDashDotted);
        public static readonly SystemLineStyleId SystemLongDashDoubleDottedId = GetSystemId(SystemLineStyleType.LongDashDoubleDotted);
        public static readonly SystemLineStyleId SystemZigZagId = GetSystemId(SystemLineStyleType.ZigZag);

        private readonly SystemLineStyleType type;

        private SystemLineStyleId(SystemLineStyleType type)
        {
            this.type = type;
        }

        public SystemLineStyleType Type
        {
            get { return type; }
        }

        /// <summary>The style type as an extensible value; an id holds a known type, so it is never unknown.</summary>
        public ExtensibleEnum<SystemLineStyleType> ExtensibleType
        {
            get { return type; }
        }

        /// <summary>The one id of the style type.</summary>
        public static SystemLineStyleId GetSystemId(SystemLineStyleType type)
        {
            SystemLineStyleId id;
            if (!ids.TryGetValue(type, out id))
                throw new ArgumentOutOfRangeException(nameof(type));
            return id;
        }

        /// <summary>The program's own styles are always there, so none falls back to another.</summary>
        public override bool TryGetFallbackLineStyleId(out LineStyleId fallback)
        {
            fallback = null;
            return false;
        }

        public override bool Equals(object obj)
        {
            var other = obj as SystemLineStyleId;
            return other != null && other.type == type;
        }

        public override int GetHashCode()
        {
            return (int)type;
        }

        public override string ToString()
        {
            return type.ToString();
        }

        private static Dictionary<SystemLineStyleType, SystemLineStyleId> CreateIds()
        {
            var result = new Dictionary<SystemLineStyleType, SystemLineStyleId>();
            foreach (SystemLineStyleType each in Enum.GetValues(typeof(SystemLineStyleType)))
                result[each] = new SystemLineStyleId(each);
            return result;
        }
    }
}
