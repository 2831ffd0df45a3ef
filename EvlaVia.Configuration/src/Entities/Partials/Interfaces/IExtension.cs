namespace EvlaVia.Configuration.Entities.Partials.Interfaces
{
    /// <summary>
    /// Marks the entities whose fields formulas read by "Object.Property" expressions (EvalExtension).
    /// </summary>
    public interface IExtension
    {
    }
}
