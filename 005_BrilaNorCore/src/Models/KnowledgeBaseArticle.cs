/*
 * A plain holder that pairs an article kind with its title and link.
 */
namespace BrilaNor.Core.Models
{
    public class KnowledgeBaseArticle
    {
        public KnowledgeBaseArticleType ArticleType { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
    }
}
