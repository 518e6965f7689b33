using UnityEngine;
using UnityGUI;
using Xunit;

public class GuiModuleTests : Frames
{
	[Fact]
	public void ModuleDrawsARegisteredLabelAtItsRect()
	{
		GuiModule module = NewModule();
		module.RegisterGuiLableText("hello", "", 10, 20, new GUIStyle(), Color.white);
		Run();
		Assert.Contains("Label (10,20,40,16) hello", GUI.m_DrawList);
	}
}
