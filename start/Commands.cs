// The typed commands of the start: show, press PATH, drag FROM ONTO, drag PATH DX DY, type PATH TEXT, tap X Y,
// wait SECONDS, quit.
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
			UICamera.Press(go);
			EngineHost.Frame();
			return "";
		case "drag":
			string[] d = arg.Split(' ');
			GameObject from = EngineHost.FindByPath(d[0]), onto = d.Length == 2 ? EngineHost.FindByPath(d[1]) : from;
			if(from == null || !from.activeInHierarchy)
				return "no active object " + d[0];
			if(onto == null || !onto.activeInHierarchy)
				return "no active object " + d[1];
			UICamera.Press(from, onto, d.Length == 3 ? new Vector2(number(d[1]), number(d[2])) : Vector2.zero);
			EngineHost.Frame();
			return "";
		case "type":
			string[] t = arg.Split(new char[] { ' ' }, 2);
			GameObject field = EngineHost.FindByPath(t[0]);
			UILabel text = field == null || !field.activeInHierarchy ? null : field.GetComponentInChildren<UILabel>();
			if(text == null)
				return "no active text field " + t[0];
			text.text = t.Length > 1 ? t[1] : "";	// NGUI's input field: its label takes what is typed
			return "";
		case "tap":
			string[] xy = arg.Split(' ');
			Input.InjectTouch(new Vector2(number(xy[0]), number(xy[1])));
			EngineHost.Frame();
			EngineHost.Frame();
			return "";
		case "wait":
			EngineHost.Run(number(arg));
			return "";
		case "quit":
			quit = true;
			return "";
		case "":
			return "";
		}
		return "unknown command " + w[0] + " (show, press PATH, drag FROM ONTO, drag PATH DX DY, type PATH TEXT, tap X Y, wait SECONDS, quit)";
	}

	static float number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// The renderer's part: every active label's text and sprite's name, by object path; and the screen point to tap
	// of every object in the world (a collider, not in the UI) that the main camera sees.
	static string show()
	{
		StringBuilder sb = new StringBuilder();
		Camera cam = Camera.main;
		foreach(GameObject go in EngineHost.SceneObjects)
		{
			if(!go.activeInHierarchy)
				continue;
			foreach(UILabel label in go.GetComponents<UILabel>())
				if(label.enabled && !string.IsNullOrEmpty(label.text))
					sb.Append(EngineHost.PathOf(go)).Append(": ").Append(label.text.Replace("\n", "\\n")).Append('\n');
			foreach(UISprite sprite in go.GetComponents<UISprite>())
				if(sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
					sb.Append(EngineHost.PathOf(go)).Append(": sprite ").Append(sprite.spriteName).Append('\n');
			Collider c = go.GetComponent<Collider>();
			if(cam == null || c == null || !c.enabled || go.transform.root.tag == "UI" || go.GetComponentInChildren<UIWidget>() != null)
				continue;
			Vector3 s = cam.WorldToScreenPoint(c.bounds.center);
			if(s.z > cam.nearClipPlane && s.z < cam.farClipPlane && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height)
				sb.Append(EngineHost.PathOf(go)).Append(": tap ").Append(Mathf.RoundToInt(s.x)).Append(' ').Append(Mathf.RoundToInt(s.y)).Append('\n');
		}
		return sb.ToString().TrimEnd('\n');
	}
}
