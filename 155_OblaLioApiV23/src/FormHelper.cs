using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using CircleProfile = OblaLio.Api.V23.Geometry.CircleProfile;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using OblongProfile = OblaLio.Api.V23.Geometry.OblongProfile;
using Profile = OblaLio.Api.V23.Geometry.Profile;
using RectangleProfile = OblaLio.Api.V23.Geometry.RectangleProfile;
using SquareProfile = OblaLio.Api.V23.Geometry.SquareProfile;
using TrimmedCurve = OblaLio.Api.V23.Geometry.TrimmedCurve;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Helpers that turn API profiles and faces into internal sheet-metal form requests and read
    /// typed form parameters back.
    /// </summary>
    internal static class FormHelper
    {
        /// <summary>
        /// Returns false with thickness set by the failure helper when the evaluation has no
        /// sheet-metal behavior, so callers can test non-sheet-metal bodies without catching.
        /// </summary>
        public static bool TryGetThickness(IEvaluation eval, out double thickness)
        {
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(eval);
            if (behavior == null)
                return TryGetHelper.Failed(out thickness);

            thickness = behavior.Thickness;
            return true;
        }

        /// <summary>
        /// Throws when the parameter is missing or is stored with a type other than length; it
        /// never returns a default value.
        /// </summary>
        public static double GetLengthParameter(SheetMetalFormParameterType type, OblaLio.SheetMetal.ISheetMetalForm form)
        {
            ISheetMetalObjectParameterValue parameterValue;
            if (form.TryGetParameter(type, out parameterValue))
            {
                SheetMetalObjectLengthParameterValue value = parameterValue as SheetMetalObjectLengthParameterValue;
                if (value != null)
                    return value.Value;
            }

            throw Error.UnexpectedCase($"Could not get length parameter '{type}'."); // $NON-NLS
        }

        /// <summary>
        /// Like the length getter, but the stored value must be an angle parameter; any other type
        /// throws.
        /// </summary>
        public static double GetAngleParameter(SheetMetalFormParameterType type, OblaLio.SheetMetal.ISheetMetalForm form)
        {
            ISheetMetalObjectParameterValue parameterValue;
            if (form.TryGetParameter(type, out parameterValue))
            {
                SheetMetalObjectAngleParameterValue value = parameterValue as SheetMetalObjectAngleParameterValue;
                if (value != null)
                    return value.Value;
            }

            throw Error.UnexpectedCase($"Could not get angle parameter '{type}'."); // $NON-NLS
        }

        /// <summary>
        /// Like the length getter, but the stored value must be a string parameter; any other type
        /// throws.
        /// </summary>
        public static string GetStringParameter(SheetMetalFormParameterType type, OblaLio.SheetMetal.ISheetMetalForm form)
        {
            ISheetMetalObjectParameterValue parameterValue;
            if (form.TryGetParameter(type, out parameterValue))
            {
                SheetMetalObjectStringParameterValue value = parameterValue as SheetMetalObjectStringParameterValue;
                if (value != null)
                    return value.Value;
            }

            throw Error.UnexpectedCase($"Could not get string parameter '{type}'."); // $NON-NLS
        }

        /// <summary>
        /// A form can only be placed on a planar face, and the frame must coincide with that face's
        /// plane; either failure throws.
        /// </summary>
        public static CreateFormCommand.FormLocation GetFormLocation(INominalFace nomFace, IFrame frame)
        {
            // GetSurface returns null when the face is not a plane, which is how non-planar faces
            // are rejected.
            IPlane plane = ((OblaLio.IDesignFace)nomFace).ModelerFace.GetSurface<IPlane>();
            if (plane == null)
                throw Error.UnexpectedCase("The substrate face is not planar."); //$NON-NLS

            if (!GeometryComparisonHelper.CoincidentForms(plane.Frame, frame))
                throw Error.UnexpectedCase("The frame is not coincident with the substrate face."); //$NON-NLS

            return new CreateFormCommand.FormLocation() { Face = nomFace, Frame = frame };
        }

        /// <summary>
        /// Despite the Try prefix, this never returns false: every failure throws, so callers
        /// cannot rely on the return value to detect failure.
        /// </summary>
        public static bool TryGetFrameAndCurvesFromProfile(INominalFace nomFace, Profile profile, out IFrame frame, out IList<ITrimmedCurve> trimmedCurves)
        {
            IPlane plane = ((OblaLio.IDesignFace)nomFace).ModelerFace.GetSurface<IPlane>();
            if (plane == null)
                throw Error.UnexpectedCase("The substrate face is not planar."); //$NON-NLS

            // The frame comes from the profile's plane, not from the face, so a profile drawn on a
            // different plane is rejected by the coincidence check below.
            frame = Frame.Unwrap(nameof(frame), profile.Plane.Frame);
            if (!GeometryComparisonHelper.CoincidentForms(plane.Frame, frame))
                throw Error.UnexpectedCase("The frame is not coincident with the substrate face."); //$NON-NLS

            trimmedCurves = TrimmedCurve.Unwrap("profile.Boundary", profile.Boundary); //$NON-NLS
            // An empty boundary would give a form with no outline, so it is treated as an error.
            if (!trimmedCurves.Any())
                throw Error.UnexpectedCase("Profile contains no boundary."); //$NON-NLS

            return true;
        }

        /// <summary>
        /// Builds a form of the given type on a planar substrate face from a profile. Extra
        /// parameters supplied by the caller are kept, and the profile's size parameters are
        /// appended to them.
        /// </summary>
        public static OblaLio.SheetMetal.ISheetMetalForm CreateForm(SheetMetalFormType formType, DesignFace substrate, Profile profile, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters = null)
        {
            INominalFace substrateFace = DesignFace.Unwrap(nameof(substrate), substrate);
            // The caller's list is modified in place when given, so a list passed in comes back
            // with the shape parameters added.
            if (parameters != null)
                parameters.AddRange(GetParameters(profile));
            else
                parameters = GetParameters(profile);
            SheetMetalFormShape shape = GetInternalType(profile);

            // Unlike TryGetFrameAndCurvesFromProfile, the frame is not checked against the
            // substrate plane here.
            IFrame frame = Frame.Unwrap(nameof(frame), profile.Plane.Frame);

            // Creation runs against the active window and its design context, so this needs an
            // open interactive window.
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            CreateFormCommand.FormCreationInfo info = new CreateFormCommand.FormCreationInfo()
            {
                Window = window,
                DesignContext = window.GetActiveContext<IDesignContext>(),
                Location = new CreateFormCommand.FormLocation() { Face = substrateFace, Frame = frame },
                Shape = shape,
                Parameters = parameters,
                Type = formType,
            };

            ICollection<INominalFace> nomFaces;
            // Success with no created faces is also treated as failure, because the typed form
            // object is built from those faces.
            if (!CreateFormCommand.CreateGeometry(info, out nomFaces) || nomFaces.Count ==0)
                throw Error.UnexpectedCase("Unable to create form");
            return SheetMetalFormHelper.CreateTypedFormObject(formType, shape, parameters.AsReadOnlyDictionary, frame, nomFaces);
        }

        /// <summary>
        /// Maps a profile's runtime type to a form shape; any other profile type falls back to
        /// From2dString.
        /// </summary>
        public static SheetMetalFormShape GetInternalType(this Profile profile)
        {
            if (profile is CircleProfile)
                return SheetMetalFormShape.Circle;
            else if (profile is RectangleProfile)
                return SheetMetalFormShape.Rectangle;
            else if (profile is SquareProfile)
                return SheetMetalFormShape.Square;
            else if (profile is OblongProfile)
                return SheetMetalFormShape.Oblong;
            else
                return SheetMetalFormShape.From2dString;
        }

        /// <summary>
        /// Converts profile dimensions to form parameters. For example, a circle of radius 5 gives
        /// a diameter parameter of 10. Other profile types give an empty list.
        /// </summary>
        public static SheetMetalObjectParameterList<SheetMetalFormParameterType> GetParameters(this Profile profile)
        {
            CircleProfile circProf = profile as CircleProfile;
            if (circProf != null)
                return FormShapeFactory.GetCircleParameters(2.0 * circProf.Radius);

            RectangleProfile rectProf = profile as RectangleProfile;
            if (rectProf != null)
                return FormShapeFactory.GetRectangleParameters(rectProf.Width, rectProf.Height);

            SquareProfile sqrProf = profile as SquareProfile;
            if (sqrProf != null)
                return FormShapeFactory.GetSquareParameters(sqrProf.Side);

            OblongProfile oblProf = profile as OblongProfile;
            if (oblProf != null)
                return FormShapeFactory.GetOblongParameters(oblProf.Width, oblProf.Height);

            return new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
        }
    }
}
