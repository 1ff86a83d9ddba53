using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates a standard sheet metal form at each given location: the outline of its shape,
    /// laid in the location's frame, is punched (punches, cutouts, holes, countersinks) or
    /// embossed (every other form) into the location's face, and a form object is made of the
    /// faces this gives.
    /// </summary>
    public class CreateFormCommand : CreateFormCommandBase, ICommand
    {
        /// <summary>
        /// Where a form goes: the face it is made in and its frame (origin on the face, Z along the
        /// face's normal).
        /// </summary>
        public class FormLocation
        {
            public INominalFace Face { get; set; }
            public IFrame Frame { get; set; }
        }

        /// <summary>
        /// Everything one form is made from.
        /// </summary>
        public class FormCreationInfo
        {
            public IInteractionWindow Window { get; set; }
            public IDesignContext DesignContext { get; set; }
            public FormLocation Location { get; set; }
            public SheetMetalFormShape Shape { get; set; }
            public SheetMetalObjectParameterList<SheetMetalFormParameterType> Parameters { get; set; }
            public SheetMetalFormType Type { get; set; }
        }

        private readonly IInteractionWindow window;
        private readonly ICollection<FormLocation> locations;
        private readonly SheetMetalFormType formType;
        private readonly SheetMetalFormShape shape;
        private readonly SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters;

        public CreateFormCommand(IInteractionWindow window, ICollection<FormLocation> locations, SheetMetalFormType formType, SheetMetalFormShape shape, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters)
        {
            Argument.IsNotNull("locations", locations);
            this.window = window;
            this.locations = locations;
            this.formType = formType;
            this.shape = shape;
            this.parameters = parameters;
        }

        /// <summary>
        /// The curves <paramref name="createCurves"/> gives (drawn about the world's origin in the
        /// XY plane), carried into the frame of <paramref name="location"/>.
        /// </summary>
        public static IList<ITrimmedCurve> CreateTransformedTrimmedCurves(FormLocation location, Func<ICollection<ITrimmedCurve>> createCurves)
        {
            Matrix toFrame = Matrix.CreateTransformToFrame(location.Frame);
            List<ITrimmedCurve> result = new List<ITrimmedCurve>();
            foreach (ITrimmedCurve curve in createCurves())
                result.Add(TrimmedCurve.Create(curve, toFrame));
            return result;
        }

        /// <summary>
        /// Makes the geometry of one form: the outline of its shape (a circle of diameter D, a
        /// square of side L, a rectangle L by Width) at its location, punched through the sheet
        /// for the punching types and embossed by H for the others. False for another shape,
        /// missing sizes, or when the punch or the emboss fails.
        /// </summary>
        public static bool CreateGeometry(FormCreationInfo info, out ICollection<INominalFace> faces)
        {
            faces = new List<INominalFace>();
            if (info == null || info.Location == null || info.Location.Face == null || info.Location.Frame == null)
                return false;

            ICollection<ITrimmedCurve> outline;
            if (!TryCreateOutline(info.Shape, info.Parameters, out outline))
                return false;
            IList<ITrimmedCurve> curves = CreateTransformedTrimmedCurves(info.Location, () => outline);

            switch (info.Type)
            {
                case SheetMetalFormType.Punch:
                case SheetMetalFormType.Cutout:
                case SheetMetalFormType.Hole:
                    return PunchSheetMetalCommand.Punch(info.Location.Face, curves, true, 0, null, null, out faces);
                case SheetMetalFormType.Countersink:
                    return PunchSheetMetalCommand.Punch(info.Location.Face, curves, true, 0, Math.PI / 4, null, out faces);
            }

            double height;
            if (!FormShapeFactory.TryGetNumericParameterValue(info.Parameters, SheetMetalFormParameterType.H, out height))
                return false;
            Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType> curveTypes = new Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType>(curves.Count);
            foreach (ITrimmedCurve curve in curves)
                curveTypes[curve] = EmbossSheetMetalCommand.TrimmedCurveType.Normal;
            return EmbossSheetMetalCommand.Emboss(info.Window, info.DesignContext, info.Location.Face, curveTypes, CreateCenterBossOptions(height), out faces);
        }

        /// <summary>
        /// Punches a thread punch of <paramref name="threadSize"/> (a key of the thread table) through
        /// the sheet at <paramref name="location"/>: the circle the form preview draws for that size.
        /// False for an unknown size or when the punch fails.
        /// </summary>
        public static bool CreateThreadPunch(IDesignContext designContext, FormLocation location, SheetMetalFormShape shape, string threadSize, out ICollection<INominalFace> faces)
        {
            faces = new List<INominalFace>();
            SheetMetalFormThreadTable.ThreadPunchParameters thread;
            if (location == null || location.Face == null || location.Frame == null || threadSize == null
                || !SheetMetalFormThreadTable.Instance.ThreadPunchTable.TryGetValue(threadSize, out thread))
                return false;
            IList<ITrimmedCurve> curves = CreateTransformedTrimmedCurves(location, () => FormShapeFactory.CreateCircle(2 * thread.Size, 1));
            return PunchSheetMetalCommand.Punch(location.Face, curves, true, 0, null, null, out faces);
        }

        private static bool TryCreateOutline(SheetMetalFormShape shape, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out ICollection<ITrimmedCurve> outline)
        {
            outline = new List<ITrimmedCurve>();
            double length, width;
            switch (shape)
            {
                case SheetMetalFormShape.Circle:
                    double diameter;
                    if (!FormShapeFactory.TryGetCircleDimensions(parameters, out diameter) || !Accuracy.LengthIsPositive(diameter))
                        return false;
                    outline.Add(ArcFactory.CreateCircle(Point3D.Origin, diameter / 2 * Direction.DirX, Direction.DirZ));
                    return true;
                case SheetMetalFormShape.Square:
                    if (!FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.L, out length))
                        return false;
                    width = length;
                    break;
                case SheetMetalFormShape.Rectangle:
                    if (!FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.L, out length)
                        || !FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.Width, out width))
                        return false;
                    break;
                default:
                    return false;
            }
            if (!Accuracy.LengthIsPositive(length) || !Accuracy.LengthIsPositive(width))
                return false;
            Point3D p0 = new Point3D(-length / 2, -width / 2, 0);
            Point3D p1 = new Point3D(length / 2, -width / 2, 0);
            Point3D p2 = new Point3D(length / 2, width / 2, 0);
            Point3D p3 = new Point3D(-length / 2, width / 2, 0);
            outline.Add(LineSegment.Create(p0, p1));
            outline.Add(LineSegment.Create(p1, p2));
            outline.Add(LineSegment.Create(p2, p3));
            outline.Add(LineSegment.Create(p3, p0));
            return true;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalForms; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Each location gets its form; a location whose geometry cannot be made is left out.
        /// </summary>
        public void Apply()
        {
            foreach (FormLocation location in locations)
            {
                if (location.Face == null || location.Face.IsDeleted)
                    continue;
                FormCreationInfo info = new FormCreationInfo
                {
                    Window = window,
                    DesignContext = window == null ? null : window.GetActiveContext<IDesignContext>(),
                    Location = location,
                    Shape = shape,
                    Parameters = parameters,
                    Type = formType,
                };
                ICollection<INominalFace> faces;
                if (CreateGeometry(info, out faces) && faces.Count > 0)
                    SheetMetalFormHelper.CreateTypedFormObject(formType, shape, parameters.AsReadOnlyDictionary, location.Frame, faces);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
