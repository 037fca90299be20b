/*
 * Marks an entry as a section header or as an article, with explicit values 0 and 1.
 */
namespace BrilaNor.Core.Models
{
    public enum KnowledgeBaseArticleType
    {
        Header = 0,
        Article = 1
    }
}
