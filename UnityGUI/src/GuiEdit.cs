/*
 * Single-line text input drawn over a background texture. Each OnDraw paints the image, then puts
 * an IMGUI text field or password field on the same rectangle, and keeps whatever the field
 * returns in m_sText, which GetStr reads.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiEdit : GuiBase {
		public Texture Image;
		public string m_sText="";
		public bool m_bIsPassword;//是否加密
		public int m_nCharNum=-1;//-1 不限字数
		public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;
		public bool alphaBlend = true;
		public float imageAspect;

		/// <summary>
		/// The object's size comes from the texture, so image must not be null.
		/// </summary>
		public GuiEdit(Texture image, float x, float y, GUIStyle style):base(x, y, image.width, image.height, null, style) {
			Image = image;
		}

		public GuiEdit(Texture image, float x, float y,ScaleMode scalemode, bool alphablend, float imageaspect,int CharNum, bool IsPassword, GUIStyle style) : this(image,x,y, style) 
		{
			scaleMode = scalemode;
			alphaBlend = alphablend;
			imageAspect = imageaspect;
			m_nCharNum=CharNum ;
			m_bIsPassword=IsPassword;
		}

		public string GetStr()
		{
			return m_sText;
		}

		public override void OnDraw()
		{
			if(Show==false) return;
			base.OnDraw();
			GUI.DrawTexture(drawPosition,Image, scaleMode, alphaBlend, imageAspect);

			if(m_bIsPassword==true)
			{
				// The field returns the edited string on every call, and storing it back is what
				// keeps the typed text from one frame to the next.
				m_sText=GUI.PasswordField(drawPosition,m_sText,'*',m_nCharNum,Style);
			}
			else
			{
				m_sText=GUI.TextField(drawPosition,m_sText,m_nCharNum,Style);
			}
		}
		
	}
}
