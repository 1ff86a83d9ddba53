using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Identifies bodies as Icepak objects: the modeler's identify operation tells the shape of
    /// each body (extrusions with curved edges and shelled boxes allowed), and the body's Icepak
    /// aspect takes that shape and the object type given. The type Nobject marks the bodies as
    /// not Icepak objects, without a shape. With hiding, the bodies identified are hidden.
    /// </summary>
    public sealed class FixIdentifyIcepakObjectsCommand : FixCommand
    {
        private readonly ICollection<INominalBody> bodies;

        public FixIdentifyIcepakObjectsCommand(IInteractionWindow window, ICollection<INominalBody> bodies, IcepakObjectType objectType, bool hideIcepakBodies)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            ObjectType = objectType;
            HideIcepakBodies = hideIcepakBodies;
        }

        /// <summary>The object type the bodies are identified as.</summary>
        public IcepakObjectType ObjectType { get; private set; }

        /// <summary>Whether the bodies identified are hidden.</summary>
        public bool HideIcepakBodies { get; private set; }

        public override string NameSingular
        {
            get { return "Identify Icepak Object"; }
        }

        public override string NamePlural
        {
            get { return "Identify Icepak Objects"; }
        }

        public override string ProgressMessage
        {
            get { return "Identifying Icepak objects..."; }
        }

        public override void Apply()
        {
            foreach (INominalBody body in bodies.Where(b => b != null && !b.IsDeleted).ToList())
            {
                INominalBody master = Occurrence.GetMaster(body);
                IcepakGeometryType geometryType = IcepakGeometryType.UnknownGeometry;
                if (ObjectType != IcepakObjectType.Nobject)
                {
                    int code = ((ISolidBodyInternal)master.Form.Body).IcepakIdentify(new CopyTracker(TrackerOptions.None), true, Matrix.Identity, true);
                    if (!Enum.IsDefined(typeof(IcepakGeometryType), code))
                        continue;
                    geometryType = (IcepakGeometryType)code;
                }

                IIcepakBodyAspect aspect;
                if (master.TryGetIcepakBodyAspect(out aspect))
                {
                    aspect.Definition.ObjectType = ObjectType;
                    aspect.Definition.GeometryType = geometryType;
                }
                else
                    IcepakBodyAspect.Create(master, ObjectType, geometryType);

                if (HideIcepakBodies && ObjectType != IcepakObjectType.Nobject)
                    AppearanceHelper.SetVisible(body, false, Window.VisualOverrides);
            }
        }
    }
}
