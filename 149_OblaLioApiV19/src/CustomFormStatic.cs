/*
 * Builds custom sheet-metal forms by running the emboss command on a substrate face and wrapping
 * the result as an API form object. The DesignFace overload checks its arguments and then, with
 * write access on the main thread, unwraps the face and profile curves. It marks each curve as a
 * vent or a wall by its position in the vents collection, converts the options, embosses in the
 * active window's design context, and builds a typed form from the profile shape, parameters,
 * frame and resulting faces. The IDesignFace overload moves the profile into master space,
 * delegates, and returns the occurrence in the substrate's body.
 */
using System.Collections.Generic;
using Geom = OblaLio.Geometry;
using System;
using System.Linq;
using TrimmedCurveType = OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType;
using EmbossOptions = OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.EmbossOptions;
using OblaLio.SheetMetal;
using SheetMetalCommands = OblaLio.Commands.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{    
    internal class CustomFormStatic : RemoteStatic
    {
        public CustomForm Create(DesignFace substrate, Profile profile, ICollection<int> vents, double height, CustomFormOptions options)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);

            return Result<CustomForm>(Access.Write, UseThread.Main,
                delegate
                {
                    //Since the "substrate" was checked for having the correct .NET type, the actual object is a NominalFace.
                    INominalFace nominalFace = DesignFace.Unwrap("substrate", substrate);

                    // The API trimmed curves of the profile are unwrapped to the internal geometry trimmed curves.
                    IList<ITrimmedCurve> profileCurves = profile.Boundary;
                    IList<Geom.ITrimmedCurve> unwrappedCurves = TrimmedCurve.Unwrap("profile", profileCurves);
                    int numCurves = unwrappedCurves.Count;
                    Dictionary<Geom.ITrimmedCurve, TrimmedCurveType> trimmedCurveTypes = new Dictionary<Geom.ITrimmedCurve, TrimmedCurveType>(numCurves);

                    // A null vents collection is treated as empty, so every profile curve becomes
                    // a wall.
                    if (vents == null) { vents = Collections.EmptyCollection<int>.Default; }
                    for (int pos = 0; pos < numCurves; pos++)
                    {
                        // Example: with four boundary curves and vents {1, 3}, curves 0 and 2 are
                        // walls and 1 and 3 are vents; vent indexes outside 0..numCurves-1 match
                        // no position and are ignored.
                        trimmedCurveTypes[unwrappedCurves[pos]] = vents.Contains(pos) ? TrimmedCurveType.Vent : TrimmedCurveType.Wall;
                    }

                    EmbossOptions commandOptions = CustomFormOptionsHelper.ToInternal(options);
                    // The explicit height always replaces any height carried by the converted
                    // options.
                    commandOptions.Height = height;

                    IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
                    IDesignContext context = interactionWindow.GetActiveContext<IDesignContext>();
                    // The frame comes from the profile's plane and is used only to build the form
                    // object, not passed to the emboss command.
                    Geom.IFrame frame = Frame.Unwrap("frame", profile.Plane.Frame);
                    ICollection<INominalFace> resultingFaces;
                    // A false return from the emboss command becomes an OperationFailed exception.
                    if (!SheetMetalCommands.EmbossSheetMetalCommand.Emboss(interactionWindow, context, nominalFace, trimmedCurveTypes, commandOptions, out resultingFaces)) 
                    { 
                        throw Error.OperationFailed; 
                    }
                    
                    SheetMetalFormShape profileShape = FormHelper.GetInternalType(profile);
                    
                    return CustomForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Custom, profileShape,
                                                                                                         FormHelper.GetParameters(profile).AsReadOnlyDictionary,
                                                                                                         frame, resultingFaces));
                });
        }

        public ICustomForm Create(IDesignFace substrate, Profile profile, ICollection<int> vents, double height, CustomFormOptions options)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);
            // Arguments are checked here as well because substrate is dereferenced before
            // delegating.
            IDesignBody body = substrate.Parent;
            // The profile is multiplied by TransformToMaster so it lies in the master face's
            // coordinates; the master form is then mapped back to the occurrence in the
            // substrate's body, which may be null.
            return Create(substrate.Master, substrate.TransformToMaster * profile, vents, height, options).GetOccurrence(body);
        }
    } // (end type)
} // (end namespace)
