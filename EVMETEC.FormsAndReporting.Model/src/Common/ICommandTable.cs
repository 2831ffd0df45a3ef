/*
 * Contract for a named block of text; CommandTable implements it as a data contract.
 */
namespace EVMETEC.FormsAndReporting.Model.Common
{
    public interface ICommandTable
    {
        string Name { get; set; }
        string Text { get; set; }
    }
}
