using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: creates the start object, runs frames, feeds one key a line from
/// standard input (left, right, ok, back, or wait N for N frames) and prints the living scene tree
/// after each line, until the input ends or the game quits. The argument names the start scene.
/// </summary>
class Program
{
	static Dictionary<string, KeyCode> s_Keys = new Dictionary<string, KeyCode>
	{
		{ "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "ok", KeyCode.Return }, { "back", KeyCode.Escape },
	};

	static void Main(string[] args)
	{
		GameCenterEviroment.StartSceneId = (UiSceneUICamera.UISceneId)Enum.Parse(typeof(UiSceneUICamera.UISceneId), "Id_" + (args.Length > 0 ? args[0] : "UIGameStart"));
		GameObject root = new GameObject("GameCenterEviroment");
		root.AddComponent<GameCenterEviroment>();
		Engine.Frame();
		Print(root.transform, "");

		string line;
		while (!Application.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ');
			int frames = words[0] == "wait" ? int.Parse(words[1]) : 1;
			if (s_Keys.ContainsKey(words[0])) { Input.PressKey(s_Keys[words[0]]); }
			for (int i = 0; i < frames && !Application.HasQuit; ++i) { Engine.Frame(); }
			Console.WriteLine("> " + line);
			Print(root.transform, "");
		}
		Console.WriteLine(Application.HasQuit ? "quit" : "end of input");
	}

	// Each object with its text, its selected button and whether it is hidden.
	static void Print(Transform node, string indent)
	{
		string line = indent + node.gameObject.name;
		GuiPlaneAnimationText text = node.GetComponent<GuiPlaneAnimationText>();
		if (text != null) { line += ": " + text.Text; }
		GuiExtendButtonGroup group = node.GetComponent<GuiExtendButtonGroup>();
		if (group != null) { line += " [selected " + group.m_FuncSelected + "]"; }
		if (!node.gameObject.activeSelf) { line += " (hidden)"; }
		Console.WriteLine(line);
		for (int i = 0; i < node.childCount; ++i) { Print(node.GetChild(i), indent + "  "); }
	}
}
