/*
 * Stores the label image choice as a string under one key, read from the store each time, with an
 * empty fallback.
 */
namespace EvlaVia.Configuration.SystemSetup.DeviceSetup
{
    public class LabelSetup
    {
        private string LabelImagePropName = "SystemSetupLabelSetupLabelImage";
        public string LabelImage
        {
            get => Config.GetKeyValue(LabelImagePropName, "");
            set => Config.SetKeyValue(LabelImagePropName, value);
        }
    }
}
