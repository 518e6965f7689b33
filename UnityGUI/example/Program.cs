using System;
using UnityEngine;
using UnityGUI;

/// <summary>
/// A short tour of the library on the engine stand-in: a few widgets, a few clicks and some typing,
/// then what the last frame drew and what the widgets report.
/// </summary>
class Program
{
	static void Main()
	{
		GuiModule module = new GameObject("gui").AddComponent<GuiModule>();
		module.skin = new GUISkin();
		module.isSupportMouse = true;

		module.RegisterGuiLableText("Settings", "", 10, 10, null, Color.white);
		GuiButtonText button = module.RegisterGuiButtonText("Apply", "", 10, 40, null);
		GuiComboBox combo = module.RegisterGuiGuiComboBox(new string[] { "red", "green", "blue" }, 10, 80, 100, 20, ScaleMode.ScaleToFit, Color.white, 0, null);
		GuiEdit edit = module.RegisterGuiEdit(new Texture2D(120, 20) { name = "edit_bg" }, 200, 40, ScaleMode.StretchToFill, true, 0, 16, false, null);
		GuiHintImage hint = module.RegsiterGuiHintImage(new Texture2D(20, 20) { name = "dot" }, 200, 100, 20, 20, 4, 5);

		Engine.Frame();
		Click(20, 85);			// opens the combo box
		Click(20, 145);			// chooses its third row, "blue"
		Click(210, 45);			// gives the edit field the keyboard
		Input.inputString = "hello";
		Engine.Frame();
		Click(255, 105);		// the third cell of the hint strip
		Input.mousePosition = new Vector3(15, Screen.height - 45);
		Engine.Frame();			// the pointer rests on the button

		foreach (string line in GUI.m_DrawList) { Console.WriteLine(line); }
		Console.WriteLine("combo box: " + combo.NowItem.Text);
		Console.WriteLine("edit field: " + edit.GetStr());
		Console.WriteLine("hint strip: " + hint.m_nIndex);
		Console.WriteLine("button colour: " + button.Style.normal.textColor.b + " blue, " + button.Style.normal.textColor.g + " green");
	}

	// Press and release the left button at (x, y) in GUI coordinates, a frame each.
	static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y);
		Input.PressMouseButton(0);
		Engine.Frame();
		Input.ReleaseMouseButton(0);
		Engine.Frame();
	}
}
