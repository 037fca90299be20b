using System.IO;
using System.Reflection;

namespace XFormsNextGeneration.Models
{
    /// <summary>Reads resources embedded in an assembly.</summary>
    public static class ResourceLoader
    {
        /// <summary>The resource's bytes, or null when the assembly holds no resource of that name.</summary>
        public static byte[] GetEmbeddedResourceBytes(Assembly iAssembly, string iResourceName)
        {
            using (Stream stream = iAssembly.GetManifestResourceStream(iResourceName))
            {
                if (stream == null)
                    return null;
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }
    }
}
