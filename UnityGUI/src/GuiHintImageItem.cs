/*
 * One cell of a GuiHintImage. It keeps its parent and its index, and after the normal image mouse
 * handling it forwards left-button down and up to the parent along with that index.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiHintImageItem : GuiImage {
	
		public GuiHintImageItem(Texture image, float x, float y,float width,float height,GuiHintImage Obj,int num) : base(image,x,y)
		{
			m_ParentObj=Obj;
			m_nIndex=num;
			Width=width;
			Height=height;
		}
		public override void OnMouseLButtonUp() 
		{
			base.OnMouseLButtonUp();
			m_ParentObj.ItemLButtonUp(m_nIndex);
		}
		public override void OnMouseLButtonDown() 
		{
			base.OnMouseLButtonDown();
			m_ParentObj.ItemMouseDown(m_nIndex);
		}
		public GuiHintImage m_ParentObj=null;
		public int m_nIndex;

	}
}
