/*
 * Plain holder for login details: user name, password, group, role, locale, and a discriminator
 * that has a default constant.
 */
namespace MELMEDEX.CAD.Teamcenter.DataStructure
{
    public class User
    {
        public const string DefaultDiscriminator = "MelmedexWBPlugInTC";
        public string UserName;
        public string Password;
        public string Group;
        public string Role;
        public string Locale;
        public string Discriminator;
    }
}
