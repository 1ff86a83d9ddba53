/*
 * Resolves the definition behind an instance moniker and answers questions about its source:
 * whether it lies in another document, which document holds it, and what its source moniker is.
 * The three public methods share one pattern, returning NotFoundError for a null document, a
 * definition that is not an IInstanceDef, or an instance without a Source, and passing other
 * resolve statuses through unchanged. The internal checks decide whether an occurrence moniker's
 * parts resolve directly, falling back to explicit survivors when the instance's id has no
 * definition of its own.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public static class OccurrenceMonikerHelper
    {
        /// <summary>
        /// isExternal is set only on success, from whether the source moniker has an inter-document
        /// relationship; every failure leaves it null.
        /// </summary>
        public static ExplicitMonikerResolveStatus IsInstanceSourceDocumentExternal(IMoniker instanceMoniker, IDocument doc, out bool? isExternal)
        {
            while (true)
            {
                if (doc == null)
                {
                    isExternal = null;
                    return ExplicitMonikerResolveStatus.NotFoundError;
                }
                IDefinition def;
                ExplicitMonikerResolveStatus resolveDefinitionStatus = Moniker.TryResolveDefinition(instanceMoniker, doc, out def);
                if (resolveDefinitionStatus == ExplicitMonikerResolveStatus.NoError)
                {
                    IInstanceDef instanceDef = def as IInstanceDef;
                    if (instanceDef == null)
                    {
                        isExternal = null;
                        return ExplicitMonikerResolveStatus.NotFoundError;
                    }
                    IMoniker sourceMoniker = instanceDef.Source;
                    if (sourceMoniker == null)
                    {
                        isExternal = null;
                        return ExplicitMonikerResolveStatus.NotFoundError;
                    }
                    isExternal = sourceMoniker.HasInterDocRelationship;
                    return ExplicitMonikerResolveStatus.NoError;
                }
                else
                {
                    isExternal = null;
                    // Statuses other than NoError, such as NotLoadedError, come back exactly as
                    // TryResolveDefinition gave them.
                    return resolveDefinitionStatus;
                }
            }
        }

        /// <summary>
        /// On success the source document is the relationship's target, falling back to doc when
        /// the source has no relationship or the relationship has no target document.
        /// </summary>
        public static ExplicitMonikerResolveStatus TryGetInstanceSourceDocument(IMoniker instanceMoniker, IDocument doc, out IDocument sourceDoc)
        {
            while (true)
            {
                if (doc == null)
                {
                    sourceDoc = null;
                    return ExplicitMonikerResolveStatus.NotFoundError;
                }
                IDefinition def;
                ExplicitMonikerResolveStatus resolveDefinitionStatus = Moniker.TryResolveDefinition(instanceMoniker, doc, out def);
                if (resolveDefinitionStatus == ExplicitMonikerResolveStatus.NoError)
                {
                    IInstanceDef instanceDef = def as IInstanceDef;
                    if (instanceDef == null)
                    {
                        sourceDoc = null;
                        return ExplicitMonikerResolveStatus.NotFoundError;
                    }
                    IMoniker sourceMoniker = instanceDef.Source;
                    if (sourceMoniker == null)
                    {
                        sourceDoc = null;
                        return ExplicitMonikerResolveStatus.NotFoundError;
                    }
                    InterDocRelationship ibr = sourceMoniker.InterDocRelationship;
                    if (ibr == null)
                    {
                        sourceDoc = doc;
                        return ExplicitMonikerResolveStatus.NoError;
                    }
                    sourceDoc = ibr.TargetDocument ?? doc;
                    return ExplicitMonikerResolveStatus.NoError;
                }
                else
                {
                    sourceDoc = null;
                    return resolveDefinitionStatus;
                }
            }
        }

        public static ExplicitMonikerResolveStatus TryGetInstanceSourceMoniker(IMoniker instanceMoniker, IDocument doc, out IMoniker sourceMoniker)
        {
            while (true)
            {
                // Cleared first so every failure return leaves it null without repeating the
                // assignment.
                sourceMoniker = null;
                if (doc == null)
                {
                    return ExplicitMonikerResolveStatus.NotFoundError;
                }
                IDefinition def;
                ExplicitMonikerResolveStatus resolveDefinitionStatus = Moniker.TryResolveDefinition(instanceMoniker, doc, out def);
                if (resolveDefinitionStatus == ExplicitMonikerResolveStatus.NoError)
                {
                    IInstanceDef instanceDef = def as IInstanceDef;
                    if (instanceDef == null)
                    {
                        return ExplicitMonikerResolveStatus.NotFoundError;
                    }
                    sourceMoniker = instanceDef.Source;
                    if (sourceMoniker == null)
                    {
                        return ExplicitMonikerResolveStatus.NotFoundError;
                    }
                    return ExplicitMonikerResolveStatus.NoError;
                }
                else
                {
                    return resolveDefinitionStatus;
                }
            }
        }

        /// <summary>
        /// Runs lazily, so nothing is looked up until enumeration. The given def wins if its id
        /// matches, then the document's definition for the id; only when that is missing are
        /// explicit survivors yielded, skipping any without a definition, so the sequence may be
        /// empty.
        /// </summary>
        internal static IEnumerable<IDefinition> GetDefinitionOrSurvivors(IDocument doc, IDefinition def, ObjectId id)
        {
            if (def != null && def.Id == id)
            {
                yield return def;
            }
            else
            {
                IDefinition restoredDef = doc.GetDefinition(id);
                if (restoredDef != null)
                {
                    yield return restoredDef;
                }
                else
                {
                    foreach (var expSurvivor in doc.GetExplicitSurvivorsOnly(id))
                    {
                        IDefinition expSurvivorDef = doc.GetDefinition(expSurvivor);
                        if (expSurvivorDef == null)
                            continue;
                        yield return expSurvivorDef;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the instance within the occurrence is directly resolvable, and if that instance itself has an explicit source moniker, it has to be directly resolvable too.
        /// </summary>
        internal static bool IsInstanceSourceDirectlyResolvable(IDocument doc, IDefinition def, IMoniker<IInstance> instanceMoniker)
        {
            if (instanceMoniker == null)
                return false;

            // The moniker must first resolve on its own; a moniker that is not explicit needs
            // nothing more.
            if (!instanceMoniker.IsResolvable(doc, def))
                return false;

            IExplicitMoniker expInstanceMoniker = instanceMoniker as IExplicitMoniker;
            if (expInstanceMoniker == null)
                return true;

            IDefinition instanceDef;
            switch (expInstanceMoniker.TryResolveDefinition(doc, out instanceDef))
            {
                case ExplicitMonikerResolveStatus.NotFoundError:
                    return false;
                // A moniker that is not explicit or whose target is not loaded cannot be checked
                // further here and counts as resolvable.
                case ExplicitMonikerResolveStatus.NonExplicitMonikerError:
                case ExplicitMonikerResolveStatus.NotLoadedError:
                    return true;
                // A resolved definition must be an instance with a source, and that source must
                // resolve as well.
                case ExplicitMonikerResolveStatus.NoError:
                    IInstanceDef iInstanceDef = instanceDef as IInstanceDef;
                    if (iInstanceDef == null)
                        return false;
                    IMoniker instanceSourceMoniker = iInstanceDef.Source;
                    if (instanceSourceMoniker == null)
                        return false;
                    // The source is checked against doc and def, not against any document it may
                    // point into.
                    return instanceSourceMoniker.IsResolvable(doc, def);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Checks that both the instance and original moniker are directly resolvable from a survivor the way they are stored inside the occurrence moniker
        /// </summary>
        internal static bool IsDirectlyResolvable<TEvaluation>(IDocument doc, IDefinition def, IMoniker<IInstance> instanceMoniker, IMoniker<TEvaluation> originalMoniker) where TEvaluation : class, IEvaluation
        {
            if (instanceMoniker == null || originalMoniker == null)
                return false;

            if (!instanceMoniker.IsResolvable(doc, def))
                return false;

            // The cast throws InvalidCastException for any instance moniker that is not a
            // BasicMoniker<IInstance>.
            BasicMoniker<IInstance> shiftableMoniker = (BasicMoniker<IInstance>)instanceMoniker;
            // The stored id is mapped to an ObjectId through the document, and passing null for
            // def forces a lookup of that id or its survivors.
            var id = doc.GetObjectId(shiftableMoniker.Id);
            var defToUse = GetDefinitionOrSurvivors(doc, null, id);

            foreach (var possibleSurvivor in defToUse)
            {
                var instanceDef = possibleSurvivor as IInstanceDef;
                if (instanceDef != null)
                {
                    // The original is checked in the external document when the instance's source
                    // is an ExternalMoniker<IEvalSpace>, otherwise in doc; the first candidate
                    // where it resolves gives true, and no such candidate gives false.
                    var masterMon = instanceDef.Source as ExternalMoniker<IEvalSpace>;
                    IDocument docToUse = masterMon != null ? masterMon.Document : doc;
                    if (originalMoniker.IsResolvable(docToUse, def))
                        return true;
                }
            }
            return false;
        }
    }
}
