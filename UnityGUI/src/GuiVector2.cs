/*
 * Holds a scale X and an offset Y with an alignment type; for Normal alignment and auto-size,
 * HandleAlign uses the group size times X plus Y.
 */
using UnityEngine;

namespace UnityGUI
{
	public class GuiVector2
	{
		public float X;
		public float Y;
		
		private GuiAlignType m_Type;
		public GuiAlignType type
		{
			get
			{
				return m_Type;
			}set
			{
				m_Type = value;
			}
		}

		public GuiVector2(float x, float y)
		{
			X = x;
			Y = y;
			type = GuiAlignType.Type_AlignNormal;
		}
		
		/// <summary>
		/// X and Y stay 0 here; only the type matters for Left, Right, Center, Top or Bottom.
		/// </summary>
		public GuiVector2(GuiAlignType guiAlignType)
		{
			type = guiAlignType;
		}
	}
}
