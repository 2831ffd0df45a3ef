/*
 * Two sign-in methods: Login is 0 and EntraSignIn is 1.
 */
namespace EvlaVia.Common.Enums
{
    public enum PackAuthMethod
    {
        Login,
        EntraSignIn
    }
}
