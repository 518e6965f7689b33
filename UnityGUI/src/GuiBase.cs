/*
 * Holds the shared state of every widget: a stored rectangle, the style and content it draws with,
 * optional alignment and auto-size rules, visibility and enable flags, and hook methods paired
 * with delegates. On each draw, OnDraw resolves the alignment rules against the enclosing group's
 * rectangle from GuiModule. It writes the result back into the stored rectangle, keeps it as
 * drawPosition, then paints the background. Hit-testing reads that last drawn rectangle, so
 * FindMouseOnGuiObject can find a widget only after it has been drawn once. Subclasses override
 * the hooks and call base.OnDraw first so drawPosition is current before they paint.
 */
using UnityEngine;

namespace UnityGUI
{
	public class GuiBase
	{
		/// <summary>
		/// Set by GuiGroup.RegisterGuiObject to the group's own module, and set to null by
		/// DeleteGuiObject.
		/// </summary>
		public GuiModule		LinkModule;							// 自身所在的模块指针
		
		/// <summary>
		/// Also receives the aligned result after each draw, so X, Y, Width and Height read back
		/// the last resolved layout.
		/// </summary>
		protected Rect 			m_Position;							// 绘制前的尺寸位置
		protected Rect			m_DrawPosition;						// 绘制时的尺寸位置	

		public    GUIStyle		Style;								// 对象的样式
		public    GUIContent	Content;							// 对象的内容

		public GuiVector2		Halign;								// 水平对齐
		public GuiVector2		Valign;								// 垂直对齐
		public GuiVector2		AutoWidth;							// 自动适应宽度
		public GuiVector2		AutoHeight;							// 自动适应高度

		/// <summary>
		/// A hidden widget is skipped both when drawing and when hit-testing.
		/// </summary>
		public bool				Show = true;						// 是否显示
		/// <summary>
		/// Only the GuiBase hit-test checks this flag; GuiGroup's override ignores it.
		/// </summary>
		public bool				isMouse = true;						// 是否支持鼠标touch事件
		private bool			m_Enable = true;					// 是否有效(只有有效的时候才能touch)

		public GuiBackgroup		BackgroupSeting;					// 背固设置
		
		/// <summary>
		/// Zero-sized until the first OnDraw, and Unity's Rect.Contains is false for an empty
		/// rectangle, so a widget that has never been drawn is never hit.
		/// </summary>
		public Rect				drawPosition							// 绘制位置
		{
			get	{	return m_DrawPosition;				}
		}

    	// 以下是相关辅助参数定义
    	public delegate void OnInitializationMessageDelegate();
    	public delegate void OnEnableMessageDelegate();		
		public delegate void OnMouseMessageDelegate();
    	public delegate void OnMouseMessagePositionDelegate(ref Vector3 position);

    	// 创建时候通知
		public OnInitializationMessageDelegate	onInitialization;
    	// 销毁时候通知
    	public OnInitializationMessageDelegate	onDestroy;
    	
    	public OnEnableMessageDelegate 			onDisable;
    	public OnEnableMessageDelegate 			onEnable;

    	public OnMouseMessageDelegate			onMouseIn;
    	public OnMouseMessageDelegate			onMouseOut;

    	public OnMouseMessageDelegate			onMouseLButtonDown;
    	public OnMouseMessageDelegate			onMouseLButtonUp;
    	public OnMouseMessageDelegate			onMouseLButton;

    	public OnMouseMessageDelegate			onMouseRButtonDown;
    	public OnMouseMessageDelegate			onMouseRButtonUp;
    	public OnMouseMessageDelegate			onMouseRButton;
    	
    	public OnMouseMessagePositionDelegate	onMouseMove;
    	
    	
		public float X
		{
			get		{	return m_Position.x;			}
			set		{	m_Position.x = value;			}
		}

		public float Y
		{
			get		{	return m_Position.y;			}
			set		{	m_Position.y = value;			}
		}

		public float Width
		{
			get		{	return m_Position.width;			}
			set		{	m_Position.width = value;			}
		}

		public float Height
		{
			get		{	return m_Position.height;			}
			set		{	m_Position.height = value;			}
		}

		public string Tooltips
		{
			get
            {
                // Without Content the getter gives an empty string and the setter does nothing.
                if( null != Content )
                {
				    return Content.tooltip;
                }
                
                return "";
			}
			set
            {    
                if( null != Content )
                {
				    Content.tooltip = value;                   
                }
			}
		}

		public bool enable
		{
			get											// 无效状态判断
			{ 
				return m_Enable;
			}
			set											// 设置有效、无效激活函数
			{
				// Setting the current value again returns early, so the hooks run only on a real
				// change.
				if(m_Enable == value)
				{
					return;
				}

				m_Enable = value;

				// In both directions the virtual hook runs before the delegate.
				if(m_Enable == true)
				{
					OnEnable();
					if (onEnable != null)
						onEnable();
				}
				 else
				{
					OnDisable();
					if (onDisable != null)
						onDisable();
				}
			}
		}
		public GuiBase(float x, float y, float width, float height, GUIContent content, GUIStyle style)
		{
			m_Position	= new Rect(x, y, width, height);

			Content		= content;
			Style		= style;
		}

		public void CalcSize()													// 自动设置宽度
		{
			CalcSize(0.0f);
		}
		
		public void CalcSize(float fixedWidth)									// 自动设置高度
		{
			// Without a style or content the current size is left as it is.
			if(null == Style || null == Content)
			{
				return;
			}

			Vector2 vec;

			// Zero means no fixed width, so the style's natural size is used. Any other value
			// keeps that width and asks the style for the height that wraps to it: 200 gives Width
			// 200 and whatever height the content needs at that width.
			if(fixedWidth == 0.0f)
			{
				vec = Style.CalcSize(Content);
			}
			else
			{
				vec.x = fixedWidth;
				vec.y = Style.CalcHeight(Content, fixedWidth);
			}
			
			Width	= vec.x;
			Height	= vec.y;
		}

		/// <summary>
		/// GuiGroup.RegisterGuiObject calls this when the widget has no Style and the module has a
		/// skin; subclasses pick their style from the skin.
		/// </summary>
		public virtual void SetStyle(GUISkin skin)
		{
		
		}

		/// <summary>
		/// Resizes to the new style's natural size, replacing any width set before.
		/// </summary>
		public void SetStyle(GUIStyle style)
		{
			Style = style;
			CalcSize();
		}
		
		public void SetContent(GUIContent content)
		{
			Content = content;
			CalcSize();
		}

		public void SetHalign(GuiVector2 pos)
		{
			Halign = pos;
		}

		public void SetValign(GuiVector2 pos)
		{
			Valign = pos;
		}

		private void HandleAlign(ref Rect position)
		{
			// With no rule set, the stored rectangle is used unchanged.
			if(null == Halign && null == Valign && null == AutoWidth && null == AutoHeight)
			{
				return;
			}

			Rect groupRect;
			
			// The enclosing GuiGroup.OnDraw pushes this rectangle. Children draw inside
			// GUI.BeginGroup, so all positions here are relative to that group's top-left corner.
			GuiModule.GetGroupRect(out groupRect);
			
			// Sizes are resolved before the position so that center, right and bottom alignment
			// use the new size. Example: group width 800 and AutoWidth (0.5, -20) give width 380;
			// Halign Center then gives x = 400 - 190 = 210.
			if(null != AutoWidth)
			{
				position.width = groupRect.width * AutoWidth.X + AutoWidth.Y;
			}

			if(null != AutoHeight)
			{

				position.height = groupRect.height * AutoHeight.X + AutoHeight.Y;
			}

			if(null != Halign)
			{
				// Normal scales the group width by X and adds Y, so (0.25, 10) on width 800 gives
				// x = 210. The result is written back on each draw, so setting X directly has no
				// lasting effect while Halign is set.
				if(Halign.type == GuiAlignType.Type_AlignNormal)										// 正常水平平移
				{
					position.x = groupRect.width * Halign.X + Halign.Y;
				}
				else if(Halign.type == GuiAlignType.Type_AlignLeft)										// 水平左对齐
				{
					position.x = 0.0f;
				}
				else if(Halign.type == GuiAlignType.Type_AlignCenter)									// 水平居中对齐
				{
					position.x = groupRect.width * 0.5f - position.width / 2.0f;
				}
				else if(Halign.type == GuiAlignType.Type_AlignRight)									// 水平右对齐
				{
					position.x = groupRect.width - position.width;
				}
				else	
				{
					// Horizontally only Normal, Left, Center and Right are accepted; any other
					// type, such as Top, throws.
					throw new System.Exception("Halign Type Err!");
				}
			}

			if(null != Valign)
			{
				if(Valign.type == GuiAlignType.Type_AlignNormal)										// 正常垂直平移
				{
					position.y = groupRect.height * Valign.X + Valign.Y;
				}
				else if(Valign.type == GuiAlignType.Type_AlignTop)										// 垂直顶端对齐
				{
					position.y = 0.0f;
				}
				else if(Valign.type == GuiAlignType.Type_AlignCenter)									// 垂直居中对齐
				{
					position.y = groupRect.height * 0.5f - position.height / 2.0f;
				}
				else if(Valign.type == GuiAlignType.Type_AlignBottom)									// 垂直底端对齐
				{
					position.y = groupRect.height - position.height;
				}
				else
				{
					// Vertically only Normal, Top, Center and Bottom are accepted; a horizontal
					// type such as Left throws here.
					throw new System.Exception("Valign Type Err!");
				}
			}
		}

		/// <summary>
		/// Computes the aligned rectangle without storing it.
		/// </summary>
		protected void GetDrawPosition(out Rect position)
		{
			position = m_Position;
			HandleAlign(ref position);
		}

		protected void GetDrawPositionDraw(out Rect position)
		{
			position = m_Position;
			HandleAlign(ref position);

			// Storing the result makes the resolved layout the new base, so the next pass starts
			// from the last aligned values.
			m_Position = position;
		}
		 
		public virtual void OnBeginDraw()
		{
		}
		
		public virtual void OnDraw()
		{
			// The out argument is the field itself, so drawPosition holds the aligned rectangle
			// before the background is drawn beneath whatever the subclass paints next.
			GetDrawPositionDraw(out m_DrawPosition);

			if(null != BackgroupSeting)
			{
				BackgroupSeting.Draw(drawPosition);
			}
		}

		public virtual void OnEndDraw()
		{
		}

		public virtual void OnInitialization()
		{
		}

		public virtual void OnDestroy()
		{
		}

		protected virtual void OnDisable()
		{
		}

		protected virtual void OnEnable()
		{
		}

		/// <summary>
		/// The point is in the parent group's local coordinates, the same space as drawPosition. A
		/// widget returns itself when it is shown, enabled, accepts the mouse and lies under the
		/// point.
		/// </summary>
		public virtual GuiBase FindMouseOnGuiObject(ref Vector3 position)
		{
			if(false == Show || false == enable)
			{
				return null;
			}

			if(false == isMouse)
			{
				return null;
			}

			if(false == drawPosition.Contains(position))
			{
				return null;
			}

			return this;
		}

		/// <summary>
		/// Empty hooks for subclasses to override; GuiComboBoxItem overrides OnMouseLButtonUp.
		/// </summary>
		public virtual void OnMouseIn()
		{
		}

		public virtual void OnMouseOut()
		{
		}

		public virtual void OnMouseLButtonDown()
		{
		}

		public virtual void OnMouseLButtonUp()
		{
		}

		public virtual void OnMouseLButton()
		{
		}

		public virtual void OnMouseRButtonDown()
		{
		}

		public virtual void OnMouseRButtonUp()
		{
		}

		public virtual void OnMouseRButton()
		{
		}

		public virtual void OnMouseMove(ref Vector3 position)
		{
		}
	}	
}
