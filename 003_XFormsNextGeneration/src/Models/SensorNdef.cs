namespace XFormsNextGeneration.Models
{
  using Plugin.NFC;
  using System.Xml;

  public class SensorNdef
  {
    /// <summary>
    /// The wirepas XML node for mac address
    /// </summary>
    private const string TAG_MAC = "mac";

    /// <summary>
    /// Extract the IMST NDEF from the received tag info
    /// </summary>
    /// <param name="iTagInfo">The tag info received in read mode from the PlugIn</param>
    /// <returns>Device advertising MAC address or string.empty if cannot be found</returns>
    public static string FindAddress(ITagInfo iTagInfo)
    {
      // Only the first NDEF record is parsed, and any further records are ignored.
      if (iTagInfo.Records.Length != 0)
      {
        return SensorNdef.ParseXml(iTagInfo.Records[0].Message);
      }

      return string.Empty;
    }

    /// <summary>
    /// Extracts the MAC address from IMST NDEF
    /// </summary>
    /// <param name="iMessage">IMST NDEF content</param>
    /// <returns></returns>
    public static string ParseXml(string iMessage)
    {
      XmlDocument xmlDoc = new XmlDocument();
      // A null resolver stops the parser from loading external DTDs or entities named in the tag
      // content.
      xmlDoc.XmlResolver = null;
      xmlDoc.LoadXml(iMessage);
      // This matches only a root element named "mac". If that element is absent, an empty string
      // is returned.
      var node = xmlDoc.SelectSingleNode(TAG_MAC);
      if (node == null)
      {
        return string.Empty;
      }
      return MacAddressUtils.AddPeriod(node.InnerText);
    }
  }
}
