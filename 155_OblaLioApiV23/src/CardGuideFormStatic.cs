using System;

using SCG = System.Collections.Generic;

using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Entry points behind the public card guide creation calls: checks the inputs, then builds
    /// both rails of a double-rectangle card guide on the master face.
    /// </summary>
    internal class CardGuideFormStatic : RemoteStatic
    {
        public CardGuideForm Create(DesignFace substrate, Geometry.RectangleProfile profile, double height, double spacing, double topRadius, double bottomRadius)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);
            Argument.LengthIsPositive("spacing", spacing);
            // Spacing must leave room for two rails inside the profile height; equal or larger
            // spacing would give a zero or negative rail depth.
            if (Accuracy.CompareLength(spacing, profile.Height) >= 0)
                throw new ArgumentException("The spacing argument should be smaller than the profile height.");
            Argument.LengthIsNotNegative("topRadius", topRadius);
            Argument.LengthIsNotNegative("bottomRadius", bottomRadius);
            // Input checks run before this write on the main thread, so bad arguments fail without
            // touching the document.
            return Result<CardGuideForm>(Access.Write, UseThread.Main, delegate
            {
                INominalFace localSubstrate = DesignFace.Unwrap("substrate", substrate);
                IFrame localFrame = Geometry.Frame.Unwrap("frame", profile.Plane.Frame);

                CreateFormCommand.FormLocation formLocation = FormHelper.GetFormLocation(localSubstrate, localFrame);

                // Depth of each rail. Example: profile height 10 and spacing 4 give two rails 3
                // deep.
                double offset = (profile.Height - spacing) / 2;

                SCG::List<INominalFace> localFaces = new SCG::List<INominalFace>();
                // Each pass embosses one rectangle of the pair, and all resulting faces are
                // gathered into a single form.
                foreach (SCG::ICollection<ITrimmedCurve> rectangle in FormShapeFactory.CreateDoubleRectangle(profile.Width, offset, spacing, 1.0))
                {
                    SCG::IList<ITrimmedCurve> transformedItems = CreateFormCommand.CreateTransformedTrimmedCurves(formLocation, delegate { return rectangle; });
                    SCG::Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType> curveToTypeMap =
                        new SCG::Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType>(transformedItems.Count);
                    for (int i = 0; i < transformedItems.Count; i++)
                    {
                        // Curves 0 and 2 of each rectangle are typed Line and the rest Inner; this
                        // relies on the curve order from the shape factory.
                        curveToTypeMap[transformedItems[i]] = i == 0 || i == 2
                                                                  ? EmbossSheetMetalCommand.TrimmedCurveType.Line
                                                                  : EmbossSheetMetalCommand.TrimmedCurveType.Inner;
                    }
                    double thickness;
                    // Thickness is read on every pass, although the substrate is the same each
                    // time.
                    if (!FormHelper.TryGetThickness(localSubstrate, out thickness))
                        throw Error.UnexpectedCase("Could not get sheet metal thickness.");

                    EmbossSheetMetalCommand.EmbossOptions cardGuideOptions = CreateFormCommandBase.CreateCardGuideOptions(height, topRadius, bottomRadius, thickness);
                    SCG::ICollection<INominalFace> resultFaces;
                    if (!EmbossSheetMetalCommand.CreateSingleCardGuide(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                        localSubstrate, curveToTypeMap, cardGuideOptions, out resultFaces))
                        throw Error.OperationFailed;
                    // A command that reports success but yields no faces is still a failure, since
                    // the form needs faces to own.
                    if (resultFaces.Count == 0)
                        throw Error.OperationFailed;
                    localFaces.AddRange(resultFaces);
                }

                // These stored values are what the form's length properties read back later.
                SCG::Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> localParameters = new SCG::Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>()
                {
                    {SheetMetalFormParameterType.H, new SheetMetalObjectLengthParameterValue(height)},
                    {SheetMetalFormParameterType.Width, new SheetMetalObjectLengthParameterValue(profile.Width)},
                    {SheetMetalFormParameterType.Depth, new SheetMetalObjectLengthParameterValue(offset)},
                    {SheetMetalFormParameterType.Spacing, new SheetMetalObjectLengthParameterValue(spacing)},
                    {SheetMetalFormParameterType.BottomRadius, new SheetMetalObjectLengthParameterValue(bottomRadius)},
                    {SheetMetalFormParameterType.TopRadius, new SheetMetalObjectLengthParameterValue(topRadius)}
                };
                return (CardGuideForm)CardGuideForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.CardGuide, SheetMetalFormShape.DoubleRectangle, localParameters,
                    localFrame, localFaces));
            });
        }
    }
}
