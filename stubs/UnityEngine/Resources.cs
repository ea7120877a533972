// Stand-in for Unity's Resources and TextAsset: a text asset named "X" is the file
// Resources/X.txt beside the program, where the build copies src/Resources.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text){
			this.text = text;
		}

		public string text{
			get;
			private set;
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}
}
