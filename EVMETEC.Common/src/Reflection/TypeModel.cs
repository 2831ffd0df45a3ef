using System.Collections.Generic;

namespace EVMETEC.Common.Reflection
{
    // Named only by the obsolete TypeExtensions stubs, which throw NotSupportedException.
    public class TypeModel
    {
    }

    public class TypeModelList : List<TypeModel>
    {
    }
}
