/*
 * Replaces an object with a given collection of document objects.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19 {
    public interface IReplaceable {
        void Replace(ICollection<DocObject> replacements);
    }
}
