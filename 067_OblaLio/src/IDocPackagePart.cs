/*
 * A disposable part of an IDocPackage, identified by a DocPackagePartId and holding named
 * DocPackageStorage entries.
 */
using System.Collections.Generic;
using System;

namespace OblaLio
{
    public interface IDocPackagePart : IDisposable
    {
        IDocPackage Package { get; }

        DocPackagePartId Id { get; }

        ICollection<string> StorageNames { get; }
        DocPackageStorage GetStorage(string name, bool create);

        /// <summary>
        /// The null default for suffix binds at the call site from the static type of the receiver.
        /// </summary>
        ICollection<KeyValuePair<string, DocPackageStorage>> GetAllExistingStoragePairs(string suffix = null);

        ICollection<DocPackageStorage> Storages { get; }
    }
}
