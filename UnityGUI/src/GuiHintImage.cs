/*
 * A row of sumcont equally sized image cells, laid out left to right with hintSpace between them.
 * Each cell is a GuiHintImageItem registered as a child during OnInitialization. A click on a cell
 * comes back through ItemMouseDown or ItemLButtonUp, which record the cell index in m_nIndex
 * before calling the public delegates.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiHintImage : GuiGroup {
		public GuiHintImageItem[] ListGUI;
		public float ListX;
		public float ListY;
		public float ListWidth;
		public float LsitHeight;
		public float hintSpace;
		public Texture imagehint;//使用图片来提示
		public int m_nIndex;

		public GuiBase.OnMouseMessageDelegate onMouseItemLButtonUp;
		public GuiBase.OnMouseMessageDelegate onMouseItemLButtonDown;

		public GuiHintImage(Texture image, float x, float y,float width,float height,int sumcont,float space) : base(x,y,width,height,null,null)
		{
			imagehint=image;
			ListX=x;
			ListY=Y;
			ListWidth=width;
			LsitHeight=height;
			hintSpace=space;
			// Example: width 40, space 5 and sumcont 3 give a group width of 135, which counts a
			// gap after the last cell too.
			Width=(width+space)*sumcont;
			Height=height;
			ListGUI=new GuiHintImageItem[sumcont];
		}
		public override void OnInitialization() 
		{
			base.OnInitialization();
			if(ListGUI.Length<1)
			{
				return;
			}

			for(int i=0;i<ListGUI.Length;i++)
			{
				ListGUI[i]=new GuiHintImageItem(imagehint,0,0,ListWidth,LsitHeight,this,i);
				this.RegisterGuiObject(ListGUI[i]);

				ListGUI[i].Width=ListWidth;
				ListGUI[i].Height= LsitHeight;
				// Cell i starts i cells plus gaps in from the left edge.
				ListGUI[i].Halign=new GuiVector2(0,(ListWidth+hintSpace)*i);
				ListGUI[i].Show=true;
			}
		}

		public void OnMouseItemLButtonUp()
		{

		}

		public void OnMouseItemLButtonDown()
		{
		}

		public void ItemMouseDown(int nIndex)
		{
			// The index is stored first, so a delegate handler can read which cell was pressed.
			m_nIndex=nIndex;
			OnMouseItemLButtonDown();
			if(onMouseItemLButtonDown!=null)
			{
				onMouseItemLButtonDown();
			}
		}
		public void ItemLButtonUp(int nIndex)
		{
			m_nIndex=nIndex;
			OnMouseItemLButtonUp();
			if(onMouseItemLButtonUp!=null)
			{
				onMouseItemLButtonUp();
			}
		}
	}
}
