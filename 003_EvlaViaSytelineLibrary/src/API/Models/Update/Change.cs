namespace EvlaVia.Syteline.Library.API.Models.Update
{
    public class Change
    {
        
    }
}
