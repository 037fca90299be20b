/*
 * Declares an empty public class with no members.
 */
namespace Zendesk
{
    public class Class1
    {
    }
}
