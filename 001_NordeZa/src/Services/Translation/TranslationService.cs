/*
 * Looks up translated strings by key in static lists shared by all instances. A missing list or
 * key yields an empty string rather than null.
 */
using System.Resources;
using System.Collections.Generic;
using System.Linq;
using NordeZa.Models.Culture;

namespace NordeZa.Services.Translation
{
    public class TranslationService: ITranslationService
    {
        public static List<AppResources> Resources;
        public static List<AppResourcesEN> ResourcesENList;
        public static List<AppResourcesES> ResourcesESList;

        /// <summary>
        /// Indexer shorthand, so translation["Key"] equals GetTranslation("Key").
        /// </summary>
        public string this[string key] => this.GetTranslation(key);

        public string GetTranslation(string key)
        {
            if (Resources != null && Resources.Any())
            {
                // If a key appears more than once, the first entry wins.
                var item = Resources.FirstOrDefault(x => x.Name == key);
                if (item != null)
                    return item.Value;
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns value itself when an entry with both that key and that value exists in
        /// Resources, then in ResourcesENList; otherwise it returns empty. ResourcesESList is not
        /// searched.
        /// </summary>
        public static string GetValueFromAllCultures(string key, string value)
        {
            if (Resources != null && Resources.Any())
            {
                var item = Resources.FirstOrDefault(x => x.Name == key && x.Value == value);
                if (item != null)
                    return item.Value;
            }
            if (ResourcesENList != null && ResourcesENList.Any())
            {
                var item = ResourcesENList.FirstOrDefault(x => x.Name == key && x.Value == value);
                if (item != null)
                    return item.Value;
            }
            return string.Empty;
        }
    }
}
