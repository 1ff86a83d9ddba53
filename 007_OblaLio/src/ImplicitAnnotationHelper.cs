using OblaLio.Annotations;

namespace OblaLio
{
	public static class ImplicitAnnotationHelper
	{
		/// <summary>
		/// Sets the <see cref="P:OblaLio.IImplicitAnnotation.EnableUpdateByOriginal" /> if the
		/// annotation is an <see cref="T:OblaLio.IImplicitAnnotation" />, and reports the old 
		/// value of the setting.
		/// </summary>
		/// <param name="annotation">The annotation on which to set the setting.</param>
		/// <param name="enabled">The new value of the setting.</param>
		/// <returns>
		/// The old value of the setting, or <see langword="false" />
		/// if the setting is not applicable to the <paramref name="annotation" />
		/// passed in.
		/// </returns>
		public static bool SetEnableUpdateByOriginal(this IAnnotation annotation, bool enabled)
		{
			IImplicitAnnotation implicitAnnotation = annotation as IImplicitAnnotation;
			// A non-implicit annotation is left unchanged and reports false, the same value as a
			// previously disabled setting.
			if (implicitAnnotation == null)
			{
				return false;
			}
			// The old value is read before the write so callers can restore it afterwards.
			bool enableUpdateByOriginal = implicitAnnotation.EnableUpdateByOriginal;
			implicitAnnotation.EnableUpdateByOriginal = enabled;
			return enableUpdateByOriginal;
		}
	}
}
