using System.Collections.Generic;
using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Paints the style of a source object onto the window's selection: its own color (none: the targets lose
    /// theirs), fill style, line style and line weight, and its layer where the target's presentation holds it.
    /// A face or edge carries its style on its body, except for the color of a face, which is the face's own.
    /// </summary>
    public class ApplyStyleCommand : PresentationCommand
    {
        private readonly IEvaluation source;
        private readonly IHasVisualOverride overrides;

        public ApplyStyleCommand(IInteractionWindow window, IEvaluation source, IHasVisualOverride overrides)
            : base(window)
        {
            Argument.IsNotNull("source", source);
            this.source = source;
            this.overrides = overrides;
        }

        public static bool Execute(IInteractionWindow window, IEvaluation source, IHasVisualOverride overrides)
        {
            if (window == null || source == null)
                return false;
            return Session.Current.ExecuteCommand(new ApplyStyleCommand(window, source, overrides));
        }

        public override string Name
        {
            get { return "Apply Style"; }
        }

        public override void Apply()
        {
            if (source.IsDeleted)
                return;
            IEvaluation sourceMaster = Occurrence.GetMaster(source);
            Color? color = null;
            IHasParentColorOverride sourceFace = sourceMaster as IHasParentColorOverride;
            if (sourceFace != null)
                color = sourceFace.GetOverrideColor(overrides) ?? AppearanceHelper.GetColorOverride(sourceFace.Parent, overrides);
            else if (sourceMaster is IHasColor)
                color = AppearanceHelper.GetColorOverride((IHasColor)sourceMaster, overrides);

            IHasLayer sourceCarrier = null;
            foreach (IHasLayer layered in SetLineStyleCommand.GetLayeredObjects(new IEvaluation[] { source }))
                sourceCarrier = layered;
            FillStyle? fillStyle = null;
            ILineStyle lineStyle = null;
            LineWeight lineWeight = LineWeight.None;
            ILayer layer = null;
            if (sourceCarrier != null)
            {
                fillStyle = AppearanceHelper.GetFillStyleOverride(sourceCarrier, overrides);
                lineStyle = AppearanceHelper.GetLineStyleOverride(sourceCarrier, overrides);
                lineWeight = AppearanceHelper.GetLineWeightOverride(sourceCarrier, overrides);
                layer = AppearanceHelper.GetLayer(sourceCarrier);
            }

            List<IEvaluation> targets = new List<IEvaluation>();
            foreach (IEvaluation eval in RootContext.Selection)
            {
                if (eval != null && !eval.IsDeleted && eval != source)
                    targets.Add(eval);
            }
            foreach (IEvaluation target in targets)
                SetColorCommand.ApplyColor(target, color, true, true, FaceColorTarget.Face, EdgeColorTarget.Edge, overrides);
            if (sourceCarrier == null)
                return;
            foreach (IHasLayer carrier in SetLineStyleCommand.GetLayeredObjects(targets))
            {
                if (carrier == sourceCarrier || carrier is ILayer)
                    continue;
                ILayer carrierLayer = AppearanceHelper.GetLayer(carrier);
                if (layer != null && carrierLayer != null && carrierLayer.Parent == layer.Parent)
                    AppearanceHelper.SetLayer(carrier, layer);
                AppearanceHelper.SetFillStyle(carrier, fillStyle, overrides);
                AppearanceHelper.SetLineStyle(carrier, lineStyle, overrides);
                AppearanceHelper.SetLineWeight(carrier, lineWeight, overrides);
            }
        }
    }
}
