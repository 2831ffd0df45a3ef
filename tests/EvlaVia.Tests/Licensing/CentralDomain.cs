using System;
using System.IO;

namespace EvlaVia.Tests.Licensing
{
    // Runs a call in an app domain whose app.config points EvlaViaCentralURL at a stand-in, as the program's
    // app.config does; the call hands its result back with AppDomain.CurrentDomain.SetData("result", ...).
    internal static class CentralDomain
    {
        public static object Run(string centralUrl, CrossAppDomainDelegate call)
        {
            string configFile = Path.GetTempFileName();
            File.WriteAllText(configFile, "<?xml version=\"1.0\"?><configuration><appSettings>"
                + "<add key=\"EvlaViaCentralURL\" value=\"" + centralUrl + "\" /></appSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain;
            lock (Carriers.CarrierTestData.DomainCreation) domain = AppDomain.CreateDomain("EvlaViaCentral", null, setup);
            try
            {
                domain.DoCallBack(call);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }
    }
}
