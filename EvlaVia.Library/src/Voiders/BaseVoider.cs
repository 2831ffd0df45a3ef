namespace EvlaVia.Library.Voiders
{
    /// <summary>
    /// What every voider shares: the log file its steps are written to.
    /// </summary>
    public abstract class BaseVoider
    {
        protected string voiderLogFileName = "Voider";
    }
}
