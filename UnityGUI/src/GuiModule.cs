/*
 * A MonoBehaviour that hosts a tree of GUI objects under one root GuiGroup and drives it from
 * Unity's OnGUI callback. Awake sizes the root to the screen and initializes it. Each OnGUI call
 * applies colors, depth and skin, pushes the screen rectangle on a static stack, runs begin-draw,
 * draw and end-draw on the root, then pops. After drawing, when isSupportMouse is set, it
 * hit-tests the mouse against the tree and sends enter, leave, move and button events to the
 * objects it tracks. The Register and Delete methods only forward to the root group.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiModule : MonoBehaviour{
		public int depth;                       //gui depth 
		public GUISkin skin;					//gui skin
		public Color backgroundColor = Color.white;
		public Color color = Color.white;
		public Color contentColor = Color.white;
		private bool m_Enable = true;
		private GuiGroup m_GuiGroup = new GuiGroup(0, 0, 0, 0, null, null);
		public GuiGroup mainGroup{get{return m_GuiGroup;}}
		public bool isSupportMouse=false;		//鼠标是否可用
		public const int GROUPRECTSTACKSIZE=64;
		/// <summary>
		/// Static, so the stack and its index are shared by every GuiModule instance; pushes and
		/// pops must stay balanced within a draw pass.
		/// </summary>
		public static Rect[] m_GroupRectStack=new Rect[GROUPRECTSTACKSIZE];
		/// <summary>
		/// -1 means the stack is empty; otherwise this is the index of the top entry.
		/// </summary>
		public static int m_nGroupRectIndex=-1;
		private GuiBase mouseOnGuiObject=null;     //鼠标所在的objct
		private GuiBase mouseLButtonObject=null;   //鼠标左键在object
		private GuiBase mouseRButtonObject=null;   //鼠标右键在object

		public bool isEnabled{set{m_Enable=value;}
		get{return m_Enable;}}

		public static void PushGroupRect(Rect rect)
		{	
			// The index grows even past capacity, so that pops stay balanced; entries beyond 64
			// are not stored.
			m_nGroupRectIndex++;
			if(m_nGroupRectIndex<GROUPRECTSTACKSIZE)
			{
				m_GroupRectStack[m_nGroupRectIndex]=rect;
			}
		}

		public static void PopGroupRect()
		{
			m_nGroupRectIndex--;
		}

		public static void GetGroupRect(out Rect rect)
		{
			// With more than 64 rectangles pushed, the caller gets an empty rectangle instead of
			// the real one. The index must be at least 0, so call this only between a push and its
			// pop.
			if(m_nGroupRectIndex<GROUPRECTSTACKSIZE)
			{
				rect=m_GroupRectStack[m_nGroupRectIndex];
			}
			else
			{
				rect=new Rect(0,0,0,0);
			}
		}
		
		void Awake()
		{
			Initialization();
		}
        protected virtual void Initialization()
        {
			m_GuiGroup.isMouse=false;
			m_GuiGroup.X=0;
			m_GuiGroup.Y=0;
			// The root takes the screen size read at Awake; it is not resized here if the screen
			// changes later.
			m_GuiGroup.Width=Screen.width;
			m_GuiGroup.Height=Screen.height;
		    // The link is set before OnInitialization runs, so it is already in place during
		    // initialization.
		    m_GuiGroup.LinkModule=this;
			m_GuiGroup.OnInitialization();
			if(m_GuiGroup.onInitialization!=null)
			{
				m_GuiGroup.onInitialization();
			}
        }
         
        protected virtual void OnDestroy()
		{
			m_GuiGroup.OnDestroy();
			if(m_GuiGroup.onDestroy!=null)
			{
				m_GuiGroup.onDestroy();
			}
        }
		
		protected virtual void OnBeginDraw()
		{
			GUI.backgroundColor = backgroundColor;
			GUI.color = color;
			GUI.contentColor = contentColor;
			GUI.depth = depth;
			// This uses the MonoBehaviour enabled flag, not isEnabled, which only gates mouse
			// handling.
			GUI.enabled = enabled;
			if(skin != null)
			{
				GUI.skin = skin;
			}
			// The screen rectangle is the outermost entry, matched by the pop in OnEndDraw.
			PushGroupRect(new Rect(0,0,Screen.width,Screen.height));
			mainGroup.OnBeginDraw();
		}

        protected virtual void OnDraw()
		{
			mainGroup.OnDraw();
        }

        protected virtual void OnEndDraw()
		{
			m_GuiGroup.OnEndDraw();
			PopGroupRect();
        }

		private GuiBase FindMouseOnGuiObject(ref Vector3 position)
		{
			return mainGroup.FindMouseOnGuiObject(ref position);
		}

		private void HandleMouseOnGuiObject()
		{
			if(isEnabled==false) return;
			Vector3 mousePosition=Input.mousePosition;
			GuiBase newMouseOnObject=null;
			// Input.mousePosition has its origin at the bottom left, while IMGUI rectangles start
			// at the top left, so y is flipped. Example: with a screen height of 600, mouse y 100
			// becomes 500.
			mousePosition.y=Screen.height-mousePosition.y;
			Vector3 position=mousePosition;
			// Outside the screen nothing is hit, so the hovered object, if any, gets a leave
			// event.
			if(mousePosition.x>=0&&mousePosition.x<=Screen.width&&mousePosition.y>=0&&mousePosition.y<=Screen.height)
			{
				// position is passed by ref, so the search may change it, and the changed value is
				// what OnMouseMove receives.
				newMouseOnObject=FindMouseOnGuiObject(ref position);
			}
			// Enter and leave fire only when the hovered object changes: the old one gets leave
			// first, then the new one gets enter.
			if(mouseOnGuiObject!=newMouseOnObject)
			{
				if(mouseOnGuiObject!=null)
				{
					mouseOnGuiObject.OnMouseOut();
					if(mouseOnGuiObject.onMouseOut!=null)
					{
						mouseOnGuiObject.onMouseOut();
					}
				}
				mouseOnGuiObject=newMouseOnObject;
				if(mouseOnGuiObject!=null)
				{
					mouseOnGuiObject.OnMouseIn();
					if(mouseOnGuiObject.onMouseIn!=null)
					{
						mouseOnGuiObject.onMouseIn();
					}
				}
			}
			if(mouseOnGuiObject!=null)
			{
				mouseOnGuiObject.OnMouseMove(ref position);
				if(mouseOnGuiObject.onMouseMove!=null)
				{
					mouseOnGuiObject.onMouseMove(ref position);
				}
			}

			// A press captures the hovered object, and later up and held events go to that object
			// even if the mouse has moved off it. A press on an object that is already captured
			// sends no second down event. Only one of down, up or held is handled per call.
			if(Input.GetMouseButtonDown(0))
			{
				if(mouseLButtonObject!=mouseOnGuiObject)
				{
					mouseLButtonObject=mouseOnGuiObject;
					if(mouseLButtonObject!=null)
					{
						mouseLButtonObject.OnMouseLButtonDown();
						if(mouseLButtonObject.onMouseLButtonDown!=null)
						{
							mouseLButtonObject.onMouseLButtonDown();
						}
					}
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				if(mouseLButtonObject!=null)
				{
					mouseLButtonObject.OnMouseLButtonUp();
					if(mouseLButtonObject.onMouseLButtonUp!=null)
					{
						mouseLButtonObject.onMouseLButtonUp();
					}
					// Releasing clears the capture, so the next press sends down again.
					mouseLButtonObject=null;
				}
			}
			else if(Input.GetMouseButton(0))
			{
				// Held events follow only while an object is captured; a press that began over
				// nothing produces none.
				if(mouseLButtonObject!=null)
				{
					mouseLButtonObject.OnMouseLButton();
					if(mouseLButtonObject.onMouseLButton!=null)
					{
						mouseLButtonObject.onMouseLButton();
					}
				}
			}

			// The right button uses the same capture rules as the left, tracked separately in
			// mouseRButtonObject.
			if(Input.GetMouseButtonDown(1))
			{
				if(mouseRButtonObject!=mouseOnGuiObject)
				{
					mouseRButtonObject=mouseOnGuiObject;
					if(mouseRButtonObject!=null)
					{
						mouseRButtonObject.OnMouseRButtonDown();
						if(mouseRButtonObject.onMouseRButtonDown!=null)
						{
							mouseRButtonObject.onMouseRButtonDown();
						}
					}
				}
			}
			else if(Input.GetMouseButtonUp(1))
			{
				if(mouseRButtonObject!=null)
				{
					mouseRButtonObject.OnMouseRButtonUp();
					if(mouseRButtonObject.onMouseRButtonUp!=null)
					{
						mouseRButtonObject.onMouseRButtonUp();
					}
					mouseRButtonObject=null;
				}
			}
			else if(Input.GetMouseButton(1))
			{
				if(mouseRButtonObject!=null)
				{
					mouseRButtonObject.OnMouseRButton();
					if(mouseRButtonObject.onMouseRButton!=null)
					{
						mouseRButtonObject.onMouseRButton();
					}
				}
			}
		}
		void OnGUI() 
		{
			OnBeginDraw();
			OnDraw();
			OnEndDraw();
			// OnGUI can run more than once per frame, so held-button events may fire several times
			// in one frame, while the capture checks keep down and up to one each.
			if(isSupportMouse==true)
			{
				HandleMouseOnGuiObject();
			}
		}

		public void OnShow(bool bShowFlag)
		{
			m_GuiGroup.OnShow(bShowFlag);
		}

		public void RegisterGuiObject(GuiBase obj)
		{
			mainGroup.RegisterGuiObject(obj);
		}

		public void DeleteGuiObject(GuiBase obj)
		{
			mainGroup.DeleteGuiObject(obj);
		}

		public GuiLabelText RegisterGuiLableText(string sText,string sTooltips,float x, float y, GUIStyle style,Color color)
		{
			return mainGroup.RegisterGuiLableText(sText,sTooltips,x,y,style,color);
		}

		public GuiLabelImage RegisterGuiLableImage(Texture tex, string sTooltips, float x, float y, GUIStyle style)
		{
			return mainGroup.RegisterGuiLableImage(tex,sTooltips,x,y,style);
		}
		
		public GuiGroup RegisterGuiGroup(float x, float y, float width, float height, GUIContent content, GUIStyle style)
		{
			return mainGroup.RegisterGuiGroup(x,y,width,height,content,style);
		}

		public GuiImage RegisterGuiImage(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			return mainGroup.RegisterGuiImage(image,x,y,scalemode,alphablend,imageaspect);
		}

		public GuiAudio RegisterGuiAudio(AudioSource audio)
		{
			return mainGroup.RegisterGuiAudio(audio);
		}

		public GuiImageNumberBox RegisterImageNumberBox(Texture2D[] list,float x,float y,float numberspace,ScaleMode scalemode,bool alphablend,float imageaspect)
		{
			return mainGroup.RegisterImageNumberBox(list,x,y,numberspace,scalemode,alphablend,imageaspect);
		}
		
		public GuiFrameAnimation RegisterFrameAnimation(Texture2D[] list,float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			return mainGroup.RegisterFrameAnimation(list,x,y,scalemode,alphablend,imageaspect);
		}

		public GuiImageMove RegisterImageMove(float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			return mainGroup.RegisterImageMove(x,y,scalemode,alphablend,imageaspect);
		}
	
		public GuiEdit RegisterGuiEdit(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect,int CharNum,bool IsPassword,GUIStyle style)
		{
			return mainGroup.RegisterGuiEdit(image,x,y,scalemode,alphablend,imageaspect,CharNum,IsPassword,style);
		}

		public GuiRichEdit RegisterGuiRichEdit(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect,int CharNum,GUIStyle style)
		{
			return mainGroup.RegisterGuiRichEdit(image,x,y,scalemode,alphablend,imageaspect,CharNum,style);
		}

		public GuiComboBox RegisterGuiGuiComboBox(string[] sText,float x,float y,float width,float height,ScaleMode scalemode,Color color,float imageaspect,GUIStyle style)
		{
			return mainGroup.RegisterGuiGuiComboBox(sText, x,y, width, height, scalemode, color, imageaspect, style);
		}

		public GuiLabelTextDoc RegisterGuiLableTextDoc(string sText, string sTooltips, float x, float y, GUIStyle style, Color color,int nLengthNum)
		{
			return mainGroup.RegisterGuiLableTextDoc(sText,sTooltips,x,y,style,color,nLengthNum);
		}

		public GuiImagButton RegisterGuiImagButton(Texture2D[] list, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			return mainGroup.RegisterGuiImagButton(list,x,y,scalemode,alphablend,imageaspect);
		}

		public GuiButtonText RegisterGuiButtonText(string sText, string sTooltips, float x, float y, GUIStyle style)
		{
			return mainGroup.RegisterGuiButtonText(sText,sTooltips,x,y,style);
		}

		public GuiHintImage RegsiterGuiHintImage(Texture image, float x, float y, float width, float height, int sumcont, float space)
		{
			return mainGroup.RegisterGuiHintImage(image,x,y,width,height,sumcont,space);
		}

	}
}
