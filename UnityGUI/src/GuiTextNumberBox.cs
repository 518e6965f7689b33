/*
 * A text label with its own text color. OnDraw sets GUI.contentColor to textColor for the duration
 * of GUI.Label, and SetText or the Text property change the string and recalculate the size.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiTextNumberBox : GuiBase {
		public Color textColor = Color.white;

		public GuiTextNumberBox(float x, float y, GUIContent content, GUIStyle style, Color color)
		: base(x, y, 0, 0, content, style) 
		{
			textColor = color;
		}

		public GuiTextNumberBox(string sText,string sTooltips, float x, float y, GUIStyle style, Color color)
		: base(x, y, 0, 0, null, style) 
		{
			Content = new GUIContent(sText,sTooltips);
			textColor = color;
		}

		public void SetText(string sText)
		{
			// Editing the existing content keeps its tooltip and image.
			if (Content != null)
			{
				Content.text =sText;
			}
			else{
				Content = new GUIContent(sText);
			}
			CalcSize();
		}

		public override void SetStyle(GUISkin skin)
		{
			SetStyle(skin.label);
		}
		public override void OnDraw()
		{
			if(Show==false) return;
			base.OnDraw();
			Color oldcolor=GUI.contentColor;	//这里必须把原始颜色保存起来
			GUI.contentColor = textColor;
			if(Style!=null)
			{
				GUI.Label(drawPosition, Content, Style);
			}
			else
			{
				GUI.Label(drawPosition, Content);
			}
			// Restoring the color keeps later controls drawn in the same OnGUI pass from being
			// tinted.
			GUI.contentColor = oldcolor;
		}
		public string Text
		{ get {if(Content!=null) return Content.text; return "";} set {SetText(value);} }
	}
}
