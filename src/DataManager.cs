using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class DataManager : Singleton<DataManager> {
	/// <summary>
	/// Reads the value stored under key, the file key.xml in the persistent data folder; default when
	/// there is none.
	/// </summary>
	public T LoadOrDefault<T>(string key) {
		var path = Path.Combine(Application.persistentDataPath, key + ".xml");
		if(!File.Exists(path)) {
			return default(T);
		}
		using(var stream = File.OpenRead(path)) {
			return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
		}
	}
}
