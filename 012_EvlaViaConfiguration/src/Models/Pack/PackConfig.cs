using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models.Pack
{
    public class PackConfig
    {
    }
}
