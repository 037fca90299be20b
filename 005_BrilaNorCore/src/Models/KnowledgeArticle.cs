/*
 * Shapes for reading help-centre articles and the wrapper that lists them, with snake_case JSON
 * keys mapped onto the section id and URL properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrilaNor.Core.Models
{
    public class KnowledgeArticle
    {
        [JsonProperty(PropertyName = "section_id")]
        public long SectionId { get; set; }
        public long Id { get; set; }
        public bool Draft { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        [JsonProperty(PropertyName = "html_url")]
        public string HtmlUrl { get; set; }
        /// <summary>
        /// This has no JSON mapping; FetchKnowledgeArticlesWithSections fills it by matching
        /// SectionId against the fetched sections.
        /// </summary>
        public string SectionName { get; set; }
    }

    public class KnowledgeArticlesResponse
    {
        public int Count { get; set; }
        public List<KnowledgeArticle> Articles { get; set; }
    }
}
