/*
 * Marker attribute with no data, allowed once per interface and only on interfaces.
 */
using System;

namespace EVMETEC.Service.Contracts.Common
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class UseDataContractSerializerAttribute : Attribute
    {
        public UseDataContractSerializerAttribute() { }
    }
}
