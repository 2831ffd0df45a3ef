/*
 * Adds no Banyan-specific behaviour; all ASN handling is inherited from ASNTransformer.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound.Banyan
{
    public class BanyanAsnTransformer : ASNTransformer
    {
    }
}
