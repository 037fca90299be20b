/*
 * Holds a shared message-name constant whose value marks the app entering the background.
 */
namespace XFormsNextGeneration.Models
{
    public class CrossPlatformMessageConsts
    {
        public const string CROSS_PLATFORM_MESSAGE_BACKGROUNDED = "APP_ENTERS_BACKGROUND";
    }
}
