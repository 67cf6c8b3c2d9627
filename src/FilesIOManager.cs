using System;
using System.IO;
using System.Text;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Files under the data folder. Bytes are kept as they are; any other object is kept as JSON after a
/// first line that names its type, and comes back as that type.
/// </summary>
public static class FilesIOManager
{
    const string objectHeader = "object ";

    static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    static string CompleteRoute(string route, string filename)
    {
        return Path.Combine(Application.persistentDataPath, route, filename);
    }

    public static void Save(string route, string filename, object data)
    {
        byte[] bytes = data as byte[];
        if (bytes == null)
            bytes = Encoding.UTF8.GetBytes(objectHeader + data.GetType().FullName + "\n" + JsonSerializer.Serialize(data, data.GetType(), options));

        GameObject saver = new GameObject("SaveFileCoroutine");
        saver.AddComponent<SaveFileCoroutine>().SetDataAndStart(CompleteRoute(route, filename), bytes);
    }

    public static object Load(string route, string filename)
    {
        if (!FileExists(route, filename))
            return null;

        byte[] bytes = File.ReadAllBytes(CompleteRoute(route, filename));
        if (!Encoding.UTF8.GetString(bytes, 0, Math.Min(bytes.Length, objectHeader.Length)).Equals(objectHeader))
            return bytes;

        string text = Encoding.UTF8.GetString(bytes);
        int lineEnd = text.IndexOf('\n');
        Type type = Type.GetType(text.Substring(objectHeader.Length, lineEnd - objectHeader.Length));
        return JsonSerializer.Deserialize(text.Substring(lineEnd + 1), type, options);
    }

    public static bool FileExists(string route, string filename)
    {
        return File.Exists(CompleteRoute(route, filename));
    }
}
