/*
 * Turns the frame-animation base into a four-state image button. Each state (normal, mouse-in,
 * pressed, disabled) is held as one frame, and the current state is simply the current frame
 * index. SetButtonImage stores images and GetButtonImage reads them back. OnInitialization resets
 * the state to normal and hooks enable, disable and mouse events, each of which switches the shown
 * frame. The mouse handlers do nothing while the button is disabled.
 */
using System;
using UnityEngine;

namespace UnityGUI
{
    /// <summary>
    /// Gui Image Button
    /// </summary>
    public class GuiImagButton : GuiFrameAnimation
    {
        /// <summary>
        /// Normal
        /// </summary>
        public Texture2D imageNormal
        {
            set
            {
                SetButtonImage(GuiImageButtonImageIndex.Index_Normal, value);
            }
            get
            {
                return GetButtonImage(GuiImageButtonImageIndex.Index_Normal);
            }
        }
        /// <summary>
        /// MouseIn
        /// </summary>
        public Texture2D imageMouseIn
        {
            set
            {
                SetButtonImage(GuiImageButtonImageIndex.Index_MouseIn, value);
            }
            get
            {
                return GetButtonImage(GuiImageButtonImageIndex.Index_MouseIn);
            }
        }
        /// <summary>
        /// LButton
        /// </summary>
        public Texture2D imageLButton
        {
            set
            {
                SetButtonImage(GuiImageButtonImageIndex.Index_LButton, value);
            }
            get
            {
                return GetButtonImage(GuiImageButtonImageIndex.Index_LButton);
            }
        }
        /// <summary>
        /// Disable
        /// </summary>
        public Texture2D imageDisable
        {
            set
            {
                SetButtonImage(GuiImageButtonImageIndex.Index_Disable, value);
            }
            get
            {
                return GetButtonImage(GuiImageButtonImageIndex.Index_Disable);
            }
        }
        /// <summary>
        /// No separate state is stored: the enum is cast to and from Frame, so setting
        /// Index_LButton shows whatever image was added under that same index.
        /// </summary>
        public GuiImageButtonImageIndex buttonStatus
        {
            set
            {
                this.Frame = (int)value;
            }
            get
            {
                return (GuiImageButtonImageIndex)Frame;
            }
        }

        public GuiImagButton(float x, float y)
            : base(x, y)
        {
        }
        public GuiImagButton(float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
            : base(x, y, scalemode, alphablend, imageaspect)
        {
        }
        public GuiImagButton(Texture2D[] list, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
            : base(x, y, scalemode, alphablend, imageaspect)
        {
            // With a null list no frames are set here; the slots are created later by
            // SetButtonImage or OnInitialization.
            if (list != null)
            {
                // A list of other than four throws; entries are taken in the order normal, mouse-in,
                // pressed, disabled.
                if (list.Length != (int)GuiImageButtonImageIndex.Index_Count)
                    throw new Exception("button image list err!");
                // These go through the property setters, so the first assignment allocates the
                // Index_Count slots before any image is placed.
                this.imageNormal = list[0];
                this.imageMouseIn = list[1];
                this.imageLButton = list[2];
                this.imageDisable = list[3];
            }
        }
        /// <summary>
        /// 设置指定状态图像
        /// </summary>
        /// <param name="index">按钮状态</param>
        /// <param name="image">图片</param>
        public void SetButtonImage(GuiImageButtonImageIndex index, Texture2D image)
        {
            // Slots are allocated only while none exist, always Index_Count of them, so images may
            // be set in any order and each lands at its enum index; later calls never resize the
            // list.
            if (Frames == 0) SetFrames((int)GuiImageButtonImageIndex.Index_Count);
            AddFrame((int)index, image);
        }
        /// <summary>
        /// 获取指定状态图像
        /// </summary>
        /// <param name="index">按钮状态</param>
        /// <returns>图片</returns>
        public Texture2D GetButtonImage(GuiImageButtonImageIndex index)
        {
            // The stored frame is cast back to Texture2D, matching the type SetButtonImage
            // accepts.
            return (Texture2D)GetFrame((int)index);
        }
        /// <summary>
        /// OnGUI初始化
        /// </summary>
        public override void OnInitialization()
        {
            base.OnInitialization();
            // A button given no images still gets its Index_Count slots here, before its state is
            // set on the next line.
            if (Frames == 0) SetFrames((int)GuiImageButtonImageIndex.Index_Count);
            this.buttonStatus = GuiImageButtonImageIndex.Index_Normal;
            // Handlers are attached here rather than in the constructors, so state tracking begins
            // only once initialization has run.
            onDisable += OnButtonDisable;
            onEnable += OnButtonEnable;
            onMouseIn += OnMouseInButton;
            onMouseOut += OnMouseOutButton;
            onMouseLButtonDown += OnMouseLButtonDownButton;
            onMouseLButtonUp += OnMouseLButtonUpButton;
        }
        /// <summary>
        /// 当Button失效时响应
        /// </summary>
        private void OnButtonDisable()
        {
            this.buttonStatus = GuiImageButtonImageIndex.Index_Disable;
        }
        /// <summary>
        /// 当Button生效时响应
        /// </summary>
        private void OnButtonEnable()
        {
            // Re-enabling always returns to the normal image, even if the cursor is still over the
            // button.
            this.buttonStatus = GuiImageButtonImageIndex.Index_Normal;
        }
        /// <summary>
        /// 当鼠标进入消息
        /// </summary>
        private void OnMouseInButton()
        {
            // This guard keeps the disabled image showing while the mouse moves over or presses a
            // disabled button; the same check guards the other mouse handlers.
            if (enable == false) return;
            this.buttonStatus = GuiImageButtonImageIndex.Index_MouseIn;
        }
        /// <summary>
        /// 当鼠标脱出消息
        /// </summary>
        private void OnMouseOutButton()
        {
            if (enable == false) return;
            this.buttonStatus = GuiImageButtonImageIndex.Index_Normal;
        }
        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        private void OnMouseLButtonDownButton()
        {
            if (enable == false) return;
            this.buttonStatus = GuiImageButtonImageIndex.Index_LButton;
        }
        /// <summary>
        /// 鼠标左键释放
        /// </summary>
        private void OnMouseLButtonUpButton()
        {
            if (enable == false) return;
            // Releasing changes the state only if the button still shows as pressed. Press then
            // release gives LButton, then MouseIn. If the mouse leaves while the button is held,
            // OnMouseOutButton has already set Normal, so the release leaves it there.
            if (this.buttonStatus == GuiImageButtonImageIndex.Index_LButton)
            {
                this.buttonStatus = GuiImageButtonImageIndex.Index_MouseIn;
            }
        }
    }
}
