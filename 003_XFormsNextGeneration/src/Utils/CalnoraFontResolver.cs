/*
 * Supplies embedded TrueType fonts to PdfSharp through IFontResolver. The constructor loads four
 * font files once from the app assembly's manifest resources. ResolveTypeface maps a requested
 * family plus bold and italic flags to a face name, and GetFont returns the loaded bytes for that
 * face name. Unknown families and unknown face names both fall back to the ROBOTO_REGULAR face.
 */
using System;
using System.IO;
using System.Reflection;
using PdfSharp.Fonts;
namespace XFormsNextGeneration.Utils
{
    // Reference:
    // https://forums.xamarin.com/discussion/comment/314741/#Comment_314741
    public class CalnoraFontResolver : IFontResolver
    {
        private readonly byte[] _calnoraChevinMediumFont;
        private readonly byte[] _robotoRegularFont;
        private readonly byte[] _robotoBoldFont;
        private readonly byte[] _robotoItalicFont;


        private const string ROBOTO_REGULAR = "Roboto-Regular";
        private const string ROBOTO_BOLD = "Roboto-Bold";
        private const string ROBOTO_ITALIC = "Roboto-Italic";
        public const string CALNORA_CHEVIN_MEDIUM = "CALNORAChevinMedium";
        public const string ROBOTO = "Roboto";

        private byte[] LoadFont(string fontName)
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;

            // Builds the name from the namespace prefix, the constant's value and .ttf; the lookup
            // finds nothing unless this matches an embedded resource name exactly.
            var resourceName = $"XFormsNextGeneration.Resources.{fontName}.ttf";

            using (Stream resource = assembly.GetManifestResourceStream(resourceName))
            {
                // A missing resource leaves that font's field null, and GetFont then returns null
                // for that face.
                if (resource == null)
                    return null;

                var bytes = new byte[resource.Length];
                resource.Position = 0;
                resource.Read(bytes, 0, (int)resource.Length);
                return bytes;
            }
        }

        public CalnoraFontResolver()
        {
            _calnoraChevinMediumFont = LoadFont(CALNORA_CHEVIN_MEDIUM);
            _robotoRegularFont = LoadFont(ROBOTO_REGULAR);
            _robotoBoldFont = LoadFont(ROBOTO_BOLD);
            _robotoItalicFont = LoadFont(ROBOTO_ITALIC);
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            if (familyName.Equals(CALNORA_CHEVIN_MEDIUM, StringComparison.CurrentCultureIgnoreCase))
            {
                // Passes the caller's own family string through as the face name; GetFont matches
                // it without regard to case.
                return new FontResolverInfo(familyName);
            }

            if (familyName.Equals(ROBOTO, StringComparison.CurrentCultureIgnoreCase))
            {
                // Bold is checked first, so a bold italic request gets the ROBOTO_BOLD face.
                if (isBold)
                    return new FontResolverInfo(ROBOTO_BOLD, true, default);
                else if (isItalic)
                    return new FontResolverInfo(ROBOTO_ITALIC, default, true);
                else
                    return new FontResolverInfo(ROBOTO_REGULAR);
            }
            // Any other family, such as one that is not embedded, is drawn with the regular face.
            return new FontResolverInfo(ROBOTO_REGULAR);
        }

        public byte[] GetFont(string faceName)
        {
            if (faceName.Equals(CALNORA_CHEVIN_MEDIUM, StringComparison.CurrentCultureIgnoreCase))
                return _calnoraChevinMediumFont;
            if (faceName.Equals(ROBOTO_REGULAR, StringComparison.CurrentCultureIgnoreCase))
                return _robotoRegularFont;
            if (faceName.Equals(ROBOTO_BOLD, StringComparison.CurrentCultureIgnoreCase))
                return _robotoBoldFont;
            if (faceName.Equals(ROBOTO_ITALIC, StringComparison.CurrentCultureIgnoreCase))
                return _robotoItalicFont;
            return _robotoRegularFont;
        }
    }
}
