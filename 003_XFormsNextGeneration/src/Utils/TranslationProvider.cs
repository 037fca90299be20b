/*
 * Implements translation as the identity: each XString's Key is returned as the displayed text.
 */
using BrilaNor.Core.Interfaces;
using BrilaNor.Core.Utils;


namespace XFormsNextGeneration.Utils
{
    class TranslationProvider : ITranslationProvider
    {
        public string Translate(XString key)
        {
            return key.Key;
        }
    }
}
