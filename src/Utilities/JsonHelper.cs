using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;
using System.Windows.Controls;

public sealed class JsonHelper
{
    public JsonHelper()
    {
    }
    public static T FromJson<T>(string json)
    {
        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

        MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json));

        T t = (T)serializer.ReadObject(stream);
        T result = (T)Convert.ChangeType(t, typeof(T));

        return result;
    }

    public static string ToJson<T>(T value)
    {
        MemoryStream stream = new MemoryStream();

        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
        serializer.WriteObject(stream, value);

        stream.Position = 0;

        StreamReader reader = new StreamReader(stream);
        var result = reader.ReadToEnd();

        return result;
    }
}
