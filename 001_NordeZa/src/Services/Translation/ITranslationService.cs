/*
 * Looks up translated text by key through a read-only string indexer.
 */
using NordeZa.Views.Resources;

namespace NordeZa.Services.Translation
{
    public interface ITranslationService
    {
        string this[string key] { get; }
    }
}
