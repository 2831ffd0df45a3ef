namespace EvlaVia.Syteline.Library.API.Models.Update
{
    public partial class Change
    {
        
    }
}
