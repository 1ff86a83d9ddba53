using System;

using SCG = System.Collections.Generic;

using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Builds a circular boss: checks the inputs, embosses the circle curves, and records the
    /// dimensions.
    /// </summary>
    internal class BossFormStatic : RemoteStatic
    {
        public BossForm Create(DesignFace substrate, Geometry.CircleProfile profile, double height, double innerRadius)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);
            Argument.LengthIsPositive("innerRadius", innerRadius);
            // An inner radius equal to the profile radius is allowed; only a larger one is
            // rejected.
            if (Accuracy.CompareLength(innerRadius, profile.Radius) > 0)
                throw new ArgumentException("The innerRadius argument should be smaller or equal to the profile radius.");

            return Result<BossForm>(Access.Write, UseThread.Main, delegate
            {
                INominalFace localSubstrate = DesignFace.Unwrap("substrate", substrate);

                IFrame localFrame;
                SCG::IList<ITrimmedCurve> localCurves;
                // Turns the circle into a frame and trimmed curves on the substrate.
                if (!FormHelper.TryGetFrameAndCurvesFromProfile(localSubstrate, profile, out localFrame, out localCurves))
                    throw Error.UnexpectedCase("Unable to extract information from the profile.");

                SCG::Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType> curveToTypeMap = new SCG::Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType>(localCurves.Count);

                foreach (ITrimmedCurve item in localCurves)
                {
                    // Every curve is typed Inner; unlike the card guide, no edge is typed Line.
                    curveToTypeMap[item] = EmbossSheetMetalCommand.TrimmedCurveType.Inner;
                }

                // Only the height reaches the emboss options; the inner radius is only recorded as
                // a parameter.
                EmbossSheetMetalCommand.EmbossOptions embossOptions = CreateFormCommandBase.CreateCenterBossOptions(height);

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                IDesignContext context = window.GetActiveContext<IDesignContext>();
                SCG::ICollection<INominalFace> resultFaces;
                if (!EmbossSheetMetalCommand.Emboss(window, context, localSubstrate, curveToTypeMap, embossOptions, out resultFaces))
                    throw Error.OperationFailed;
                // Success with no faces is treated as failure, because the form object needs
                // faces.
                if (resultFaces.Count == 0)
                    throw Error.OperationFailed;

                // Radii are stored as diameters. Example: radius 5 and inner radius 3 become 10
                // and 6.
                SCG::Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> localParameters = new SCG::Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>()
                {
                    {SheetMetalFormParameterType.H, new SheetMetalObjectLengthParameterValue(height)},
                    {SheetMetalFormParameterType.OuterDiameter, new SheetMetalObjectLengthParameterValue(2 * profile.Radius)},
                    {SheetMetalFormParameterType.InnerDiameter, new SheetMetalObjectLengthParameterValue(2 * innerRadius)}
                };
                return (BossForm)BossForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Boss, SheetMetalFormShape.Circle, localParameters,
                    localFrame, resultFaces));
            });
        }
    }
}
