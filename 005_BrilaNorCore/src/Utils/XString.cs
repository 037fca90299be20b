/*
 * Pairs a key with optional format arguments. Literal sets NoTranslate and leaves Args null, while
 * FromString keeps the arguments and leaves NoTranslate false.
 */
namespace BrilaNor.Core.Utils
{
    public class XString
    {
        public string Key { get; private set; }
        public bool NoTranslate { get; set; }

        public object[] Args { get; private set; }

        public static XString Literal(string literalString) =>
            new XString { Key = literalString, NoTranslate = true };

        public static XString FromString(string formatKey, params object[] arguments) =>
            new XString { Key = formatKey, Args = arguments };
    }
}
