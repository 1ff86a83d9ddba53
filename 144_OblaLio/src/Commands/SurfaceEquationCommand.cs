using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Treatments;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the surface body of a parametric equation (the bundle's equations in u and v with the
    /// parameter values given) over a range of u and v, placed by a transform. Its face carries the
    /// equation (EquationSurfaceInfo), so the equation tool can edit it again. Given the face of an
    /// equation surface, that surface's body is replaced by the new one. A body already made (the
    /// tool's preview) is taken as it is; the command then owns it.
    /// </summary>
    public sealed class SurfaceEquationCommand : WindowCommand, ICommand
    {
        private readonly INominalFace actingSurface;
        private readonly ExpressionBundle bundle;
        private readonly Interval intervalU;
        private readonly Interval intervalV;
        private readonly IList<Tuple<string, double>> parameters;
        private readonly Matrix transform;
        private ISolidBody body;

        /// <summary>intervalU and intervalV are { start, end }; body, when not null, is the surface body already made.</summary>
        public SurfaceEquationCommand(IInteractionWindow window, ExpressionBundle bundle, double[] intervalU, double[] intervalV,
            IList<Tuple<string, double>> parameters, Matrix transform, ISolidBody body)
            : this(window, null, bundle, intervalU, intervalV, parameters, transform, body)
        {
        }

        /// <summary>actingSurface, when not null, is the face of the equation surface the new one replaces.</summary>
        public SurfaceEquationCommand(IInteractionWindow window, INominalFace actingSurface, ExpressionBundle bundle, double[] intervalU, double[] intervalV,
            IList<Tuple<string, double>> parameters, Matrix transform, ISolidBody body)
            : base(window)
        {
            Argument.IsNotNull("bundle", bundle);
            Argument.IsNotNull("intervalU", intervalU);
            Argument.IsNotNull("intervalV", intervalV);
            this.actingSurface = actingSurface;
            // The tool goes on changing its bundle; the surface keeps the equations it was made with.
            this.bundle = bundle.Copy();
            this.intervalU = new Interval(intervalU[0], intervalU[1]);
            this.intervalV = new Interval(intervalV[0], intervalV[1]);
            this.parameters = parameters ?? new List<Tuple<string, double>>();
            this.transform = transform ?? Matrix.Identity;
            this.body = body;
        }

        /// <summary>The surface body as it will be made, once UpdatePreviewSurface has run (null when it cannot be made).</summary>
        public ISolidBody PreviewSurface { get; private set; }

        /// <summary>The body made, once the command has run.</summary>
        public INominalBody CreatedBody { get; private set; }

        public string Name
        {
            get { return "Equation Surface"; }
        }

        /// <summary>Makes the surface body anew into PreviewSurface.</summary>
        public void UpdatePreviewSurface()
        {
            PreviewSurface = CreateBody();
        }

        public void Prepare()
        {
            if (body == null || body.IsDeleted)
                body = CreateBody();
            if (body == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IPart part = null;
            if (actingSurface != null && !actingSurface.IsDeleted && actingSurface.Parent != null)
            {
                INominalBody old = actingSurface.Parent;
                part = old.Parent;
                EquationSurfaceInfoHelper.RemoveEquationSurfaceInfo(actingSurface);
                old.Delete();
            }
            if (part == null)
                part = CurrentPartHelper.GetCurrentPart(Window.RootContext);

            INominalBody nomBody = NominalBody.Create(part, body);
            INominalFace face = nomBody.Faces.FirstOrDefault();
            if (face != null)
                EquationSurfaceInfoHelper.CreateEquationSurfaceInfo(face, bundle, parameters);
            CreatedBody = nomBody;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>A sheet body of the equation surface's approximation over the ranges; null when the surface has none.</summary>
        private ISolidBody CreateBody()
        {
            var surface = new EquationSurface(bundle, intervalU, intervalV, parameters, transform);
            if (surface.SplineApproxSurface == null)
                return null;
            return DefaultModeler.Modeler.CreatePatchSheet(surface.SplineApproxSurface, intervalU.Start, intervalU.End, intervalV.Start, intervalV.End);
        }
    }
}
