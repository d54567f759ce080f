/*
 * Saves and loads a list of Item objects as XML in Units.xml under the persistent data path,
 * through a singleton set in Awake. Awake must run before SaveDB or LoadDB, since both use the
 * path it builds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Text;

public class SaveLoadXML : MonoBehaviour
{
    public static SaveLoadXML Instance;

    private XmlSerializer dbSerializer = new XmlSerializer(typeof(List<Item>));
    private List<Item> itemList = new List<Item>();
    private static string _xmlPath = string.Empty;

    void Awake()
    {
        Instance = this;
        _xmlPath = Application.persistentDataPath + "/Units.xml";
    }

    public void SaveDB(List<Item> itemList)
    {
        // FileMode.Create truncates any existing file, so each save replaces the whole list.
        using (FileStream stream = new FileStream(_xmlPath, FileMode.Create))
        {
            using (TextWriter writer = new StreamWriter(stream, new UTF8Encoding()))
            {
                dbSerializer.Serialize(writer, itemList);
                writer.Close();
            }
        }
    }

    public List<Item> LoadDB()
    {
        if (File.Exists(_xmlPath))
        {
            using (FileStream stream = new FileStream(_xmlPath, FileMode.Open))
            {
                try
                {
                    // On a parse error the exception is logged, and the method falls through to
                    // return an empty list.
                    itemList = dbSerializer.Deserialize(stream) as List<Item>;
                    return itemList;
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.Message);
                }
            }
        }
        else
        {
            Debug.LogWarning("Can't find saved xml!");
            // When no file exists, the cached list is written to create one.
            SaveDB(itemList);
        }

        return new List<Item>();
    }
}
