// The typed commands of the start: show, press PATH, tap X Y, wait SECONDS, quit.
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Commands
{
	public static bool quit;

	public static string Run(string line)
	{
		string[] w = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch(w[0])
		{
		case "show":
			return show();
		case "press":
			GameObject go = EngineHost.FindByPath(arg);
			if(go == null || !go.activeInHierarchy)
				return "no active object " + arg;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			EngineHost.Frame();
			return "";
		case "tap":
			string[] xy = arg.Split(' ');
			Input.InjectTouch(new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
			EngineHost.Frame();
			EngineHost.Frame();
			return "";
		case "wait":
			EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			return "";
		case "quit":
			quit = true;
			return "";
		case "":
			return "";
		}
		return "unknown command " + w[0] + " (show, press PATH, tap X Y, wait SECONDS, quit)";
	}

	// The renderer's part: every active label's text, by object path.
	static string show()
	{
		StringBuilder sb = new StringBuilder();
		foreach(GameObject go in EngineHost.SceneObjects)
		{
			if(!go.activeInHierarchy)
				continue;
			foreach(UILabel label in go.GetComponents<UILabel>())
				if(label.enabled && !string.IsNullOrEmpty(label.text))
					sb.Append(EngineHost.PathOf(go)).Append(": ").Append(label.text.Replace("\n", "\\n")).Append('\n');
		}
		return sb.ToString().TrimEnd('\n');
	}
}
