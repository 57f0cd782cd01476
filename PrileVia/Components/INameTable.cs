/*
 * Contract for storing string values under string keys and reading them back.
 */
namespace PrileVia.Components
{
    public interface INameTable
    {
        void Add(string key, string value);
        string GetValue(string key);
    }
}
