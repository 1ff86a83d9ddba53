/*
 * Creates a custom property on a part, with one overload each for text, boolean, number and date
 * values. Each overload checks the part and name first, then, under write access, unwraps the
 * part, creates the attribute of the matching type and returns a CustomPartProperty that refers to
 * it by part and name. Only the part and name are validated; the value is passed through
 * unchecked.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V14
{
    class CustomPartPropertyStatic : RemoteStatic
    {
        public CustomPartProperty Create(Part part, string name, string value)
        {
            // The argument checks run before the write call, so bad input fails without touching
            // the part.
            Argument.ObjectIsNotNull("part", part);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);

            return Result<CustomPartProperty>(
                Access.Write,
                UseThread.Any,
                delegate()
                {
                    // The part is unwrapped inside the write delegate, so it is resolved in the
                    // same access as the attribute creation.
                    OblaLio.IPart partInternal = Part.Unwrap("part", part);
                    CustomUserTextAttribute.Create(partInternal, name, value);
                    // The returned property holds the internal part and the name, not the
                    // attribute object that was just created.
                    return new CustomPartProperty(partInternal, name);
                });
        }

        /// <summary>
        /// Same steps as the text overload, creating a boolean attribute.
        /// </summary>
        public CustomPartProperty Create(Part part, string name, bool value)
        {
            Argument.ObjectIsNotNull("part", part);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);

            return Result<CustomPartProperty>(
                Access.Write,
                UseThread.Any,
                delegate()
                {
                    OblaLio.IPart partInternal = Part.Unwrap("part", part);
                    CustomUserBoolAttribute.Create(partInternal, name, value);
                    return new CustomPartProperty(partInternal, name);
                });
        }

        /// <summary>
        /// Same steps as the text overload, creating a number attribute from the double.
        /// </summary>
        public CustomPartProperty Create(Part part, string name, double value)
        {
            Argument.ObjectIsNotNull("part", part);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);

            return Result<CustomPartProperty>(
                Access.Write,
                UseThread.Any,
                delegate()
                {
                    OblaLio.IPart partInternal = Part.Unwrap("part", part);
                    CustomUserNumberAttribute.Create(partInternal, name, value);
                    return new CustomPartProperty(partInternal, name);
                });
        }

        /// <summary>
        /// Same steps as the text overload, creating a date attribute.
        /// </summary>
        public CustomPartProperty Create(Part part, string name, DateTime value)
        {
            Argument.ObjectIsNotNull("part", part);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);

            return Result<CustomPartProperty>(
                Access.Write,
                UseThread.Any,
                delegate()
                {
                    OblaLio.IPart partInternal = Part.Unwrap("part", part);
                    CustomUserDateAttribute.Create(partInternal, name, value);
                    return new CustomPartProperty(partInternal, name);
                });
        }
    }
}
