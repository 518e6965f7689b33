using System;
using System.Collections.Generic;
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
		// Five characters give a width of 40.
		Assert.Contains("Label (10,20,40,16) hello", GUI.m_DrawList);
	}

	static void Watch(GuiBase obj, string name, List<string> log)
	{
		obj.onMouseIn += () => log.Add(name + " in");
		obj.onMouseOut += () => log.Add(name + " out");
		obj.onMouseLButtonDown += () => log.Add(name + " down");
		obj.onMouseLButton += () => log.Add(name + " hold");
		obj.onMouseLButtonUp += () => log.Add(name + " up");
	}

	[Fact]
	public void MouseIsRoutedWithYFlippedAndThePressKeptUntilTheRelease()
	{
		GuiModule module = NewModule();
		List<string> log = new List<string>();
		Watch(module.RegisterGuiLableText("aaaa", "", 0, 0, new GUIStyle(), Color.white), "A", log);
		Watch(module.RegisterGuiLableText("bbbb", "", 0, 100, new GUIStyle(), Color.white), "B", log);
		Run();
		// Point takes GUI coordinates and flips y for Input, so (5, 5) is inside label A at the
		// top left.
		Point(5, 5);
		Run();
		Input.PressMouseButton(0);
		Run();
		Point(5, 105);
		Run();
		Input.ReleaseMouseButton(0);
		Run();
		Point(-5, 105);
		Run();
		// Moving onto B while the button is held gives A out and B in, but the hold and the
		// release still go to A, and B never sees down or up.
		Assert.Equal(new[] { "A in", "A down", "A out", "B in", "A hold", "A up", "B out" }, log);
	}

	[Fact]
	public void GroupsNestTheirOriginClipShowHideAndDelete()
	{
		GuiModule module = NewModule();
		module.skin = new GUISkin();
		GuiGroup group = module.RegisterGuiGroup(100, 100, 200, 100, null, null);
		group.RegisterGuiLableText("x", "", 10, 10, null, Color.white);
		group.RegisterGuiLableText("far", "", 300, 0, null, Color.white);
		GuiGroup inner = group.RegisterGuiGroup(50, 50, 100, 40, null, null);
		GuiLabelText deep = inner.RegisterGuiLableText("y", "", 5, 5, null, Color.white);
		int destroyed = 0;
		deep.onDestroy += () => destroyed++;
		Run();
		// Offsets add up through each group: 100 + 10 = 110, and 100 + 50 + 5 = 155.
		Assert.Contains("Label (110,110,8,16) x", GUI.m_DrawList);
		Assert.Contains("Label (155,155,8,16) y", GUI.m_DrawList);
		// x = 300 lies beyond the group's width of 200, so that label is clipped away.
		Assert.DoesNotContain(GUI.m_DrawList, line => line.EndsWith("far"));

		inner.DeleteGuiObject(deep);
		group.OnShow(false);
		Run();
		Assert.Equal(1, destroyed);
		Assert.DoesNotContain(GUI.m_DrawList, line => line.StartsWith("Label"));
	}

	[Fact]
	public void GroupHitTestsTopmostFirstInLocalCoordinatesAndRestoresAMiss()
	{
		GuiModule module = NewModule();
		module.skin = new GUISkin();
		GuiGroup group = module.RegisterGuiGroup(100, 100, 200, 100, null, null);
		GuiLabelText under = group.RegisterGuiLableText("under", "", 10, 10, null, Color.white);
		GuiLabelText over = group.RegisterGuiLableText("over", "", 12, 10, null, Color.white);
		Run();
		Vector3 point = new Vector3(115, 112);
		// Both labels hold the group-local point (15, 12); the later one is on top and wins, and
		// the point comes back relative to it: 15 - 12 = 3, 12 - 10 = 2.
		Assert.Same(over, group.FindMouseOnGuiObject(ref point));
		Assert.Equal((3f, 2f), (point.x, point.y));
		point = new Vector3(115, 112);
		Assert.Same(over, module.mainGroup.FindMouseOnGuiObject(ref point));
		Assert.Equal((3f, 2f), (point.x, point.y));
		point = new Vector3(250, 180);
		// Local (150, 80) misses both labels, and the point is given back unchanged.
		Assert.Null(group.FindMouseOnGuiObject(ref point));
		Assert.Equal((250f, 180f), (point.x, point.y));
	}

	static Rect Aligned(GuiBase obj)
	{
		// A 200 by 100 group rect wraps the draw and is popped even when the draw throws.
		GuiModule.PushGroupRect(new Rect(0, 0, 200, 100));
		try { obj.OnDraw(); }
		finally { GuiModule.PopGroupRect(); }
		return obj.drawPosition;
	}

	[Fact]
	public void AlignmentAndAutoSizeFollowTheGroupRect()
	{
		GuiLabelText label = new GuiLabelText("abcd", "", 7, 9, new GUIStyle(), Color.white);
		Assert.Equal("(7,9,32,16)", Aligned(label).ToString());
		label.Halign = new GuiVector2(GuiAlignType.Type_AlignCenter);
		label.Valign = new GuiVector2(GuiAlignType.Type_AlignBottom);
		// For a 32 by 16 label, centre gives (200 - 32) / 2 = 84 and bottom gives 100 - 16 = 84;
		// the 7, 9 offsets are no longer added.
		Assert.Equal("(84,84,32,16)", Aligned(label).ToString());
		label.Halign = new GuiVector2(GuiAlignType.Type_AlignRight);
		label.Valign = new GuiVector2(GuiAlignType.Type_AlignCenter);
		Assert.Equal("(168,42,32,16)", Aligned(label).ToString());
		label.Halign = new GuiVector2(GuiAlignType.Type_AlignLeft);
		label.Valign = new GuiVector2(GuiAlignType.Type_AlignTop);
		Assert.Equal("(0,0,32,16)", Aligned(label).ToString());
		label.Halign = new GuiVector2(0.5f, 10);
		label.Valign = new GuiVector2(0.5f, -5);
		// A fraction with an offset places the edge, not the centre: 0.5 × 200 + 10 = 110 and 0.5
		// × 100 - 5 = 45.
		Assert.Equal("(110,45,32,16)", Aligned(label).ToString());
		label.Halign = new GuiVector2(GuiAlignType.Type_AlignCenter);
		label.AutoWidth = new GuiVector2(0.5f, 10);
		label.AutoHeight = new GuiVector2(0.25f, 0);
		// Auto width is 0.5 × 200 + 10 = 110 and auto height 0.25 × 100 = 25; centred, x = (200 -
		// 110) / 2 = 45.
		Assert.Equal("(45,45,110,25)", Aligned(label).ToString());
	}

	[Fact]
	public void AnAlignTypeOnTheWrongAxisThrows()
	{
		GuiLabelText label = new GuiLabelText("abcd", "", 0, 0, new GUIStyle(), Color.white);
		label.Halign = new GuiVector2(GuiAlignType.Type_AlignTop);
		Assert.Equal("Halign Type Err!", Assert.Throws<Exception>(() => Aligned(label)).Message);
		label.Halign = null;
		label.Valign = new GuiVector2(GuiAlignType.Type_AlignLeft);
		Assert.Equal("Valign Type Err!", Assert.Throws<Exception>(() => Aligned(label)).Message);
	}

	[Fact]
	public void BackgroundBoxIsDrawnGrownByItsOffsetOrAtItsFixedRect()
	{
		GuiModule module = NewModule();
		GuiLabelText label = module.RegisterGuiLableText("abcd", "", 10, 10, new GUIStyle(), Color.white);
		label.BackgroupSeting = new GuiBackgroup(null, false, true, new Rect(-2, -2, 4, 4));
		Run();
		// The rect is an offset here: (10, 10, 32, 16) grown by (-2, -2, 4, 4) gives (8, 8, 36,
		// 20).
		Assert.Contains("Box (8,8,36,20) ", GUI.m_DrawList);
		label.BackgroupSeting = new GuiBackgroup(new GUIStyle(), true, true, new Rect(1, 2, 3, 4));
		Run();
		// With the first flag set, the rect is used as it stands.
		Assert.Contains("Box (1,2,3,4) ", GUI.m_DrawList);
	}

	[Fact]
	public void EnableCallbacksFireOnlyOnAChange()
	{
		GuiLabelText label = new GuiLabelText("a", "", 0, 0, new GUIStyle(), Color.white);
		int enables = 0, disables = 0;
		label.onEnable += () => enables++;
		label.onDisable += () => disables++;
		// The label starts enabled, so setting true first fires nothing, and the repeated false
		// fires nothing either.
		label.enable = true;
		label.enable = false;
		label.enable = false;
		label.enable = true;
		Assert.Equal((1, 1), (enables, disables));
	}
}
