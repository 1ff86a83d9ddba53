/*
 * A form shape whose outline and form creation come from an ICustomSheetMetalFormHandler rather
 * than from dimension parameters. Prepare must run first: it asks the handler for the outline and
 * the form name, and until then CreateCurves returns an empty list and formName is null.
 * CreateCommand wraps the work in a CustomCommand. At run time, that command resolves each chosen
 * face in the window's current eval context and lets the handler build the form there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    class SmtFormShapeCustom : SmtFormShapeBase
    {
        #region Constructors (1) 

        /// <summary>
        /// The three positional nulls mean no group and no images, and the empty params list leaves
        /// DimensionDiagrams empty.
        /// </summary>
        public SmtFormShapeCustom(ICustomSheetMetalFormHandler handler)
            : base(null, null, null)
        {
            this.handler = handler;
        }

        #endregion Constructors 

        #region Properties (6) 

        /// <summary>
        /// Overrides the masked group-and-shape combination, so this shape never shows parameter
        /// fields.
        /// </summary>
        public override SheetMetalFormParameterType FullParameters
        {
            get { return SheetMetalFormParameterType.None; }
        }

        protected override SheetMetalFormShape Shape
        {
            get { return SheetMetalFormShape.UserDefined; }
        }

        protected override string InternalName
        {
            get { return "Custom"; }
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.None; }
        }

        public override bool UserDefined
        {
            get { return false; }
        }
        public override bool CanRotate
        {
            get { return true; }
        }

        #endregion Properties 

        #region Methods (3) 

        public bool Prepare()
        {
            // The out parameter sets formName on every call, but success depends only on whether
            // the handler returned an outline.
            outline = handler.CreateOutline(out formName);
            return outline != null;
        }
        public override ICollection<ITrimmedCurve> CreateCurves(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc)
        {
            if (outline is null)
                return Collections.EmptyList<ITrimmedCurve>.Default;
            // Comparing with double.Epsilon amounts to an exact test for 1.0, which returns the
            // cached outline itself. Any other factor, such as 0.001, gives a new array of curves
            // transformed by the scale matrix.
            if (Math.Abs(scaleToOcc - 1.0) < double.Epsilon)
                return outline;
            Matrix scale = Matrix.CreateScale(scaleToOcc);
            return outline.Select(segment => TrimmedCurve.Create(segment, scale)).ToArray();
        }

        public override ICommand CreateCommand(IInteractionWindow window, ICollection<CreateFormCommand.FormLocation> formLocations, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters)
        {
            return new CustomCommand(formName, new Task(() =>
            {
                // The face monikers and frames are copied into an array when the task runs. Each
                // moniker is then resolved against window.EvalContext, and faces that no longer
                // resolve are skipped.
                foreach (var data in formLocations.Select(loc => new { loc.Face.Moniker, loc.Frame }).ToArray())
                {
                    INominalFace face = data.Moniker.Resolve(window.EvalContext);
                    if (face is null)
                        continue;
                    handler.CreateForm(face, data.Frame);
                }
            }), true, false);
        }

        #endregion Methods 

        #region Fields (3) 

        private readonly ICustomSheetMetalFormHandler handler;
        /// <summary>
        /// Both fields are set only by Prepare, and CreateCommand uses whichever name was set last.
        /// </summary>
        private string formName;
        private ICollection<ITrimmedCurve> outline;

        #endregion Fields 
    }
}
