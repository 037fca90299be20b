/*
 * Fetches knowledge-base articles, with drafts optionally included, and derives the section
 * strings those articles reference; the HashSet drops any duplicates.
 */
using BrilaNor.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrilaNor.Core.Interfaces
{
    public interface IZenDeskKnowledgeBaseService
    {
        HashSet<string> GetSectionsFromArticles(List<KnowledgeArticle> articles);
        Task<List<KnowledgeArticle>> FetchKnowledgeArticlesWithSections(bool includeDrafts = false);
    }
}
