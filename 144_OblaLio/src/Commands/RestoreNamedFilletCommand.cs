using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Restores the rounds (or chamfers) that named fillet selections remember: each stored edge
    /// that still exists is blended again with the radius (or setbacks) stored for it.
    /// </summary>
    public sealed class RestoreNamedFilletCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INamedFilletSelection> fillets;

        public RestoreNamedFilletCommand(IInteractionWindow window, ICollection<INamedFilletSelection> fillets)
            : base(window)
        {
            Argument.IsNotNull("fillets", fillets);
            this.fillets = fillets;
        }

        public string Name
        {
            get { return "Restore Rounds"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool restored = false;
            foreach (INamedFilletSelection fillet in fillets.Where(f => f != null && !f.IsDeleted && f.CanRestore))
            {
                // The edges of each body, grouped by the blend they get.
                var blends = new Dictionary<INominalBody, MultiValueDictionary<Pair<double, double>, IEdge>>();
                foreach (INominalEdge edge in fillet.PrimarySelection.OfType<INominalEdge>().Where(e => !e.IsDeleted))
                {
                    Pair<double, double> size;
                    if (fillet.IsChamferSelection)
                    {
                        double left, right;
                        if (!fillet.Definition.TryGetSetbacks(((IEvaluation)edge).Moniker, out left, out right))
                            continue;
                        size = new Pair<double, double>(left, right);
                    }
                    else
                    {
                        double radius;
                        if (!fillet.TryGetRadius(edge, out radius))
                            continue;
                        size = new Pair<double, double>(radius, radius);
                    }

                    INominalEdge master = Occurrence.GetMaster(edge);
                    MultiValueDictionary<Pair<double, double>, IEdge> bodyBlends;
                    if (!blends.TryGetValue(master.Parent, out bodyBlends))
                        blends[master.Parent] = bodyBlends = new MultiValueDictionary<Pair<double, double>, IEdge>();
                    bodyBlends.Add(size, master.ModelerEdge);
                }

                foreach (KeyValuePair<INominalBody, MultiValueDictionary<Pair<double, double>, IEdge>> bodyBlends in blends)
                {
                    var details = new List<IBlendDetails>();
                    foreach (Pair<double, double> size in bodyBlends.Value.Keys)
                    {
                        ICollection<IEdge> edges = bodyBlends.Value.GetValues(size);
                        details.Add(fillet.IsChamferSelection
                            ? new BlendDetails(edges, size.First, size.Second, new MultiValueDictionary<IEdge, IChamferStop>())
                            : new BlendDetails(edges, size.First));
                    }
                    INominalBody body = bodyBlends.Key;
                    if (body.Form.Body.BlendEdges(details, new BodyTracker(body)).Count == 0)
                        throw CommandException.Create(Name, body);
                    restored = true;
                }
            }
            if (!restored)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
