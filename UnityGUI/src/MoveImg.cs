/*
 * Draws one of four texture slots as an image, sized to the chosen texture. GuiImageMove builds
 * these for its strip and switches their frames to mark the highlighted item.
 */
using UnityEngine;

namespace UnityGUI
{
    public class MoveImg :GuiBase
    {
        public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;
        public bool alphaBlend = true;
        public Texture Image;
        public float imageAspect;
        public Texture2D[] m_MoveImg = new Texture2D[4];
        protected int m_nFrame;
        public MoveImg(float x, float y)
            : base(x, y, 0.0f, 0.0f, null, null)
        {
        }
        public MoveImg(float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect)
            : this(x, y)
        {
            scaleMode = scalemode;
            alphaBlend = alphablend;
            imageAspect = imageaspect;
        }

        public bool IsBe
        {
            get
            {
                return m_MoveImg != null;
            }
        }

        public void SetImg(Texture2D[] listImg)
        {
            // Only a list of exactly four textures is copied, element by element, into this
            // object's own array; any other length is logged and ignored.
            if(m_MoveImg.Length != listImg.Length)
            {
                Debug.Log("GUI图片错误");
                return;
            }

            for (int i = 0; i < m_MoveImg.Length; i++)
            {
                m_MoveImg[i] = listImg[i];
            }
        }


        public void SetFrame(int nFrame)
        {
            // An index outside the four slots leaves the frame and the size unchanged.
            if(nFrame < 0 || nFrame >= m_MoveImg.Length)
            {
                return;
            }

            m_nFrame = nFrame;

            // An empty slot sizes the widget to zero.
            if(null != m_MoveImg[m_nFrame])
            {
                Width = m_MoveImg[m_nFrame].width;
                Height = m_MoveImg[m_nFrame].height;
            }
            else
            {
                Width = 0;
                Height = 0;
            }
        }

        public Texture GetFrame()
        {
            if(m_nFrame < 0 || m_nFrame >= m_MoveImg.Length)
            {
                return null;
            }

            return m_MoveImg[m_nFrame];
        }

        public override void OnDraw()
        {
            if (false == Show)
            {
                return;
            }

            base.OnDraw();

            // Draws the texture in the current frame into the aligned rectangle that base.OnDraw
            // just stored.
            Texture tex = GetFrame();

            GUI.DrawTexture(drawPosition, tex, scaleMode, alphaBlend, imageAspect);
        }
    }
}
