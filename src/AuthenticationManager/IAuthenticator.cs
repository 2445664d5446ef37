/*
 * Defines a one-method contract for running authentication and reporting the outcome as a boolean.
 */
namespace AuthenticationManager
{
    public interface IAuthenticator
    {
        bool Authenticate();
    }
}
