using System;
using System.Linq;
using UnityEngine;
using UnityGUI;
using Xunit;

public class GuiWidgetTests : Frames
{
	static Texture2D Tex(string name, int width = 20, int height = 20)
	{
		return new Texture2D(width, height) { name = name };
	}

	static GuiModule NewSkinnedModule()
	{
		GuiModule module = NewModule();
		module.skin = new GUISkin();
		return module;
	}

	// Each texture the next frame draws, as name@x, in drawing order.
	static string Textures()
	{
		Run();
		// A line such as Texture (250,0,10,10) p0f3 becomes p0f3@250: the name after the last
		// space, and the x after the bracket.
		return string.Join(" ", GUI.m_DrawList.Where(line => line.StartsWith("Texture")).Select(line => line.Substring(line.LastIndexOf(' ') + 1) + "@" + line.Split('(', ',')[1]));
	}

	[Fact]
	public void TextNumberBoxAndLabelImageDrawTheirContentAtItsSize()
	{
		GuiModule module = NewSkinnedModule();
		GuiTextNumberBox number = new GuiTextNumberBox("12", "", 5, 5, null, Color.white);
		module.RegisterGuiObject(number);
		number.SetText("345");
		module.RegisterGuiLableImage(Tex("icon", 30, 24), "tip", 50, 5, null);
		module.RegisterGuiImage(Tex("picture", 30, 20), 100, 5, ScaleMode.ScaleToFit, true, 0);
		Run();
		// Three characters at 8 each give a width of 24, while image labels and images take their
		// texture's size.
		Assert.Contains("Label (5,5,24,16) 345", GUI.m_DrawList);
		Assert.Contains("Label (50,5,30,24) icon", GUI.m_DrawList);
		Assert.Contains("Texture (100,5,30,20) picture", GUI.m_DrawList);
	}

	[Fact]
	public void TextDocSplitsItsTextIntoStackedLines()
	{
		GuiModule module = NewSkinnedModule();
		GuiLabelTextDoc doc = module.RegisterGuiLableTextDoc("abcdefghijklmnopqrstuvwxy", "", 10, 100, null, Color.white, 10);
		Run();
		// Lines of 10 characters split 25 into 10, 10 and 5, each 16 high: 3 × 16 = 48.
		Assert.Equal((3, 48f), (doc.LineCount, doc.Height));
		// The given y is that of the bottom line; earlier lines stack upward by 16.
		Assert.Equal(new[] { "Label (10,68,200,16) abcdefghij", "Label (10,84,200,16) klmnopqrst", "Label (10,100,200,16) uvwxy" }, GUI.m_DrawList.Skip(1));
		doc.SetText("abcdefghijk");
		Assert.Equal((2, 32f), (doc.LineCount, doc.Height));
		GuiLabelTextDoc whole = new GuiLabelTextDoc(0, 0, new GUIContent(""), new GUIStyle(), Color.white);
		// A doc made without a line length still finishes SetText within five seconds and gives
		// one line.
		Assert.True(System.Threading.Tasks.Task.Run(() => whole.SetText("one line")).Wait(5000));
		Assert.Equal((1, 16f), (whole.LineCount, whole.Height));
	}

	[Fact]
	public void TextButtonShowsItsStateInDistinctColours()
	{
		GuiModule module = NewModule();
		GuiButtonText button = module.RegisterGuiButtonText("ok", "", 0, 0, new GUIStyle());
		Run();
		Point(4, 4);
		Run();
		Assert.Equal((0f, 128f / 255f, 1f), (button.Style.normal.textColor.r, button.Style.normal.textColor.g, button.Style.normal.textColor.b));
		Input.PressMouseButton(0);
		Run();
		Assert.Equal(new Color(0, 0, 1), button.Style.normal.textColor);
		Input.ReleaseMouseButton(0);
		Run();
		Assert.Equal(button.colorMouseIn, button.Style.normal.textColor);
		Point(400, 400);
		Run();
		Assert.Equal(Color.white, button.Style.normal.textColor);
		// Disabling changes the colour at once, without running a frame.
		button.enable = false;
		Assert.InRange(button.Style.normal.textColor.r, 0.7f, 0.8f);
	}

	[Fact]
	public void ImageButtonShowsTheImageOfItsState()
	{
		GuiModule module = NewModule();
		GuiImagButton button = module.RegisterGuiImagButton(new[] { Tex("normal"), Tex("in"), Tex("pressed"), Tex("disabled") }, 0, 0, ScaleMode.ScaleToFit, true, 0);
		string shown = "";
		// Each step runs a frame before it reads the image, so each entry shows the state set just
		// before that step.
		Action step = () => { Run(); shown += button.GetFrame().name + " "; };
		step();
		Point(5, 5);
		step();
		Input.PressMouseButton(0);
		step();
		Input.ReleaseMouseButton(0);
		step();
		Point(300, 300);
		step();
		button.enable = false;
		step();
		Assert.Equal("normal in pressed in normal disabled ", shown);
		Assert.Equal("button image list err!", Assert.Throws<Exception>(() => new GuiImagButton(new[] { Tex("normal") }, 0, 0, ScaleMode.ScaleToFit, true, 0)).Message);
	}

	[Fact]
	public void FrameAnimationPlaysLoopsAndLoopsARangeWithItsEndExcluded()
	{
		GuiModule module = NewModule();
		GuiFrameAnimation anim = module.RegisterFrameAnimation(new[] { Tex("f0"), Tex("f1"), Tex("f2"), Tex("f3") }, 0, 0, ScaleMode.ScaleToFit, true, 0);
		// An animation with no textures is registered beside it, and the frames still run.
		module.RegisterGuiObject(new GuiFrameAnimation(50, 0));
		Run();
		Assert.Contains("Texture (0,0,20,20) f0", GUI.m_DrawList);
		anim.Play(false);
		Run(6);
		// Without looping, the animation stops on its last frame, 3, and stays there.
		Assert.Equal(3, anim.Frame);
		Run(4);
		Assert.Equal(3, anim.Frame);
		anim.Play(true);
		Run(2);
		Assert.Equal(0, anim.Frame);
		anim.Play(true, 1, 3);
		string frames = "";
		for (int i = 0; i < 4; i++) { Run(2); frames += anim.Frame; }
		// Looping the range 1 to 3 shows only 1 and 2, because the end is left out.
		Assert.Equal("1212", frames);
		anim.Play(true);
		Run(2);
		Assert.Equal(3, anim.Frame);
	}

	[Fact]
	public void ImageNumberBoxDrawsADigitImageEachAndRefusesOverflow()
	{
		GuiModule module = NewModule();
		Texture2D[] digits = Enumerable.Range(0, 10).Select(i => Tex("d" + i, 10, 16)).ToArray();
		GuiImageNumberBox box = module.RegisterImageNumberBox(digits, 5, 5, 2, ScaleMode.ScaleToFit, true, 0);
		box.SetShowNumber("305");
		Run();
		// Each digit takes its width of 10 plus a spacing of 2, the last one included: 3 × 12 =
		// 36, so the digits sit at 5, 17 and 29.
		Assert.Equal((36f, 16f), (box.Width, box.Height));
		Assert.Equal(new[] { "Texture (5,5,10,16) d3", "Texture (17,5,10,16) d0", "Texture (29,5,10,16) d5" }, GUI.m_DrawList.Skip(1));
		Assert.Equal("number string overflow!", Assert.Throws<Exception>(() => box.SetShowNumber("12345678901")).Message);
	}

	[Fact]
	public void ComboBoxOpensChoosesAndCloses()
	{
		GuiModule module = NewSkinnedModule();
		GuiComboBox combo = module.RegisterGuiGuiComboBox(new[] { "a", "b", "c" }, 10, 10, 100, 20, ScaleMode.ScaleToFit, Color.white, 0, null);
		Run();
		Click(15, 15);
		Assert.True(combo.isOpen);
		// The open list stacks rows 20 high under the head from y = 30, in the order a, b, c, so y
		// = 75 picks c and y = 35 picks a.
		Click(15, 75);
		Assert.Equal(("c", false), (combo.NowItem.Text, combo.isOpen));
		Run();
		Assert.DoesNotContain(GUI.m_DrawList, line => line.EndsWith(" b"));
		Click(15, 15);
		// Opening and closing the list by its head leaves the choice, and index 2, as they were.
		Click(15, 15);
		Assert.Equal(("c", false, 2), (combo.NowItem.Text, combo.isOpen, combo.m_nIndex));
		Click(15, 15);
		Click(15, 35);
		Assert.Equal(("a", false), (combo.NowItem.Text, combo.isOpen));
	}

	[Fact]
	public void HintStripReportsTheIndexOfEveryCell()
	{
		GuiModule module = NewModule();
		GuiHintImage hint = module.RegsiterGuiHintImage(Tex("dot"), 100, 50, 20, 20, 4, 5);
		Run();
		string pressed = "";
		hint.onMouseItemLButtonDown += () => pressed += hint.m_nIndex;
		for (int i = 0; i < 4; i++)
		{
			// Clicks 25 apart from x = 110 land one in each cell.
			Click(100 + 25 * i + 10, 60);
			Assert.Equal(i, hint.m_nIndex);
		}
		Assert.Equal("0123", pressed);
	}

	[Fact]
	public void EditFieldsTakeTypingOnlyWhenClickedAndPasswordsShowMasked()
	{
		GuiModule module = NewModule();
		GuiEdit plain = module.RegisterGuiEdit(Tex("bg", 100, 20), 0, 0, ScaleMode.ScaleToFit, true, 0, 4, false, new GUIStyle());
		GuiEdit secret = module.RegisterGuiEdit(Tex("bg", 100, 20), 0, 30, ScaleMode.ScaleToFit, true, 0, 8, true, new GUIStyle());
		GuiRichEdit rich = new GuiRichEdit(Tex("bg", 100, 60), 0, 60, new GUIStyle());
		module.RegisterGuiObject(rich);
		// Typing before any field is clicked goes nowhere.
		Input.inputString = "lost";
		Run();
		Click(5, 5);
		// The backspace takes away c, and the 4-character limit cuts abdef to abde.
		Input.inputString = "abc\bdef";
		Run();
		Click(5, 35);
		Input.inputString = "pw";
		Run();
		Click(5, 80);
		Input.inputString = "long line\nnext";
		Run();
		Assert.Equal(("abde", "pw", "long line\nnext"), (plain.GetStr(), secret.GetStr(), rich.GetStr()));
		// The password field draws one star for each character.
		Assert.Contains("PasswordField (0,30,100,20) **", GUI.m_DrawList);
	}

	[Fact]
	public void AudioPlaysWhenRegisteredAndStopsWhenDeleted()
	{
		GuiModule module = NewModule();
		AudioSource source = new GameObject("sound").AddComponent<AudioSource>();
		GuiAudio audio = module.RegisterGuiAudio(source);
		Assert.True(source.isPlaying);
		module.DeleteGuiObject(audio);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void ImageCarouselStepsFromTheLeftEdgeThroughTheMiddleToTheRightEdgeAndBack()
	{
		GuiModule module = NewModule();
		GuiImageMove move = module.RegisterImageMove(0, 0, ScaleMode.ScaleToFit, true, 0);
		// As the draws below show, images sit 150 apart, with the middle at 250 and the left edge
		// at 100, and a first step slides them by 30.
		move.SetInitInfo(0, 3, 0, new GuiVector2(0, 100), new GuiVector2(0, 50), 150, 30, 5);
		for (int i = 0; i < 5; i++) { move.SetMoveImage(Enumerable.Range(0, 4).Select(f => Tex("p" + i + "f" + f, 10, 10)).ToArray()); }
		move.SetShowImg(0);
		// The shown image rests in the middle on its last frame.
		Assert.Equal("p0f3@250 p1f0@400", Textures());
		move.LeftMove(1);
		// Step 1 slides every image by 30 and resets the frame: 250 - 30 = 220, with the next
		// image coming in at 520.
		Assert.Equal("p0f0@220 p1f0@370 p2f0@520", Textures());
		move.LeftMove(2);
		// Steps 2 and 3 settle the images in place while the new middle image plays frames 2 and
		// then 3.
		Assert.Equal("p0f0@100 p1f2@250 p2f0@400", Textures());
		move.LeftMove(3);
		Assert.Equal("p0f0@100 p1f3@250 p2f0@400", Textures());
		move.LeftMove(1);
		Assert.Equal("p0f0@70 p1f0@220 p2f0@370 p3f0@520", Textures());
		move.LeftMove(2);
		move.LeftMove(3);
		Assert.Equal("p1f0@100 p2f3@250 p3f0@400", Textures());
		for (int i = 1; i <= 3; i++) { move.LeftMove(i); }
		move.LeftMove(1);
		Assert.Equal("p2f0@70 p3f0@220 p4f0@370", Textures());
		move.LeftMove(2);
		move.LeftMove(3);
		Assert.Equal("p3f0@100 p4f3@250", Textures());
		move.SetShowImg(3);
		for (int i = 1; i <= 3; i++) { move.LeftMove(i); }
		// With the last image in the middle, left moves change nothing.
		Assert.Equal("p3f0@100 p4f3@250", Textures());
		move.RightMove(1);
		// Right moves take the same steps the other way, ending with p3 in the middle.
		Assert.Equal("p2f0@70 p3f0@220 p4f0@370", Textures());
		move.RightMove(2);
		move.RightMove(3);
		Assert.Equal("p2f0@100 p3f3@250 p4f0@400", Textures());
	}
}
