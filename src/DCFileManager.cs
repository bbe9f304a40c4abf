using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// 저장 파일의 헤더와 내용.
/// </summary>
[System.Serializable]
public class DCFileData
{
	public string header;
	public object body;
	
	public DCFileData(string header, object body)
	{
		this.header = header;
		this.body = body;
	}
}

/// <summary>
/// Files live in persistentDataPath as name + DCConst.fileExtString, written plainly with the
/// BinaryFormatter: encryptKey1 and encryptKey2 are not used.
/// </summary>
public class DCFileManager
{
	private static Dictionary<string, DCFileData> cache = new Dictionary<string, DCFileData>();
	
	public static void InsertFileDataToCache(string fileName, DCFileData data)
	{
		cache[fileName] = data;
	}
	
	public static void writeCacheFile(string fileName)
	{
		using (FileStream stream = File.Create(GetFilePath(fileName)))
			new BinaryFormatter().Serialize(stream, cache[fileName]);
	}
	
	/// <summary>
	/// Returns null when the file has not been written yet.
	/// </summary>
	public static object readFileBody(string fileName)
	{
		string path = GetFilePath(fileName);
		if (!File.Exists(path))
			return null;
		
		using (FileStream stream = File.OpenRead(path))
			return ((DCFileData)new BinaryFormatter().Deserialize(stream)).body;
	}
	
	private static string GetFilePath(string fileName)
	{
		return Path.Combine(Application.persistentDataPath, fileName + DCConst.fileExtString);
	}
}
