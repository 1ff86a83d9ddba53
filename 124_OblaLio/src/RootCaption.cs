/*
 * Provides a caption evaluation bound to a presentation and a subject. Demand builds its
 * definition from the presentation's definition, the subject's definition and a name, then
 * resolves it in the presentation's context. The name lock lives on the definition, and
 * IsNameLocked reads and writes it through IHasRootCaptionMethods.
 */
using System.Runtime.CompilerServices;
using OblaLio.Geometry;

namespace OblaLio {
    public class RootCaption : Caption, IRootCaption, ICaption, IHasCaptionMethods, IHasMutableName, IHasName, IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<ICaption>, IHasMoniker<IRootCaption>, IHasRootCaptionMethods {
        public static IRootCaption Demand(IPresentation parent, IEvaluation subject, string name) {
            Argument.IsNotNull("parent", parent);
            RootCaptionDef def = new RootCaptionDef(parent.Definition, subject.Definition, name);
            // The evaluation is resolved in the presentation's own context, not in the subject's.
            return def.GetEvaluation(((IEvaluation)parent).Context);
        }

        protected internal RootCaption(IEvalContext context, IRootCaptionDef def) : base(context, def) {
        }

        public IMoniker<IRootCaption> GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IRootCaption>(sourceContext);
        }

        public IMoniker<IRootCaption> Moniker {
            get {
                return base.GetMoniker<IRootCaption>(base.Context);
            }
        }

        public IRootCaptionDef Definition {
            get {
                return (IRootCaptionDef)base.Definition;
            }
        }

        public bool IsNameLocked {
            get {
                return ((IHasRootCaptionMethods)this.Definition).IsNameLocked;
            }
            set {
                ((IHasRootCaptionMethods)this.Definition).IsNameLocked = value;
            }
        }
    }
}
