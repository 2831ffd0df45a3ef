using System;
using System.Collections.Generic;

namespace EVMETEC.Common
{
    /// <summary>
    /// Implementation types by the interface they are registered for.
    /// </summary>
    public class TypeRegistry : Dictionary<Type, Type>
    {
    }
}
