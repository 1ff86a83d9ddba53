namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignAxis : OblaLio.Api.V23.Geometry.IHasCurveShape<OblaLio.Api.V23.Geometry.Line>, OblaLio.Api.V23.Geometry.IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDesignAxis> Moniker { get; }
        DesignAxis Master { get; }
        IDesignAxis Original { get; }
        IDesignAxis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignAxis GetOccurrence(Instance instance);
        IDesignAxis GetOccurrence(IDocObject companionOcc);
    }
}
