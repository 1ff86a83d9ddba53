using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

#pragma warning disable 1591

namespace OblaLio.Api.V23
{
    public partial class SheetMetalFeature
    {
        /// <summary>
        /// Design-side creator registered for ISheetMetalBase. It dispatches bends, joggles and
        /// hems to their typed wrappers, in the same order as the occurrence creator.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBase))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                //The conical bend test must occur before cylindrical bend test because a conical bend is a 
                //an instance of a cylindrical bend.
                var junc = subject as OblaLio.SheetMetal.ISheetMetalJunction;
                if (junc != null && junc.Type == OblaLio.SheetMetal.SheetMetalJunctionType.Bend)
                {
                    // Here the junction is tested directly, with no lookup of its master, because
                    // this creator handles design objects rather than occurrences.
                    if (!OblaLio.Commands.SheetMetal.SheetMetalBendHelper.IsConical(junc))
                        return cylindricalCreator.CreateWrapper(subject);
                    else
                        return conicalCreator.CreateWrapper(subject);
                }
                var joggle = subject as OblaLio.SheetMetal.ISheetMetalJoggle;
                if (joggle != null)
                    return joggleCreator.CreateWrapper(joggle);
                var hem = subject as OblaLio.SheetMetal.ISheetMetalHem;
                if (hem != null)
                    return hemCreator.CreateWrapper(hem);
                // Any other sheet-metal subject becomes a plain SheetMetalFeature. Derived
                // wrappers such as Bead come from their own registered creators.
                return new SheetMetalFeature((OblaLio.SheetMetal.ISheetMetalBase)subject);
            }
        }
    }
}
