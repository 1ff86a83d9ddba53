/*
 * Resolves URIs for two custom schemes into readable resource streams, returning null when nothing
 * matches. For asmres, the host names an assembly and the path names an embedded manifest
 * resource. For licres, the host chooses between resources held by the context's form resource
 * license and those of its license file.
 */
using System;
using System.IO;
using System.Reflection;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4 {
	sealed class AsmResProtocol : ICustomProtocol {
		public AsmResProtocol() { 
		}

		public string Scheme { get { return "asmres"; } }

		public bool Navigate { get { return true; } }

		public bool CanProcessUri(Uri uri) {
			if (uri == null)
				throw new ArgumentNullException("uri");

			return true;
		}

		public Stream GetResourceStream(Uri uri) {
			if (uri == null)
				throw new ArgumentNullException("uri");

			Assembly asm = null;
			try {
				asm = Assembly.Load(uri.Host);
				if (asm == null)
					return null;
			}
			catch {
				// Reached only when Assembly.Load throws; falls back to a case-insensitive match
				// on the simple name of an already loaded assembly.
				try {
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
						if (string.Compare(uri.Host, a.GetName().Name, true) == 0) {
							asm = a;
							break;
						}
					}
					if (asm == null)
						return null;
				}
				catch {
					return null;
				}
			}

			int startIndex = 0;
			while (uri.PathAndQuery.Length > startIndex && (uri.PathAndQuery[startIndex] == '/' || uri.PathAndQuery[startIndex] == '\\'))
				startIndex++;
			string resourceName = uri.PathAndQuery.Substring(startIndex);

			resourceName = resourceName.Replace('/', '.');
			resourceName = resourceName.Replace('\\', '.');

			System.IO.Stream s = asm.GetManifestResourceStream(resourceName);
			if (s != null)
				return s;

			// A case-insensitive suffix match lets a path that leaves out the resource's namespace
			// prefix still find it. The first match wins.
			foreach (string sName in asm.GetManifestResourceNames()) {
				if (sName.Length >= resourceName.Length && string.Compare(sName, sName.Length - resourceName.Length, resourceName, 0, resourceName.Length, true) == 0) {
					return asm.GetManifestResourceStream(sName);
				}
			}
			return null;
		}
	}

	sealed class LicResProtocol : ICustomProtocol {
		public LicResProtocol() { }

		public string Scheme { get { return "licres"; } }

		public bool Navigate { get { return true; } }

		public bool CanProcessUri(Uri uri) {
			Check.NotNull(uri, "uri");
			return true;
		}

		public Stream GetResourceStream(Uri uri, SecureLicenseContext context) {
			Check.NotNull(uri, "uri");
			// A null context falls back to ResolveContext before giving up.
			if (context == null)
				context = SecureLicenseContext.ResolveContext;

			if (context == null || context.FormResourceLicense == null)
				return null;

			SecureLicense lic = context.FormResourceLicense;
			byte[] b;

			int startIndex = 0;
			while (uri.LocalPath.Length > startIndex && (uri.LocalPath[startIndex] == '/' || uri.LocalPath[startIndex] == '\\'))
				startIndex++;
			string resourceName = uri.LocalPath.Substring(startIndex);

			// Any host other than these two, or "licensefile" when the license has no file, yields
			// null.
			if (string.Compare(uri.Host, "license", true) == 0) {
				b = lic.Resources.GetBinary(resourceName);
			}
			else if (lic.LicenseFile != null && string.Compare(uri.Host, "licensefile", true) == 0) {
				b = lic.LicenseFile.Resources.GetBinary(resourceName);
			}
			else {
				return null;
			}

			if (b != null)
				return new MemoryStream(b);

			return null;
		}

		public Stream GetResourceStream(Uri uri) {
			// The single-argument form resolves against the current manager context.
			return this.GetResourceStream(uri, SecureLicenseManager.CurrentContext);
		}
	}
}
