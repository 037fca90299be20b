/*
 * Declares one parameterless Init method for the outbox worker.
 */
namespace BrilaNor.Core.Services.Zendesk
{
    public interface IZendeskOutboxWorker
    {
        void Init();
    }
}
