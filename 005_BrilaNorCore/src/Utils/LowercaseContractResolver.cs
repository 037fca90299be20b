/*
 * Lowercases every JSON property name, so Body serializes as body and Uploads as uploads.
 */
using Newtonsoft.Json.Serialization;

namespace BrilaNor.Core.Utils
{
    public class LowercaseContractResolver : DefaultContractResolver
    {
        protected override string ResolvePropertyName(string propertyName) => propertyName.ToLower();
    }
}
