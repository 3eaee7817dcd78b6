// Stand-in for the Unity engine: Resources, asset bundles, textures and audio clips. Resources are
// read from <dataPath>/Resources: prefabs as "<path>.prefab" text files (see Serializer), audio
// clips and textures from placeholder files of any extension.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> dictCache = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		/// <summary>
		/// With no type given, this stub loads only a prefab, while Unity's Resources.Load(path)
		/// returns the first asset of any type at that path.
		/// </summary>
		public static Object Load(string path)
		{
			return Load(path, typeof(GameObject));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string strBase = Path.Combine(Application.dataPath, "Resources", path);
			if (systemTypeInstance == typeof(GameObject)) {
				return loadFile(strBase + ".prefab", systemTypeInstance);
			}
			string strDir = Path.GetDirectoryName(strBase);
			if (!Directory.Exists(strDir)) {
				return null;
			}
			foreach (string strFile in Directory.GetFiles(strDir, Path.GetFileName(strBase) + ".*")) {
				return loadFile(strFile, systemTypeInstance);
			}
			return null;
		}

		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			return loadFile(assetPath, type);
		}

		public static void UnloadUnusedAssets()
		{
			dictCache.Clear();
		}

		static Object loadFile(string strFile, Type kType)
		{
			Object obj = null;
			if (dictCache.TryGetValue(strFile, out obj)) {
				return obj;
			}
			if (!File.Exists(strFile)) {
				return null;
			}
			string strName = Path.GetFileNameWithoutExtension(strFile);
			if (kType == typeof(GameObject)) {
				obj = Serializer.readPrefab(JsonMapper.ToObject(File.ReadAllText(strFile)));
			} else if (typeof(Texture).IsAssignableFrom(kType)) {
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(File.ReadAllBytes(strFile));
				obj = texture;
			} else if (kType == typeof(AudioClip)) {
				obj = new AudioClip();
			} else {
				return null;
			}
			obj.name = strName;
			dictCache[strFile] = obj;
			return obj;
		}
	}

	/// <summary>
	/// A bundle file is a JSON array of prefabs in the form that Resources reads.
	/// </summary>
	public class AssetBundle : Object
	{
		List<GameObject> listPrefab = new List<GameObject>();

		internal static AssetBundle read(byte[] bytes)
		{
			try {
				AssetBundle bundle = new AssetBundle();
				foreach (JsonData data in JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(bytes))) {
					bundle.listPrefab.Add(Serializer.readPrefab(data));
				}
				return bundle;
			} catch (Exception e) {
				Debug.LogError("not an asset bundle: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// The type argument is ignored and only the name is matched, while Unity returns only an
		/// asset of the given type.
		/// </summary>
		public Object Load(string name, Type type)
		{
			foreach (GameObject go in listPrefab) {
				if (go.name == name) {
					return go;
				}
			}
			return null;
		}

		public Object[] LoadAll()
		{
			return listPrefab.ToArray();
		}

		/// <summary>
		/// The argument is ignored, so the prefabs are only dropped from the list, while Unity
		/// destroys loaded objects when it is true.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			listPrefab.Clear();
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Takes the size from a PNG header; other data keeps the size given.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			// Unity decodes PNG and JPG data into the texture's pixels, whereas here JPG data
			// returns false and leaves the size as it was.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') {
				return false;
			}
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing: what it would play is written as a line.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool bPlaying;

		public bool isPlaying { get { return bPlaying; } }

		public void Play()
		{
			if (clip == null) {
				return;
			}
			bPlaying = true;
			Engine.show(string.Format("[audio] play {0}{1}", clip.name, loop ? " (loop)" : string.Empty));
		}

		public void Stop()
		{
			if (bPlaying) {
				bPlaying = false;
				Engine.show(string.Format("[audio] stop {0}", clip == null ? string.Empty : clip.name));
			}
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) {
				Engine.show(string.Format("[audio] effect {0}", clip.name));
			}
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;

		public static Camera[] allCameras {
			get {
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in Engine.sceneObjects()) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.isActiveAndEnabled) {
						list.Add(camera);
					}
				}
				return list.ToArray();
			}
		}
	}
}
