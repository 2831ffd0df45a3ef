/*
 * Marker attribute with no data, allowed once per interface.
 */
using System;

namespace EVMETEC.Service.Contracts.Common
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class BrironixOpenAPIAttribute : Attribute
    {
        public BrironixOpenAPIAttribute() { }
    }
}
