/*
 * Plain list item that holds a display name, optional secondary text and an opaque tag that only
 * this assembly can set.
 */
namespace XFormsNextGeneration.Models.UI
{
    public class GeneralSelector
    {
        public string Name { get; set; }
        public string Secondary { get; set; }
        public object Tag { get; internal set; }

        public GeneralSelector(string iName)
        {
            Name = iName;
        }
    }
}
