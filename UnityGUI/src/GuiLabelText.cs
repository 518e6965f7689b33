/*
 * Draws a text label tinted with its own color and sizes it to fit its text. GuiComboBoxItem is a
 * label that reports left-button releases to its combo box along with its own index.
 */
using UnityEngine;

namespace UnityGUI
{	
	public class GuiLabelText : GuiBase
	{
        public string Text
        {
            get
            {
                if (null != Content)
                {
                    return Content.text;
                }

                return "";
            }
            set
            {
                SetText(value);
            }
        }
		public 	Color	textColor	= Color.white;

		public GuiLabelText(float x, float y, GUIContent content, GUIStyle style, Color color)
			:base(x, y, 0.0f, 0.0f, content, style)
		{
			textColor = color;
		}
		
		public GuiLabelText(string sText, string sTooltips, float x, float y, GUIStyle style, Color color)
            :base(x, y, 0.0f, 0.0f, null, style)
        {
			Content = new GUIContent(sText, sTooltips);
			textColor = color;
			CalcSize();
		}
			
		/// <summary>
		/// Creates content without a tooltip when none exists, then resizes to fit the new text.
		/// </summary>
		public void SetText(string sText)
		{
			if(null != Content)
			{
				Content.text = sText;
			}
			else
			{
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
			if(false == Show)
			{
				return;
			}	
			
			base.OnDraw();
			
			// The previous content color is restored after drawing, so the tint does not carry
			// over to later widgets.
			Color	srcColor	= GUI.contentColor;
			
			GUI.contentColor 	= textColor;
			if(null != Style)
			{
				GUI.Label(drawPosition, Content, Style);
			}
			else
			{
				GUI.Label(drawPosition, Content);
			}
				
			GUI.contentColor	= srcColor;
		}
	}


	public class GuiComboBoxItem : GuiLabelText
	{
		public GuiComboBox m_ParentObj;
		public int m_nIndex;
		public GuiComboBoxItem(string sText, string sTooltips, float x, float y, GUIStyle style, Color color,GuiComboBox parent, int nIndex)
            :base(sText, sTooltips, x, y, style, color)
		{
			m_ParentObj = parent;
			m_nIndex = nIndex;
		}

		public override void OnMouseLButtonUp()
		{
			// Sends the item's index, -1 for the header row, so the combo box can tell which row
			// was released.
			m_ParentObj.ItemLButtonUp(m_nIndex);
		}

	}
}
