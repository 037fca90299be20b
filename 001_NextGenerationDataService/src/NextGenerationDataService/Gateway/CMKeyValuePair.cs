/*
 * Pairs a value of any type with a display string; ToString returns only the text, so anything
 * that formats the pair shows the text, not the value.
 */
namespace NextGenerationDataService.Gateway
{
    public class CMKeyValuePair<T>
    {
        private T m_Data;
        private string m_Text;

        public T Data
        {
            get { return m_Data; }
        }

        public string Text
        {
            get { return m_Text; }
        }

        public CMKeyValuePair(T Data, string Text)
        {
            m_Data = Data;
            m_Text = Text;
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
