/*
 * Shows a number as a row of digit textures. The ten textures passed in are indexed by digit
 * value. SetShowNumber maps each character of a string to one of them and sets Width and Height to
 * the row's size, and OnDraw draws them left to right.
 */
using System;
using UnityEngine;

namespace UnityGUI{
	public class GuiImageNumberBox : GuiBase {
		public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;
		public bool alphaBlend = true;
		public float imageAspect;
		private Texture2D[] imageList=new Texture2D[10];
		private Texture2D[] showImageList=new Texture2D[10];
		private int showImageNumberCount=0;	//显示数字的位数
		public string showNumberString="";
		public float numberSpace;

		public GuiImageNumberBox(Texture2D[] list,float x,float y,float numberspace):base(x, y, 0, 0, null, null)
		{
			numberSpace=numberspace;
			for(int i=0;i<imageList.Length;i++)
			{
				// list must hold at least ten textures, element 0 for digit 0 through element 9.
				imageList[i]=list[i];
			}
		}

		public GuiImageNumberBox(Texture2D[] list,float x,float y,float numberspace,ScaleMode scalemode,bool alphablend,float imageaspect):this(list,x,y,numberspace)
		{
			scaleMode = scalemode;
			alphaBlend = alphablend;
			imageAspect = imageaspect;
		}

		public void SetShowNumber(string sNumberString)
		{
			// At most ten characters fit, the size of showImageList; a longer string throws before
			// any state changes.
			if(sNumberString.Length>showImageList.Length)
			{
				throw new System.Exception("number string overflow!");
			}
			showNumberString =sNumberString;
			showImageNumberCount = showNumberString.Length;
			int converted;
			for(int i = 0; i < showImageNumberCount; i++)
			{
				// Characters must be '0' to '9'. For example, '7' - '0' is 7, which picks
				// imageList[7].
				converted = showNumberString[i] - '0';
				showImageList[i] = imageList[converted];
			}
			float width=0.0f;
			float height=0.0f;
			for(int i = 0; i < showImageNumberCount; i++)
			{

				// numberSpace is added after every digit, including the last one, and height is
				// that of the tallest digit.
				width+=showImageList[i].width;
				width+=numberSpace;
				if(height<showImageList[i].height)
				{
					height=showImageList[i].height;
				}
			}
			Width=width;
			Height=height;
		}
		public override void OnDraw()
		{
			if(Show==false) return;
			base.OnDraw();

			if(showImageNumberCount==0)
			{
				return;
			}

			Rect currRect = drawPosition;
			for(int i = 0; i < showImageNumberCount; i++)
			{
				currRect.width=showImageList[i].width;
				currRect.height=showImageList[i].height;
				GUI.DrawTexture(currRect,showImageList[i], scaleMode, alphaBlend, imageAspect);
				currRect.x+=currRect.width;
				currRect.x+=numberSpace;
			}
		}
	}
}
