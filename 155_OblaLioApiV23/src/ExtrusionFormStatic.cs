using System.Collections.Generic;
using Geom = OblaLio.Geometry;
using System;
using System.Linq;
using OblaLio.SheetMetal;
using SheetMetalCommands = OblaLio.Commands.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{   
    /// <summary>
    /// Server-side half of ExtrusionForm creation, reached through a SingleCall proxy.
    /// </summary>
    internal class ExtrusionFormStatic : RemoteStatic
    {
        /// <summary>
        /// Height is the only parameter stored. Everything else comes from the profile.
        /// </summary>
        public ExtrusionForm Create(DesignFace substrate, Profile profile, double height)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);

            // Runs on the main thread with write access because it changes the document.
            return Result<ExtrusionForm>(Access.Write, UseThread.Main,
                delegate
                {
                    //Creation of an extrusion requires adding 1 parameter to the current list.
                    SheetMetalObjectParameterList<SheetMetalFormParameterType> parametersList = new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
                    // Stored as a length parameter. The Height getter reads it back as
                    // SheetMetalFormParameterType.H.
                    parametersList.SetValue(SheetMetalFormParameterType.H, new SheetMetalObjectLengthParameterValue(height));

                    SheetMetalFormShape internalType = FormHelper.GetInternalType(profile);

                    // A free-form profile must be embossed from its curves. Standard shapes go
                    // through CreateForm using their parameters.
                    if (internalType == SheetMetalFormShape.GenericPerimeter)
                    {
                        //  Emboss from the user-defined profile instead of the profile's corresponding parameters.
                        //Construct the emboss command.
                        INominalFace nominalFace = DesignFace.Unwrap("substrate", substrate);
                        Geom.IFrame frame;
                        IList<Geom.ITrimmedCurve> curves;
                        // The frame and curves are taken relative to the substrate face. Failure
                        // here is treated as an internal fault, not as bad input.
                        if (!FormHelper.TryGetFrameAndCurvesFromProfile(nominalFace, profile, out frame, out curves))
                        {
                            throw Error.UnexpectedCase("Unable to extract information from the profile.");
                        }

                        IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
                        IDesignContext context = interactionWindow.GetActiveContext<IDesignContext>();

                        Dictionary<Geom.ITrimmedCurve, SheetMetalCommands.EmbossSheetMetalCommand.TrimmedCurveType> trimmedCurveTypes
                        = new Dictionary<Geom.ITrimmedCurve, SheetMetalCommands.EmbossSheetMetalCommand.TrimmedCurveType>(curves.Count);
                        // Extrusions have no vents, so every profile curve is a wall. A repeated
                        // curve collapses to a single key.
                        foreach (Geom.ITrimmedCurve curve in curves)
                        {
                            trimmedCurveTypes[curve] = SheetMetalCommands.EmbossSheetMetalCommand.TrimmedCurveType.Wall;
                        }

                        double thickness;
                        // The options depend on sheet thickness, so a face without sheet-metal
                        // thickness cannot be embossed.
                        if (!FormHelper.TryGetThickness(nominalFace, out thickness))
                        {
                            throw Error.UnexpectedCase("Could not get sheet metal thickness");
                        }

                        SheetMetalCommands.EmbossSheetMetalCommand.EmbossOptions options = SheetMetalCommands.CreateFormCommandBase.CreateExtrusionOptions(parametersList, thickness);

                        ICollection<INominalFace> resultingFaces;
                        if (!SheetMetalCommands.EmbossSheetMetalCommand.Emboss(interactionWindow, context, nominalFace, trimmedCurveTypes, options, out resultingFaces))
                        {
                            throw Error.OperationFailed;
                        }

                        // An emboss that reports success but yields no faces is still treated as a
                        // failure.
                        if (resultingFaces.Count == 0)
                        {
                            throw Error.OperationFailed;
                        }

                        // The parameters from the standard-shape branch are stored without a
                        // profile shape, so only the height is kept.
                        return (ExtrusionForm)ExtrusionForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Extrusion, parametersList.AsReadOnlyDictionary, frame, resultingFaces));
                    }
                    else
                    {
                        return (ExtrusionForm)ExtrusionForm.Wrap(FormHelper.CreateForm(SheetMetalFormType.Extrusion, substrate, profile, parametersList));
                    }
                });
        }
    }
}
