using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Reads and writes the settings documents as XML.
/// </summary>
public static class SettingsSerializer
{
    /// <summary>Serializes an object of type t to XML.</summary>
    public static string Serialize(object obj, Type t)
    {
        using StringWriter writer = new StringWriter();
        new XmlSerializer(t).Serialize(writer, obj);
        return writer.ToString();
    }

    /// <summary>Reads an object of type t from XML.</summary>
    public static object Deserialize(string xml, Type t)
    {
        using StringReader reader = new StringReader(xml);
        return new XmlSerializer(t).Deserialize(reader);
    }
}
