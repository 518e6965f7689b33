using UnityEngine;

namespace UnityGUI
{
	/// <summary>
	/// Drop-down: row 0 shows the current choice and opens the list; rows below are the choices.
	/// </summary>
	public class GuiComboBox : GuiGroup
	{
		public GuiComboBoxItem NowItem;
		public GuiComboBoxItem[] listGUI;
		public string[] listtext;
		public GUIStyle m_style;
		public float listx;
		public float listy;
		public float listwidth;
		public float listheight;
		 
		public bool isOpen;
		public int m_nIndex;
		public string text;

		public GuiBase.OnMouseMessageDelegate	onMouseItemLButtonUp;
		public GuiComboBox(string[] sText, float x, float y, float width, float height, ScaleMode scalemode, Color color, float imageaspect, GUIStyle style)
			:base(x, y, width, height, null, style)
		{
			listtext = sText;
			m_style = style;
			listx = x;
			listy = y;
			listwidth = width;
			listheight = height;
			Width = width;
			// Height spans all choices plus two rows so the open list stays inside the group's
			// clip.
			Height = height * (listtext.Length + 2);
			isOpen = false;
		} 
 
		public override void OnInitialization()
		{
			base.OnInitialization();
			
			// With no texts no rows are made and listGUI stays null.
			if(listtext.Length < 1)
				return;

			// The header row reports -1, so it is told apart from choice 0.
			NowItem = new GuiComboBoxItem(listtext[0], "", 0, 0, m_style, Color.white, this, -1);
			NowItem.Width = listwidth;
			NowItem.Height = listheight;
			RegisterGuiObject(NowItem);
			listGUI = new GuiComboBoxItem[listtext.Length];
			
			for(int i = 0; i < listtext.Length; i++)
			{
				listGUI[i] = new GuiComboBoxItem(listtext[i], "", 0, 0, m_style, Color.white, this, i);
				RegisterGuiObject(listGUI[i]);
				listGUI[i].Width = listwidth;
				listGUI[i].Height = listheight;
				// Choice i is placed i+1 row heights down, below the current row.
				listGUI[i].Valign = new GuiVector2(0, listheight * (i+1));
				listGUI[i].Show = false;
			}

		}
		public void OnMouseItemLButtonUp()
		{
		}
		public void ItemLButtonUp(int nIndex)
		{
			// The header row keeps the current choice.
			if(nIndex >= 0) m_nIndex = nIndex;
			
			// The header row (-1) and choice 0 both toggle the list.
			if(nIndex <= 0)
			{			
				if(isOpen == false)
				{
					for(int i = 0; i < listtext.Length; i++)
					{
						listGUI[i].Show = true;
					}	
				}
				else
				{
					for(int i = 0; i < listtext.Length; i++)
					{
						listGUI[i].Show = false;
					}
					// Closing sets the text of the current choice: choice 0, or the one kept when
					// the header row closes the list.
					NowItem.SetText(listGUI[m_nIndex].Text);
				}
				isOpen = !isOpen;
			}
			else
			{
				isOpen = false;
				NowItem.SetText(listGUI[m_nIndex].Text);
				for(int i = 0; i < listtext.Length; i++)
				{
					listGUI[i].Show = false;
				}
			}
			
			OnMouseItemLButtonUp();
			if (onMouseItemLButtonUp != null)
				onMouseItemLButtonUp();
		}
	}
}
