using System.Security;

namespace Melmedex.Subscription.Wpf.Module.Interfaces
{
    /// <summary>
    /// The sign-in view that holds the password the user typed (a PasswordBox cannot be bound).
    /// </summary>
    public interface IPasswordProvider
    {
        SecureString Password { get; }
    }
}
