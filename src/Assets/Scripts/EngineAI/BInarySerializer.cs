using System.IO;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

// Saves objects to files under Application.persistentDataPath and loads them back as the same type
// (the bytes are JSON that names each object's type: BinaryFormatter is gone from .NET).
public static class BInarySerializer
{
    private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

    private static string FilePath(string fileName)
    {
        return System.IO.Path.Combine(Application.persistentDataPath, fileName);
    }

    public static bool FileExist(string fileName)
    {
        return File.Exists(FilePath(fileName));
    }

    public static void Save(string fileName, object data)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllBytes(FilePath(fileName), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data, typeof(object), settings)));
    }

    public static object Load(string fileName)
    {
        if (!FileExist(fileName))
        {
            return null;
        }
        return JsonConvert.DeserializeObject(Encoding.UTF8.GetString(File.ReadAllBytes(FilePath(fileName))), typeof(object), settings);
    }

    public static void DeleteFile(string fileName)
    {
        File.Delete(FilePath(fileName));
    }
}
