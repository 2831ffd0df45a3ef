using EvlaVia.Common.API;
using EvlaVia.Common.Log;
using EvlaVia.Configuration.Read;

namespace EvlaVia.Syteline.Library.API.Helpers
{
    public class OAuthHelper
    {
    }
}
