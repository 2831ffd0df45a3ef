/*
 * Void accepts a tracking number; its body takes no action.
 */
namespace EvlaVia.Acclaim.Library
{
    public class AcclaimVoider
    {
        public void Void(string TrackingNumber)
        {
            //stubbed implementation
        }
    }
}
