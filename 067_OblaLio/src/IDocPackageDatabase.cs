/*
 * Opens packages by path, and searches a SearchScope for packages by document Guid or for
 * dependents of a target path, with or without a relationship type.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio
{
    public interface IDocPackageDatabase
    {
        IDocPackage OpenPackage(string path, FileMode mode, FileAccess access);

        ICollection<IDocPackage> FindPackages(SearchScope scope, Guid docId);
        ICollection<IDocPackage> FindDependents(SearchScope scope, string targetPath, string relationshipType);
        ICollection<IDocPackage> FindDependents(SearchScope scope, string targetPath);

        string CreateVersion(string packagePath, List<string> createdVersions);
    }
}
