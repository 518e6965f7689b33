/*
 * Draws an empty GUI.Box as a background at one of three places: the rectangle passed to Draw, a
 * fixed stored rectangle, or the passed rectangle shifted and grown by the stored one.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiBackgroup { 
		private GUIStyle Style;
		private bool IsUsePosition;
		private bool IsUsePositionOffset;
		private Rect Position;
		public GuiBackgroup(GUIStyle style)
		{
			Style=style;
			IsUsePosition=false;
			IsUsePositionOffset=false;
		}
		public GuiBackgroup(GUIStyle style,bool isuseposition,bool isusepositionoffset,Rect position)
		{
			Style=style;
			IsUsePosition=isuseposition;
			IsUsePositionOffset=isusepositionoffset;
			Position=position;
		}
		public void Draw(Rect position)
		{			  
			// If both flags are set, the fixed position wins over offset mode.
			if(IsUsePosition==true)
			{
				position=Position;
			}
			else if(IsUsePositionOffset==true)
			{
				position.x+=Position.x;
				position.y+=Position.y;
				position.width+=Position.width;
				position.height+=Position.height;
			}
			if(Style!=null)
			{
				GUI.Box(position,"",Style);
			}
			else{
				GUI.Box(position,"");
			}
		}
	};
}
