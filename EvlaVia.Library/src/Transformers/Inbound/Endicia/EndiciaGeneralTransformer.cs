/*
 * Plugs Endicia into general transformation with empty configuration and carrier-specific steps,
 * so it adds no field changes.
 */
namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
   
    /// <summary>
    /// Summary description for EndiciaGeneralTransformer
    /// </summary>
    public class EndiciaGeneralTransformer : GeneralTransformer
    {
       
        internal override void CarrierSpecificTransformation()
        {
        }

        internal override void InitializeConfigurationFields()
        {
           
        }
    }
}
