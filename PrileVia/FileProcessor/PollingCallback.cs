/*
 * Contract with one parameterless Execute method that implementers run when invoked.
 */
namespace PrileVia.FileProcessor
{
    public interface PollingCallback
    {
        void Execute();
    }
}
