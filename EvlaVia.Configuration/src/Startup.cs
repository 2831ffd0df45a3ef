/*
 * InsertDefaultConfigurations has an empty body, so calling it changes no settings.
 */
using System.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;

namespace EvlaVia.Configuration
{
    public class Startup
    {
        public void InsertDefaultConfigurations()
        {
        }
    }
}
