using UnityEngine;
using UnityGUI;
using Xunit;

// The tests share the engine stand-in's one world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world; helpers run frames and work the pointer as a player would.
/// </summary>
public abstract class Frames
{
	protected Frames()
	{
		Engine.Reset();
	}

	protected static void Run(int frames = 1)
	{
		for (int i = 0; i < frames; i++) { Engine.Frame(); }
	}

	// The pointer at (x, y) in GUI coordinates (top left origin), for the next frame.
	protected static void Point(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y);
	}

	// Press and release the left button at (x, y), a frame each.
	protected static void Click(float x, float y)
	{
		Point(x, y);
		Input.PressMouseButton(0);
		Run();
		Input.ReleaseMouseButton(0);
		Run();
	}

	protected static GuiModule NewModule()
	{
		GuiModule module = new GameObject("gui").AddComponent<GuiModule>();
		module.isSupportMouse = true;
		return module;
	}
}
