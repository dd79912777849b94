/*
 * Loads a TextAsset from Resources and deserializes its text into T with XmlSerializer, logging
 * success or failure.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class XmlDataTable
{
	/// <summary>
    /// Loads a resource and serializes its XML content into an object.
    /// </summary>
    /// <param name="path">Where the resource is located</param>
    public static T Load<T>(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);

        if (textAsset == null)
        {
            NativeDebug.LogError(string.Format("resource {0} not exist!!!!", path));
            // A missing resource returns default(T), which is null for reference types.
            return default(T);
        }

        object obj = null;

        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            StringReader stringReader = new StringReader(textAsset.ToString());
            XmlTextReader reader = new XmlTextReader(stringReader);
            // A null XmlResolver stops the reader from resolving external resources, such as DTDs,
            // that the document references.
            reader.XmlResolver = null;

            obj = serializer.Deserialize(reader);
            reader.Close();
            stringReader.Close();

            Debug.Log(string.Format("load resource {0} success!!!!", path));
        }

        catch (Exception)
        {
            // On any deserialization error, obj stays null, and that null is what gets returned
            // below.
            NativeDebug.LogError(string.Format("load resource {0} failure!!!!", path));
        }


        return (T)obj;
    }
}
