
/*
 * Declares OAuthHelper, a class with no fields, properties or methods.
 */
namespace EvlaVia.Syteline.Library.API.Helpers
{
    public class OAuthHelper
    {
    }
}
