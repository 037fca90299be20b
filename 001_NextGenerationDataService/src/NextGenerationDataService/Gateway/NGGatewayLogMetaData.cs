/*
 * Holds a log file's name and its size as text, and converts them to and from JSON with the keys
 * fileName and fileSize.
 */
using Newtonsoft.Json;

namespace NextGenerationDataService.Gateway
{
    public class NGGatewayLogMetaData
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("fileSize")]
        public string FileSize { get; set; }

        public static NGGatewayLogMetaData Deserialize(string metadata)
        {
            return JsonConvert.DeserializeObject<NGGatewayLogMetaData>(metadata);
        }

        /// <summary>
        /// long.Parse throws on a null or non-numeric FileSize. For example, "2048" returns 2048.
        /// </summary>
        public long GetFileSize()
        {
            return long.Parse(FileSize);
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
