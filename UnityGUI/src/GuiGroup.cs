/*
 * Holds child widgets, draws them inside a Unity GUI group and routes hit-tests to them.
 * Registering a child adds it to two lists, one in draw order and one reversed for hit-testing. It
 * also links the child to this group's module, gives it a skin style if it has none, and runs its
 * initialization. OnDraw pushes the group's rectangle onto GuiModule's stack so that the
 * children's alignment resolves against it, draws the children in registration order, then pops
 * it. Hit-tests translate the point into the group's local space and try the last registered child
 * first, since it is drawn on top.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityGUI
{
	public class GuiGroup : GuiBase
	{
		/// <summary>
		/// Later entries are drawn over earlier ones.
		/// </summary>
		private List<GuiBase>	m_DrawList	= new List<GuiBase>(128);			// 绘制列表
		/// <summary>
		/// Inserting at the front means the most recently registered child, the one drawn on top,
		/// is tested first.
		/// </summary>
		private List<GuiBase>	m_CheckList	= new List<GuiBase>(128);			// 鼠标检测列表(检测顺序相反)
		
		public GuiGroup(float x, float y, float width, float height, GUIContent content, GUIStyle style)
			:base(x, y, width, height, content, style)
		{
		}
			
		public override void OnDraw()
		{	
			// A hidden group skips its children as well, whatever their own Show flags.
			if(false == Show)
			{
				return;
			}	
			
			base.OnDraw();
			
			Rect position	= drawPosition;
			
			// Pushed before the children draw and popped after EndGroup. The push and pop must
			// pair up, or later widgets align against the wrong rectangle.
			GuiModule.PushGroupRect(position);
			
			// The overload is chosen by which of Content and Style are set, so either may be null.
			if( null != Content && null != Style)
			{
				GUI.BeginGroup(position, Content, Style);
			}
			else if(null != Content)
			{
				GUI.BeginGroup(position, Content);
			}
			 else if(null != Style)
			{
				GUI.BeginGroup(position, Style);
			}
			 else
			{
				GUI.BeginGroup(position);				
			}

			// Each child gets the begin, draw and end hooks in that order.
			foreach(GuiBase obj in m_DrawList)
			{
				obj.OnBeginDraw();
				obj.OnDraw();
				obj.OnEndDraw();
			}
	
			GUI.EndGroup();
			
			GuiModule.PopGroupRect();
		}
		
		public override GuiBase FindMouseOnGuiObject(ref Vector3 position)
		{
			// Unlike GuiBase, a group does not check isMouse, so a group with isMouse false still
			// passes hits to its children.
			if(false == Show || false == enable)
			{
				return null;
			}

			if(false == drawPosition.Contains(position))
			{
				return null;
			}
			
			// Example: a group drawn at (100, 50) turns the point (130, 70) into (30, 20) before
			// asking its children.
			position.x -= drawPosition.x;
			position.y -= drawPosition.y;
			
			foreach(GuiBase obj in m_CheckList)
			{
				GuiBase sender = obj.FindMouseOnGuiObject(ref position);

				if(null != sender)
				{
					// On a hit the point is left relative to the found widget, so move handlers
					// get local coordinates; only the group that holds the widget converts it.
					if(sender == obj)
					{
						position.x -= sender.drawPosition.x;
						position.y -= sender.drawPosition.y;
					}
					return sender;
				}
			}

			// On a miss the translation is undone, so the caller can test siblings with the point
			// unchanged.
			position.x += drawPosition.x;
            position.y += drawPosition.y;
            
			return null;
		}
        /// <summary>
        /// Sets Show on direct children only; the group's own flag and the grandchildren's flags
        /// stay as they are.
        /// </summary>
        public void OnShow(bool bShowFlag)
        {
            foreach (GuiBase obj in m_DrawList)
            {
                obj.Show = bShowFlag;
            }
        }

		public void RegisterGuiObject(GuiBase obj)						// 注册GUI对象到列表中
		{
			// The draw list appends and the check list prepends, which keeps each list in the
			// reverse order of the other.
			m_DrawList.Add(obj);
			m_CheckList.Insert(0, obj);

			// LinkModule must already be set on this group, since its skin is read next. A child
			// group registered here gets the module before its OnInitialization, so it can pass
			// the module on to its own children.
			obj.LinkModule = LinkModule;
			
			if(null == obj.Style && null != LinkModule.skin)
			{
				obj.SetStyle(LinkModule.skin);
			}
			
			// The virtual hook runs before the delegate. The factory methods below register before
			// they return, so an onInitialization delegate set on their result afterwards does not
			// fire.
			obj.OnInitialization();
			if (obj.onInitialization != null)
				obj.onInitialization();
		}
		
		public void DeleteGuiObject(GuiBase obj)						// 删除一个GUI对象
		{
			// Destroy hooks run while the object is still linked and listed. List.Remove drops
			// only the first match, so an object registered twice keeps one entry in each list.
			obj.OnDestroy();
			if (obj.onDestroy != null)
				obj.onDestroy();

			m_DrawList.Remove(obj);
			m_CheckList.Remove(obj);

			obj.LinkModule = null;
		}
		
		/// <summary>
		/// Each factory builds the widget from its arguments and registers it, so the widget is
		/// linked, styled and initialized when returned.
		/// </summary>
		public GuiLabelText RegisterGuiLableText(string sText, string sTooltips, float x, float y, GUIStyle style, Color color)
		{
			GuiLabelText obj = new GuiLabelText(sText, sTooltips, x, y, style, color);
			RegisterGuiObject(obj);
			return obj;
		}
			
		public GuiLabelImage RegisterGuiLableImage(Texture tex, string sTooltips, float x, float y, GUIStyle style)
		{
			GuiLabelImage obj = new GuiLabelImage(tex, sTooltips, x, y, style);
			RegisterGuiObject(obj);
			return obj;
		}

		public GuiGroup	RegisterGuiGroup(float x, float y, float width, float height, GUIContent content, GUIStyle style)
		{
			GuiGroup obj = new GuiGroup( x, y, width, height, content, style);
			RegisterGuiObject(obj);
			return obj;
		}

		public GuiImage	RegisterGuiImage(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			GuiImage obj = new GuiImage(image, x, y, scalemode, alphablend, imageaspect);
			RegisterGuiObject(obj);
			return obj;
		}

		public GuiAudio	RegisterGuiAudio(AudioSource audio)
		{
			GuiAudio obj = new GuiAudio(audio);
			RegisterGuiObject(obj);
			return obj;
		}

		public GuiImageNumberBox	RegisterImageNumberBox(Texture2D[] list, float x, float y, float numberspace, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			GuiImageNumberBox obj = new GuiImageNumberBox(list, x, y, numberspace, scalemode, alphablend, imageaspect);
			RegisterGuiObject(obj);
			return obj;
		}

		public GuiFrameAnimation	RegisterFrameAnimation(Texture2D[] list, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			GuiFrameAnimation obj = new GuiFrameAnimation(list, x, y, scalemode, alphablend, imageaspect);
			RegisterGuiObject(obj);
			return obj;
		}

        public GuiImageMove RegisterImageMove(float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
        {
            GuiImageMove obj = new GuiImageMove(x, y, scalemode, alphablend, imageaspect);
            RegisterGuiObject(obj);
            return obj;
        }	

		public GuiEdit RegisterGuiEdit(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect, int CharNum, bool IsPassword, GUIStyle style)
		{
			GuiEdit obj = new GuiEdit(image, x, y, scalemode, alphablend, imageaspect, CharNum, IsPassword, style);
			RegisterGuiObject(obj);
			return obj;			
		}
		public GuiRichEdit RegisterGuiRichEdit(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect, int CharNum, GUIStyle style)
		{
			GuiRichEdit obj = new GuiRichEdit(image, x, y, scalemode, alphablend, imageaspect, CharNum, style);
			RegisterGuiObject(obj);
			return obj;			
		}
		public GuiLabelTextDoc	RegisterGuiLableTextDoc(string	sText, string sTooltips, float x, float y, GUIStyle style, Color color, int nLengthNum)
		{
			GuiLabelTextDoc obj = new GuiLabelTextDoc(sText, sTooltips, x, y, style, color, nLengthNum);
			RegisterGuiObject(obj);
			return obj;
		}
		
		public GuiComboBox	RegisterGuiGuiComboBox(string[] sText, float x, float y, float width, float height, ScaleMode scalemode, Color color, float imageaspect, GUIStyle style)
		{
			GuiComboBox obj = new GuiComboBox(sText, x, y, width, height, scalemode, color, imageaspect, style);
			RegisterGuiObject(obj);
			return obj;
		}

		public GuiImagButton RegisterGuiImagButton(Texture2D[] list, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
		{
			GuiImagButton obj = new GuiImagButton(list, x, y, scalemode, alphablend, imageaspect);
			RegisterGuiObject(obj);
			return obj;			
		}

		public GuiButtonText RegisterGuiButtonText(string sText, string sTooltips, float x, float y, GUIStyle style)
		{
			GuiButtonText obj = new GuiButtonText(sText, sTooltips, x, y, style);
			RegisterGuiObject(obj);
			return obj;
		}

        #region GuiHintImage
        public GuiHintImage RegisterGuiHintImage(Texture image, float x, float y, float width, float height, int sumcont, float space)
        {
            GuiHintImage obj = new GuiHintImage(image, x, y, width, height,sumcont,space);
            RegisterGuiObject(obj);
            return obj;
        }
        #endregion
    }
}
