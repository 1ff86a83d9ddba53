/*
 * Keeps a per-thread current package and opens a package part's stored file as a readable stream,
 * usually the main document part. The Debug methods are empty and marked Conditional("DEBUG"), so
 * the compiler drops every call to them, arguments included, unless DEBUG is defined.
 */
using System;
using OblaLio.Collections;
using System.Diagnostics;
using System.IO;

namespace OblaLio
{
    public static class DocPackage
    {
        /// <summary>
        /// ThreadStatic gives each thread its own slot, which starts as null, so setting
        /// CurrentDocPackage on one thread does not change what other threads see.
        /// </summary>
        [ThreadStatic]
        private static IDocPackage currentDocPackage;

        [Conditional("DEBUG")]
        public static void DebugValidate(IDocPackage package)
        {
        }

        [Conditional("DEBUG")]
        public static void DebugNotifyPackageUsed(IDocPackage package, object user)
        {
        }

        [Conditional("DEBUG")]
        public static void DebugNotifyPackageUnused(IDocPackage package, object user)
        {
        }

        [Conditional("DEBUG")]
        public static void DebugNotifyPackageDisposed(IDocPackage package)
        {
        }

        public static IDocPackage CurrentDocPackage
        {
            get { return currentDocPackage; }
            set
            {
                currentDocPackage = value;
            }
        }

        public static Stream OpenDocumentStreamForRead(IDocPackage package, DocPackagePartId id)
        {
            // A null package gives a null stream rather than an exception, so callers must check
            // the result.
            if (package == null)
            {
                return null;
            }
            using (IDocPackagePart part = package.GetPart(id))
            {
                string filePath;
                // The bool result is ignored, so filePath is passed on as the lookup left it, even
                // when the lookup fails.
                CollectionHelper.TryGetSingleMember(part.StorageNames, out filePath);
                return PackagePartArchiver.OpenForRead(filePath, part);
            }
        }

        public static Stream OpenMainDocumentForRead(IDocPackage package)
        {
            return OpenDocumentStreamForRead(package, DocPackagePartId.MainDocument);
        }
    }
}
