using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Icepak simplify, level zero: each body is replaced by the Icepak primitives the modeler
    /// makes of it at level zero (placed where the body stands), in the body's part. With
    /// preserveOriginal the body is kept beside them.
    /// </summary>
    public sealed class IcepakSimplifyLevelZeroCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly bool preserveOriginal;

        public IcepakSimplifyLevelZeroCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool preserveOriginal)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.preserveOriginal = preserveOriginal;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The simplified bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return Resources.IcepakSimplifyLevelZeroCommand; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = Simplify(Window, bodies, 0, false, false, false, 0, 0, 0, preserveOriginal);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Simplifies each body at the level (0 to 2) with the modeler's Icepak simplify: its
        /// results become new bodies in the body's part, in random colours when asked, and the body
        /// is deleted unless preserveOriginal. A body the modeler gives nothing for is left as it
        /// is. enforceAxis, pointsOnArc and lengthThreshold pass through to the modeler.
        /// </summary>
        internal static ICollection<INominalBody> Simplify(IInteractionWindow window, ICollection<INominalBody> bodies, int level, bool cleanup, bool split,
            bool randomizeColors, int enforceAxis, int pointsOnArc, double lengthThreshold, bool preserveOriginal)
        {
            var created = new List<INominalBody>();
            Random random = randomizeColors ? new Random() : null;
            foreach (INominalBody body in bodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList())
            {
                INominalBody master = Occurrence.GetMaster(body);
                IList<ISolidBody> results = ((ISolidBodyInternal)master.Form.Body).IcepakSimplify(new CopyTracker(TrackerOptions.None), level,
                    body.GetTransformFromMaster(), cleanup, split, enforceAxis, pointsOnArc, lengthThreshold);
                if (results == null || results.Count == 0)
                    continue;
                foreach (ISolidBody result in results)
                {
                    INominalBody nomBody = NominalBody.Create(master.Parent, result);
                    if (random != null)
                        AppearanceHelper.SetColor(nomBody, Color.FromArgb(255, random.Next(256), random.Next(256), random.Next(256)), window.VisualOverrides);
                    created.Add(nomBody);
                }
                if (!preserveOriginal)
                    master.Delete();
            }
            return created;
        }
    }
}
