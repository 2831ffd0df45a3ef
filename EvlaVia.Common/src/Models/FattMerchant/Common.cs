/*
 * Four classes declared with no members, so their instances carry no data.
 */
namespace EvlaVia.Common.Models.FattMerchant
{
    public class CcSms {}

    public class Notes {}

    public class Options {}

    public class DeletedAt {}
        
}
