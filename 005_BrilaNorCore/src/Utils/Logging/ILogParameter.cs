/*
 * A named value that a logger holds through AddParam or WithParam.
 */
namespace BrilaNor.Core.Utils.Logging
{
    public interface ILogParameter
    {
        string Name { get; }
        object Value { get; }
    }
}
