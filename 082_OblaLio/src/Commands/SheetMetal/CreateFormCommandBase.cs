using System;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// What the commands that create sheet metal forms share: the emboss options each standard
    /// form is made with.
    /// </summary>
    public abstract class CreateFormCommandBase
    {
        /// <summary>
        /// A louver rises by its height across its width, from its axis: the rise is the draft.
        /// </summary>
        public static EmbossSheetMetalCommand.EmbossOptions CreateLouverOptions(double height, double width)
        {
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = height,
                DraftAngle = Math.Atan2(height, width),
                ThicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces,
            };
        }

        /// <summary>
        /// A cup: height L, taper Alpha, rounds TopRadius and BottomRadius, as far as the
        /// parameters give them.
        /// </summary>
        public static EmbossSheetMetalCommand.EmbossOptions CreateCupOptions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters)
        {
            EmbossSheetMetalCommand.EmbossOptions options = new EmbossSheetMetalCommand.EmbossOptions
            {
                ThicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces,
            };
            double value;
            if (FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.L, out value))
                options.Height = value;
            if (FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.Alpha, out value))
                options.DraftAngle = value;
            if (FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.TopRadius, out value))
                options.TopRoundRadius = new EmbossSheetMetalCommand.RoundRadius(value);
            if (FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.BottomRadius, out value))
                options.BottomRoundRadius = new EmbossSheetMetalCommand.RoundRadius(value);
            return options;
        }

        public static EmbossSheetMetalCommand.EmbossOptions CreateCenterBossOptions(double height)
        {
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = height,
                ThicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces,
            };
        }

        /// <summary>
        /// A formed countersink: its walls at the countersink angle of the punch tool (pi/4).
        /// </summary>
        public static EmbossSheetMetalCommand.EmbossOptions CreateFormCountersinkOptions(double height)
        {
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = height,
                DraftAngle = Math.PI / 4,
                ThicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces,
            };
        }

        public static EmbossSheetMetalCommand.EmbossOptions CreateCardGuideOptions(double height, double topRadius, double bottomRadius, double thickness)
        {
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = height,
                TopRoundRadius = new EmbossSheetMetalCommand.RoundRadius(topRadius),
                BottomRoundRadius = new EmbossSheetMetalCommand.RoundRadius(bottomRadius),
                ThicknessTreatment = GetThicknessTreatment(height, thickness),
            };
        }

        /// <summary>
        /// An extrusion (a collared hole): height H, the top of the collar left open.
        /// </summary>
        public static EmbossSheetMetalCommand.EmbossOptions CreateExtrusionOptions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double thickness)
        {
            double height;
            FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.H, out height);
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = height,
                RemoveTopFace = true,
                ThicknessTreatment = GetThicknessTreatment(height, thickness),
            };
        }

        public static EmbossSheetMetalCommand.EmbossOptions CreateBridgeOptions(double height, double taperAngle, double topRadius, double bottomRadius, double thickness)
        {
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = height,
                DraftAngle = taperAngle,
                TopRoundRadius = new EmbossSheetMetalCommand.RoundRadius(topRadius),
                BottomRoundRadius = new EmbossSheetMetalCommand.RoundRadius(bottomRadius),
                ThicknessTreatment = GetThicknessTreatment(height, thickness),
            };
        }

        /// <summary>
        /// A knockout: the slug is pushed by the sheet's thickness.
        /// </summary>
        public static EmbossSheetMetalCommand.EmbossOptions CreateKnockoutOptions(double thickness)
        {
            return new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = thickness,
                ThicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.OffsetFaces,
            };
        }

        /// <summary>
        /// A form lower than the sheet is thick leaves the sheet solid under it; a higher one
        /// shifts the sheet.
        /// </summary>
        private static EmbossSheetMetalCommand.FormThicknessTreatment GetThicknessTreatment(double height, double thickness)
        {
            return height < thickness
                ? EmbossSheetMetalCommand.FormThicknessTreatment.PreserveSolid
                : EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces;
        }
    }
}
