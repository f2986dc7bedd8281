using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// Reads and writes the save record as XML for GameDataManager.
/// </summary>
public class XmlSaver
{
    public string SerializeObject(object pObject, Type ty)
    {
        XmlSerializer xs = new XmlSerializer(ty);
        MemoryStream stream = new MemoryStream();
        using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
        {
            xs.Serialize(writer, pObject);
        }
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    public object DeserializeObject(string pXmlizedString, Type ty)
    {
        XmlSerializer xs = new XmlSerializer(ty);
        using (StringReader reader = new StringReader(pXmlizedString))
        {
            return xs.Deserialize(reader);
        }
    }

    /// <summary>
    /// Writes the text to the file, creating its folder when it is missing.
    /// </summary>
    public void CreateXML(string fileName, string thisData)
    {
        string folder = Path.GetDirectoryName(fileName);
        if (!string.IsNullOrEmpty(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
    }

    public string LoadXML(string fileName)
    {
        return File.ReadAllText(fileName, Encoding.UTF8);
    }

    public bool hasFile(string fileName)
    {
        return File.Exists(fileName);
    }
}
