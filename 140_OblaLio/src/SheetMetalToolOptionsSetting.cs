using System;

namespace OblaLio
{
    /// <summary>
    /// The sheet metal options of the pull tool that are kept between sessions: which side of the
    /// sheet a pull works from, what the pull distance is measured to, and how hems are made.
    /// Its enums mirror the tool's own by member name; None means "not recorded", and the tool
    /// then keeps its current option.
    /// </summary>
    public class SheetMetalToolOptionsSetting
    {
        public enum SheetMetalSheetSide
        {
            None,
            Automatic,
            FromInside,
            FromOutside,
            SheetSurface,
            SheetOffset,
        }

        public enum SheetMetalPullDimensionReference
        {
            None,
            Automatic,
            Inside,
            Outside,
            Middle,
        }

        public enum HemCreationOption
        {
            None,
            Inside,
            Outside,
        }

        /// <summary>For XML reading.</summary>
        public SheetMetalToolOptionsSetting()
        {
        }

        /// <summary>An option that is not given (null) is stored as None.</summary>
        public SheetMetalToolOptionsSetting(SheetMetalSheetSide? sheetSide, SheetMetalPullDimensionReference? dimensionReference, HemCreationOption? hemOption)
        {
            SheetSide = sheetSide ?? SheetMetalSheetSide.None;
            DimensionReference = dimensionReference ?? SheetMetalPullDimensionReference.None;
            HemOption = hemOption ?? HemCreationOption.None;
        }

        public SheetMetalSheetSide SheetSide { get; set; }

        public SheetMetalPullDimensionReference DimensionReference { get; set; }

        public HemCreationOption HemOption { get; set; }

        /// <summary>
        /// The member of <typeparamref name="TTo"/> with the name of <paramref name="value"/>;
        /// null when <typeparamref name="TTo"/> has no member of that name.
        /// </summary>
        public static TTo? EnumConverter<TTo, TFrom>(TFrom value)
            where TTo : struct, Enum
            where TFrom : struct, Enum
        {
            string name = Enum.GetName(typeof(TFrom), value);
            if (name == null || !Enum.IsDefined(typeof(TTo), name))
                return null;
            return (TTo)Enum.Parse(typeof(TTo), name);
        }
    }
}
