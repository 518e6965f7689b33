/*
 * A label that shows a texture with a tooltip through GUI.Label, using the object's style when one
 * is set. SetImage swaps the texture in place and recalculates the size with CalcSize.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiLabelImage : GuiBase {
		
		public GuiLabelImage(float x, float y, GUIContent content, GUIStyle style)
		: base(x, y, 0, 0, content, style) 
		{
		}

		public GuiLabelImage(Texture tex,string sTooltips,float x, float y, GUIStyle style)
		: base(x, y, 0, 0, null, style) 
		{
			Content = new GUIContent(tex,sTooltips);
			CalcSize();
		}

		public void SetImage(Texture tex)
		{
			
			if (Content != null)
			{
				Content.image =tex;
			}
			else{
				Content = new GUIContent(tex);
			}
			CalcSize();
		}
		public Texture Image
		{ get 
			{
				if(Content!=null) 
				{
					return Content.image; 
				}
				return null;
			}
		// Assigning Image has no effect; SetImage is what changes the texture.
		set{}}

		public override void SetStyle(GUISkin skin)
		{
			SetStyle(skin.label);
		}
		public override void OnDraw()
		{
			if(Show==false) return;
			base.OnDraw();
			if(Style!=null)
			{
				GUI.Label(drawPosition, Content,Style);
			}
			else
			{
				GUI.Label(drawPosition, Content);
			}
		}
	}
}
