/*
 * Declares named integer counters, fetched with an increment that defaults to one.
 */
namespace EVMETEC.Common.Utilities;

public interface ICounterProvider
{
    int GetCounter(string name, int increment=1);
}
