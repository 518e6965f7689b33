/*
 * Flip-book animation over an array of textures. The current frame index picks which texture
 * OnDraw paints, and Width and Height follow that texture's size whenever the frame is set. Frames
 * come either as a whole array in the constructor, or from SetFrames followed by one AddFrame per
 * slot. Play starts timing from Time.time, and each OnDraw advances at most one frame once
 * PlayDelay seconds have passed, so playback also depends on how often OnDraw runs.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiFrameAnimation : GuiBase {
		public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;
		public bool alphaBlend = true;
		public float imageAspect;
		private Texture[] ImageList;
		private int m_nFrame=0;
		public bool IsPlay=false;
		public bool IsLoop;	//正常循环
		public bool IsLoopRange=false; //设置一段的循环
		public int m_nPlayBegin=0; //要循环的开始区
		public int m_nPlayEnd=0;//结束区
		private float PlayFrameTime;
		/// <summary>
		/// Seconds between frames, compared against Time.time.
		/// </summary>
		public float PlayDelay=0.1f;

		public GuiFrameAnimation(float x,float y):base(x, y, 0, 0, null, null)
		{
		}

		public GuiFrameAnimation(float x,float y,ScaleMode scalemode,bool alphablend,float imageaspect):this(x,y)
		{
			scaleMode = scalemode;
			alphaBlend = alphablend;
			imageAspect = imageaspect;
		}

		public GuiFrameAnimation(Texture2D[] list,float x,float y,ScaleMode scalemode,bool alphablend,float imageaspect):this(x, y)
		{
			scaleMode = scalemode;
			alphaBlend = alphablend;
			imageAspect = imageaspect;
			if(list!=null)
			{
				// The array is copied, so replacing entries in the caller's array later does not
				// change the frames.
				ImageList=new Texture2D[list.Length];
				for(int i=0;i<list.Length;i++)
				{
					ImageList[i]=list[i];
				}
				SetFrame(0);
			}
		}

		public void SetFrames(int nFrames)
		{
			// Replaces any previous frames with nFrames empty slots. m_nFrame is not reset, so
			// call SetFrame afterwards if the old index no longer fits.
			ImageList=new Texture[nFrames];
			for(int i=0;i<ImageList.Length;i++)
			{
				ImageList[i]=null;
			}
		}

		public void  AddFrame(int nFrame,Texture image)
		{
			if(nFrame<0||nFrame>=Frames)
			{
				return;
			}
			ImageList[nFrame]=image;
			// Only resizes when the filled slot is the frame currently shown.
			if(m_nFrame==nFrame)
			{
				if(ImageList[m_nFrame]!=null)
				{
					Width=ImageList[m_nFrame].width;
					Height=ImageList[m_nFrame].height;
				}
				else
				{
					Width=0;
					Height=0;
				}
			}
		}

		public Texture GetFrame()
	   {
			return GetFrame(m_nFrame);
	   }

		public Texture GetFrame(int nFrame)
		{
			if (nFrame < 0 || nFrame >= Frames)
			{
				return null;
			}

			return ImageList[nFrame];
		}

		public void SetFrame(int nFrame)
		{
			if (nFrame < 0 || nFrame >= Frames)
			{
				return;
			}
			m_nFrame=nFrame;
			if(ImageList[m_nFrame]!=null)
			{
				Width=ImageList[m_nFrame].width;
				Height=ImageList[m_nFrame].height;
			}
			else
			{
				Width=0;
				Height=0;
			}

			
		}

		public void Play(bool isloop)
		{
			IsPlay=true;
			IsLoop=isloop;
			IsLoopRange=false;
			PlayFrameTime=Time.time;
		}

		public void Play(bool isloop,int nFrameBegin,int nFrameEnd)
		{
			IsPlay=true;
			IsLoopRange=isloop;
			PlayFrameTime=Time.time;
			// On a rejected range, IsPlay and IsLoopRange stay set and the previous range values
			// are kept.
			if(nFrameBegin<0||nFrameBegin>Frames)
			{
				Debug.Log("播放帧动画，帧数越界");
				return;
			}
			if(nFrameEnd<0||nFrameEnd>Frames||nFrameEnd<nFrameBegin) 
			{
				Debug.Log("播放帧动画，帧数越界");
				return;
			}
			m_nPlayBegin=nFrameBegin;
			m_nPlayEnd=nFrameEnd;
		}

		public void Stop()
		{
			IsPlay=false;
		}

		public override void OnDraw()
		{
			if(Show==false) return;
			base.OnDraw();
			Texture image =GetFrame();
			GUI.DrawTexture(drawPosition,image, scaleMode, alphaBlend, imageAspect);
			if(IsPlay&&Time.time-PlayFrameTime>=PlayDelay)
			{
				PlayFrameTime=Time.time;
				if(IsLoopRange)
				{
					// Range mode wraps before it reaches m_nPlayEnd, so the end is exclusive.
					// Example: with begin 2 and end 5 the frames show 2, 3, 4, then 2 again.
					if(Frame+1<m_nPlayEnd)
					{
						Frame++;
					}
					else
					{
						Frame=m_nPlayBegin;
					}
				}
				else
				{
					// Without looping, the animation halts on the last frame while IsPlay stays
					// true.
					if(Frame+1<Frames)
					{
						Frame++;
					}
					else if(IsLoop)
					{
						Frame=0;
					}
				}
			}
		}


		public int Frames
		{ get { if(ImageList!=null) return ImageList.Length; return 0; } }
		public int Frame
		{ get {return m_nFrame;} set {SetFrame(value);} }
	}

		

}
