/*
 * Draws text as several stacked labels by cutting it into pieces of a fixed number of characters.
 * The long constructor and SetText share the same split loop. They fill m_DrawList with one
 * GUIContent per piece, count the lines, call CalcSize, measure a line height from the style and
 * multiply Height by the line count. OnDraw then walks m_DrawList and draws each piece one line
 * height below the last, in textColor. SetStyle(skin) reruns SetText so the lines are measured
 * with the new style.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityGUI
{
    public class GuiLabelTextDoc : GuiBase
    {
        public Color textColor = Color.white;

        /// <summary>
        /// Holds one GUIContent per drawn line. SetText rebuilds it from scratch, and the content
        /// constructor leaves it empty until SetText runs.
        /// </summary>
        private List<GUIContent> m_DrawList = new List<GUIContent>(128);

        /// <summary>
        /// Characters per drawn line; zero (the content constructor) keeps the text on one line.
        /// </summary>
        private int m_nLengthNum = 0; //每一行显示的字符长度
        public float m_FontHeight;

        private int m_nLineCount = 0;

        // ------------------------------------------------

        public string Text
        {
            // Returns an empty string when no content has been set.
            get { return Content != null ? Content.text : ""; }
            set { SetText(value); }
        }

        public int LineCount
        {
            get { return m_nLineCount; }
        }

        // ------------------------------------------------

        public GuiLabelTextDoc(float x, float y,
                            GUIContent content, GUIStyle style, Color color)
                            : base(x, y, 0, 0, content, style)
        {
            textColor = color;
        }

        public GuiLabelTextDoc(string sText, string sTooltips,
                            float x, float y, GUIStyle style, Color color, int nLengthNum)
                            : base(x, y, 0, 0, null, style)
        {
            m_nLengthNum = nLengthNum;
            Content = new GUIContent(sText, sTooltips);
            m_nLineCount = 0;

            string sTmp;
            GUIContent DrawContent;
            // For example, with 10 characters and a length of 4, the loop cuts "abcd" and "efgh",
            // then the remaining 2 characters take the else branch, giving three lines. An empty
            // string skips the loop and leaves zero lines.
            while (sText.Length != 0)
            {
                m_nLineCount++;
                if (m_nLengthNum > 0 && sText.Length > m_nLengthNum)
                {
                    sTmp = sText.Substring(0, m_nLengthNum);
                    sText = sText.Substring(m_nLengthNum, sText.Length - m_nLengthNum);
                }
                else
                {
                    sTmp = sText;
                    DrawContent = new GUIContent(sTmp, "");
                    m_DrawList.Add(DrawContent);
                    break;
                }
                DrawContent = new GUIContent(sTmp, "");

                m_DrawList.Add(DrawContent);
            }

            textColor = color;
            CalcSize();

            // Without a style the line height is measured once one is set.
            if (Style != null) m_FontHeight = Style.CalcSize(Content).y;

            // Height, as left by CalcSize, is scaled by the line count, so with zero lines it
            // becomes zero.
            Height *= m_nLineCount;
        }

        public void SetText(string sText)
        {
            // The list is cleared first so that repeated calls replace the lines instead of
            // appending to them.
            m_DrawList.Clear();

            if (Content != null) Content.text = sText;
            else Content = new GUIContent(sText);

            m_nLineCount = 0;

            string sTmp;
            GUIContent DrawContent;
            while (sText.Length != 0)
            {
                m_nLineCount++;
                if (m_nLengthNum > 0 && sText.Length > m_nLengthNum)
                {
                    sTmp = sText.Substring(0, m_nLengthNum);
                    sText = sText.Substring(m_nLengthNum, sText.Length - m_nLengthNum);
                }
                else
                {
                    sTmp = sText;
                    DrawContent = new GUIContent(sTmp, "");
                    m_DrawList.Add(DrawContent);
                    break;
                }
                DrawContent = new GUIContent(sTmp, "");

                m_DrawList.Add(DrawContent);
            }
            CalcSize();
            if (Style != null) m_FontHeight = Style.CalcSize(Content).y;

            Height *= m_nLineCount;
        }

        // ------------------------------------------------
        public override void SetStyle(GUISkin skin)
        {
            SetStyle(skin.label);
            // Measures the lines again with the skin's style.
            SetText(Text);
        }


        // ------------------------------------------------
        override public void OnDraw()
        {
            if (!Show) return;

            base.OnDraw();

            Color oldContentColor = GUI.contentColor;
            GUI.contentColor = textColor;

            if (Style != null)
            {
                List<GUIContent>.Enumerator it = m_DrawList.GetEnumerator();
                Rect vDrawPos = drawPosition;
                vDrawPos.height = m_FontHeight;
                // Lines start above drawPosition so that the last one lands on it: with three
                // lines of height 20, they are drawn at y-40, y-20 and y.
                vDrawPos.y -= (vDrawPos.height * (m_DrawList.Count - 1));
                while (it.MoveNext())
                {
                    GUI.Label(vDrawPos, it.Current, Style);
                    vDrawPos.y += vDrawPos.height;
                }
            }
            else
            {
                List<GUIContent>.Enumerator it = m_DrawList.GetEnumerator();
                Rect vDrawPos = drawPosition;
                vDrawPos.height = m_FontHeight;
                vDrawPos.y -= (vDrawPos.height * (m_DrawList.Count - 1));
                while (it.MoveNext())
                {
                    GUI.Label(vDrawPos, it.Current);
                    vDrawPos.y += vDrawPos.height;
                }
            }

            // The previous content color is restored so that controls drawn afterwards are not
            // tinted.
            GUI.contentColor = oldContentColor;
        }
    }
}
