/*
 * Shows a sliding strip of images taken from a larger set, with one image highlighted, and steps
 * the strip left or right. SetInitInfo sets the window start, spacing and move distance and
 * allocates the image set; SetMoveImage then fills it slot by slot. LeftMove and RightMove record
 * the direction, adjust the window start, and call SetShowImg with a step from 0 to 3 that
 * rebuilds the visible MoveImg list. Step 0 lays out the rest state, 1 adds one item shifted by
 * the move distance, 2 settles one position over, and 3 sets the highlight frames. m_ShowImgFlag
 * marks whether the window is at the left or right end, where one fewer item is shown.
 */
using UnityEngine;

namespace UnityGUI
{
    public class GuiImageMove : GuiBase
    {
        public float imageAspect;
        public MoveImg[] m_MoveImgList;//图片集合
        public int m_nMoveImgCount;//集合图片数
        public MoveImg[] m_ShowImgList;//显示的集合
        public int m_nShowImgCount;//显示的集合数
        /// <summary>
        /// Index in m_MoveImgList of the leftmost shown image; each step reads images from here
        /// onward.
        /// </summary>
        private int m_nShowImgIndex;//第一张显示图片
        public int m_nHighShowImg;//最高显示的图片

        public GuiVector2 m_nInitPosH; //初始显示位置水平方向
        public GuiVector2 m_nInitPosV; //初始显示数值垂直方向
        public float m_nPos;//移动图片的间隔
        public float m_nMovePos;//移动的数量

        protected enum MoveDirection
        {
            Left,
            Right,
            LeftMax,
            RightMax,
            Middle,
            LeftSec,
            RightSec,
        };
        protected MoveDirection m_MoveDirection;
        /// <summary>
        /// Starts as Middle and becomes LeftMax or RightMax when the window reaches an end. This
        /// changes how many items are laid out and which item gets the highlight frame.
        /// </summary>
        protected MoveDirection m_ShowImgFlag = MoveDirection.Middle;
        private bool m_bIsLock;//用来保证在画面未移动完成是将放音大的图片移到小的位置

        public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;
        public bool alphaBlend = true;

        public GuiImageMove(float x, float y)
            : base(x, y, 0.0f, 0.0f, null, null)
        {
        }
        public GuiImageMove(float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
            : this(x, y)
        {
            Debug.Log(this);
            scaleMode = scalemode;
            alphaBlend = alphablend;
            imageAspect = imageaspect;
        }
        void Start()
        {
        }

        void Awake()
        {
            Initialization();
        }

        protected virtual void Initialization()
        {

        }

        /// <summary>
        /// Must run before SetMoveImage, which writes into the array allocated here.
        /// </summary>
        public void SetInitInfo(int nShowImgIndex, int nShowImgCount, int nHighShowImg, GuiVector2 nInitPosH, GuiVector2 nInitPosV, float nPos, float nMovePos, int nImgCount)
        {
            m_nShowImgIndex = nShowImgIndex;//第一张显示图片
            m_nShowImgCount = nShowImgCount;//显示的集合数
            m_nHighShowImg = nHighShowImg;//最高显示的图片
            m_nInitPosH = nInitPosH; //初始显示位置水平方向
            m_nInitPosV = nInitPosV; //初始显示数值垂直方向
            m_nPos = nPos;//移动图片的间隔
            m_nMovePos = nMovePos;//移动的数量
            m_MoveImgList = new MoveImg[nImgCount];
            for (int i = 0; i < nImgCount; i++)
            {
                m_MoveImgList[i] = new MoveImg(0.0f,0.0f);
            }
            // One spare slot, since step 1 lays out one item more than the rest state.
            m_ShowImgList = new MoveImg[m_nShowImgCount + 1];
        }

        /// <summary>
        /// Fills the next unfilled image slot with the frame textures. Calls beyond the size given
        /// to SetInitInfo run past the end of the array.
        /// </summary>
        public void SetMoveImage(Texture2D[] list)
        {
            Debug.Log(m_MoveImgList[m_nMoveImgCount]);
            m_MoveImgList[m_nMoveImgCount].SetImg(list);
            m_nMoveImgCount++;
        }


        public void SetShowImg(int nStep)
        {
            int nIndex = m_nShowImgIndex;//第一张显示图片
            switch (nStep)//图片变化步骤
            {
                case 0:
                    ClearShowImg();
                    // At the left end with the first image highlighted, one fewer item is shown
                    // and the row starts one spacing to the right. Example: spacing 150, start
                    // offset -300 and four items become three items at offsets -150, 0 and 150.
                    if (nIndex == 0 && m_nHighShowImg == 0)
                    {
                        m_nShowImgCount -= 1;
                        m_ShowImgFlag = MoveDirection.LeftMax;
                        m_nInitPosH.Y += m_nPos;
                    }
                    // When the window starts at the second-to-last image, only the last images
                    // remain, so one fewer item is shown.
                    if (nIndex == (m_nMoveImgCount - 2))
                    {
                        m_nShowImgCount -= 1;
                        m_ShowImgFlag = MoveDirection.RightMax;
                    }

                    for (int i = 0; i < m_nShowImgCount; i++)
                    {
                        m_ShowImgList[i] = new MoveImg(0.0f, 0.0f, ScaleMode.ScaleToFit, true, 0f);
                        // Each step creates new MoveImg objects. Item i gets the frame textures of
                        // image nIndex + i and a Normal horizontal alignment offset by one spacing
                        // per item.
                        m_ShowImgList[i].SetImg(m_MoveImgList[nIndex + i].m_MoveImg);
                        m_ShowImgList[i].Valign = new GuiVector2(m_nInitPosV.X, m_nInitPosV.Y);
                        m_ShowImgList[i].Halign = new GuiVector2(m_nInitPosH.X, m_nInitPosH.Y + m_nPos * i);
                        m_ShowImgList[i].SetFrame(0);
                    }

                    // Frame 3 marks the highlight: the first item at the left end, the last item
                    // at the right end, and otherwise item m_nHighShowImg.
                    if (m_ShowImgFlag == MoveDirection.LeftMax)
                        m_ShowImgList[0].SetFrame(3);
                    else if (m_ShowImgFlag == MoveDirection.RightMax)
                        m_ShowImgList[m_nShowImgCount - 1].SetFrame(3);
                    else
                        m_ShowImgList[m_nHighShowImg].SetFrame(3);
                    break;
                case 1:
                    {
                        Debug.Log("//移动的第1步");
                        ClearShowImg();
                        // On a left move near the right end the count stays the same, since the -1
                        // here and the +1 below cancel. Otherwise one more item is laid out. Every
                        // item is shifted by m_nMovePos, and no item is highlighted.
                        if (nIndex == m_nMoveImgCount - 3 && m_MoveDirection == MoveDirection.Left)
                        {
                            m_nShowImgCount -= 1;
                        }
                        m_nShowImgCount += 1;
                        for (int i = 0; i < m_nShowImgCount; i++)
                        {
                            m_ShowImgList[i] = new MoveImg(0.0f, 0.0f, ScaleMode.ScaleToFit, true, 0f);
                            m_ShowImgList[i].SetImg(m_MoveImgList[nIndex + i].m_MoveImg);
                            m_ShowImgList[i].Valign = new GuiVector2(m_nInitPosV.X, m_nInitPosV.Y);
                            m_ShowImgList[i].Halign = new GuiVector2(m_nInitPosH.X, m_nInitPosH.Y + m_nPos * i - m_nMovePos);
                            m_ShowImgList[i].SetFrame(0);
                        }
                    }
                    break;
                case 2:
                    {
                        ClearShowImg();
                        // Returns to the rest count unless the move leaves an end state. A left
                        // move from the left end keeps the count, resets the flag, highlights the
                        // second item and moves the row start back by one spacing, undoing the
                        // shift from step 0.
                        m_nShowImgCount -= 1;
                        if (m_ShowImgFlag == MoveDirection.LeftMax && m_MoveDirection == MoveDirection.Left)
                        {
                            m_nShowImgCount += 1;
                            m_ShowImgFlag = MoveDirection.Middle;
                            m_nHighShowImg = 1;
                            m_nInitPosH.Y -= m_nPos;
                        }
                        if (m_ShowImgFlag == MoveDirection.RightMax && m_MoveDirection == MoveDirection.Right)
                        {
                            m_nHighShowImg = 1;
                            m_nShowImgCount += 1;
                            m_ShowImgFlag = MoveDirection.Middle;
                        }

                        for (int i = 0; i < m_nShowImgCount; i++)
                        {
                            m_ShowImgList[i] = new MoveImg(0.0f, 0.0f, ScaleMode.ScaleToFit, true, 0f);
                            m_ShowImgList[i].SetImg(m_MoveImgList[nIndex + i].m_MoveImg);
                            m_ShowImgList[i].Valign = new GuiVector2(m_nInitPosV.X, m_nInitPosV.Y);
                            m_ShowImgList[i].Halign = new GuiVector2(m_nInitPosH.X, m_nInitPosH.Y + m_nPos * i);
                            m_ShowImgList[i].SetFrame(0);
                        }

                        // During the move the highlight uses frame 2 instead of 3.
                        if (m_ShowImgFlag == MoveDirection.LeftMax)
                            m_ShowImgList[0].SetFrame(2);
                        else if (m_ShowImgFlag == MoveDirection.RightMax)
                            m_ShowImgList[m_nShowImgCount - 1].SetFrame(2);
                        else
                            m_ShowImgList[m_nHighShowImg].SetFrame(2);
                    }
                    break;
                case 3:
                    // Only frames change here; the items built by the previous step are reused.
                    for (int i = 0; i < m_nShowImgCount; i++)
                    {
                        m_ShowImgList[i].SetFrame(0);
                    }
                    if (m_ShowImgFlag == MoveDirection.LeftMax)
                        m_ShowImgList[0].SetFrame(3);
                    else if (m_ShowImgFlag == MoveDirection.RightMax)
                        m_ShowImgList[m_nShowImgCount - 1].SetFrame(3);
                    else
                        m_ShowImgList[m_nHighShowImg].SetFrame(3);

                    // The end flag is updated after the highlight is set, so it takes effect from
                    // the next step.
                    if (nIndex == 0 && m_nHighShowImg == 0)
                    {
                        m_ShowImgFlag = MoveDirection.LeftMax;
                    }
                    if (nIndex == (m_nMoveImgCount - 2))
                    {
                        m_ShowImgFlag = MoveDirection.RightMax;
                    }
                    break;
            }

        }

        /// <summary>
        /// Nulls every slot, including the spare one.
        /// </summary>
        private void ClearShowImg()
        {
            for (int i = 0; i < m_ShowImgList.Length; i++)
            {
                m_ShowImgList[i] = null;
            }
        }

        public void Clear()
        {
            // Nulls every slot of both arrays; the counts and the window start keep their values.
            ClearShowImg();
            for (int i = 0; i < m_MoveImgList.Length; i++)
            {
                m_MoveImgList[i] = null;
            }
        }

        public void ShowTwoImg()
        {

        }

        /// <summary>
        /// Step 2 advances the window by one unless the row is at the left edge; at the right edge
        /// no picture follows, so a left move leaves the row as it is.
        /// </summary>
        public void LeftMove(int nIndex)
        {
            if (m_bIsLock || m_ShowImgFlag == MoveDirection.RightMax)
            {
                return;
            }
            // Stored before SetShowImg because steps 1 and 2 read it.
            m_MoveDirection = MoveDirection.Left;

            if (nIndex == 2)
            {
                if(m_ShowImgFlag != MoveDirection.LeftMax)
                m_nShowImgIndex ++;
            }
            SetShowImg(nIndex);
        }

        public void RightMove(int nIndex)
        {
            if (m_bIsLock)
            {
                return;
            }
            m_MoveDirection = MoveDirection.Right;

            // On step 1 the window start moves back by one. If it is already 0, the row switches
            // to the left-end state instead: one fewer item and the start shifted right by one
            // spacing, the same as step 0 does at index 0.
            if (nIndex == 1)
            {
                if (m_ShowImgFlag != MoveDirection.LeftMax)
                {
                    if(m_nShowImgIndex > 0)
                        m_nShowImgIndex--;
                    else
                    {
                        m_nShowImgCount--;
                        m_nInitPosH.Y += m_nPos;
                        m_ShowImgFlag = MoveDirection.LeftMax;
                    }
                }
            }
            SetShowImg(nIndex);
        }


        /// <summary>
        /// 移动 true 左移
        /// </summary>
        /// <param name="bDirection"></param>
        public void Move(bool bDirection)
        {
            if (bDirection == true)
            {
                // Advances the window start by one and stops at the last image. There is no
                // relayout here, so the change shows at the next SetShowImg; a false argument does
                // nothing.
                if (m_nShowImgIndex >= m_MoveImgList.Length - 1)
                {
                    return;
                }
                m_nShowImgIndex++;

            }
        }


        public override void OnDraw()
        {
            if (false == Show)
            {
                return;
            }
            base.OnDraw();
            // Items are drawn directly rather than registered in a group. Their alignment
            // therefore resolves against the group that holds this strip, and hit-testing never
            // reaches them.
            for (int i = 0; i < m_nShowImgCount; i++)
            {
                m_ShowImgList[i].OnDraw();
            }
        }
    }
}
