/*
 * Draws a texture and an editable text area over the same rectangle, drawing the texture first so
 * the text appears on top. The control's size is taken from the texture's width and height in the
 * first constructor, which the second constructor chains to before setting the drawing options and
 * character limit.
 */
using UnityEngine;

namespace UnityGUI
{
    public class GuiRichEdit : GuiBase
    {
        public Texture Image;

        public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;

        public bool alphaBlend = true;

        public float imageAspect;

        public int m_nCharNum = -1;//-1 不限字数

        public string m_sText = "";
        //---------------------------------------
        public GuiRichEdit(Texture image, float x, float y, GUIStyle style)
            : base(x, y, image.width, image.height, null, style)
        {
            Image = image;
        }
        //---------------------------------------
        public GuiRichEdit(Texture image, float x, float y, ScaleMode scalemode, bool alphablend, float imageaspect, int CharNum, GUIStyle style)
            : this(image, x, y, style)
        {
            scaleMode = scalemode;
            alphaBlend = alphablend;
            imageAspect = imageaspect;
            m_nCharNum = CharNum;
        }

        public string GetStr()
        {
            return m_sText;
        }
        //--------------------------------------
        public override void OnDraw()
        {
            if (!Show) return;

            base.OnDraw();

            GUI.DrawTexture(drawPosition, Image, scaleMode, alphaBlend, imageAspect);
            // GUI.TextArea returns the edited text, so storing it back in m_sText keeps typed
            // input across frames, and GetStr reads it from there.
            m_sText = GUI.TextArea(drawPosition, m_sText, m_nCharNum, Style);
        }


    }
}
