namespace OblaLio.Api.V23
{
	class ComponentStatic : RemoteStatic
	{
		/// <summary>
		/// Both parts are checked on the caller's thread so a null fails before the write begins.
		/// </summary>
		public Component Create(Part parent, Part template)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.ObjectIsNotNull("template", template);

			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate
				{
					return Component.Wrap(OblaLio.Component.Create(Part.Unwrap("parent", parent), Part.Unwrap("template", template)));
				});
        }

        /// <summary>
        /// The license check runs before the remote call so an unlicensed import fails without
        /// touching the document.
        /// </summary>
        public Component CreateFromFile(Part parent, string path, ImportOptions options)
        {
            Argument.PathIsValid("path", path);
            License.CheckLicenseToImport(path);
            return RemoteObject.Result(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Main,
                delegate
                {
                    // Options apply only for the duration of the insert; background loading stays
                    // off so the inserted file is fully loaded when it is wrapped.
                    using (new ApplyOptions(options))
                    using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                    {
                        return Component.Wrap(ApplicationManager.Application.InsertComponent(
                            Part.Unwrap("parent", parent), path, false, true));
                    }
                });
        }
	}
}
