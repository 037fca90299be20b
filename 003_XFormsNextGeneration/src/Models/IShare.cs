using System.Threading.Tasks;

namespace XFormsNextGeneration.Models
{
    /// <summary>Hands a file (with a title, subject and message) to the phone's share sheet.</summary>
    public interface IShare
    {
        Task Show(string title, string subject, string message, string fileNameWithPath);
    }
}
