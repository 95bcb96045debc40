/*
 * Contract for a table-backed log sink, exposing a single Activate step.
 */
namespace Selretec.Utilities
{
    public interface ITableLogger
    {
        void Activate();
    }
}
