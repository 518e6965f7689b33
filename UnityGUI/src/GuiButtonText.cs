/*
 * Turns a text label into a button by changing its style's normal text color as the mouse and
 * enable state change. OnInitialization subscribes six private handlers to the base class's
 * enable, disable, hover and left-button events. Each handler writes one of the four public colors
 * into Style.normal.textColor and does nothing when Style is null. The hover and press handlers
 * return early while the control is disabled, so the disable color holds until enable fires.
 */
using UnityEngine;

namespace UnityGUI
{
    public class GuiButtonText : GuiLabelText
    {
        /// <summary>
        /// Color takes components from 0 to 1: white, mid blue, blue and grey.
        /// </summary>
        public Color colorNormal = new Color(1f, 1f, 1f);
        public Color colorMouseIn = new Color(0f, 128f / 255f, 1f);
        public Color colorLButton = new Color(0f, 0f, 1f);
        public Color colorDisable = new Color(192f / 255f, 192f / 255f, 192f / 255f);

        // ------------------------------------------------
        public GuiButtonText(float x, float y, GUIContent content, GUIStyle style)
            : base(x, y, content, style, Color.white)
        {
        }


        // ------------------------------------------------
        public GuiButtonText(string sText, string sTooltips, float x, float y, GUIStyle style)
            : base(sText, sTooltips, x, y, style, Color.white)
        {
        }


        // ------------------------------------------------
        public override void OnInitialization()
        {
            // The handlers are added with +=, so any handlers already subscribed by the base
            // initialization stay in place.
            base.OnInitialization();

            onDisable += OnButtonDisable;
            onEnable += OnButtonEnable;

            onMouseIn += OnMouseInButton;
            onMouseOut += OnMouseOutButton;
            onMouseLButtonDown += OnMouseLButtonDownButton;
            onMouseLButtonUp += OnMouseLButtonUpButton;
        }


        // ------------------------------------------------
        private void OnButtonDisable()
        {
            if (Style != null)
                Style.normal.textColor = colorDisable;
        }


        // ------------------------------------------------
        private void OnButtonEnable()
        {
            if (Style != null)
                Style.normal.textColor = colorNormal;
        }


        // ------------------------------------------------
        private void OnMouseInButton()
        {
            // Without this check, hovering over a disabled button would replace the grey disable
            // color.
            if (!enable) return;

            if (Style != null)
                Style.normal.textColor = colorMouseIn;
        }


        // ------------------------------------------------
        private void OnMouseOutButton()
        {
            if (!enable) return;

            if (Style != null)
                Style.normal.textColor = colorNormal;
        }


        // ------------------------------------------------
        private void OnMouseLButtonDownButton()
        {
            if (!enable) return;

            if (Style != null)
                Style.normal.textColor = colorLButton;
        }


        // ------------------------------------------------
        private void OnMouseLButtonUpButton()
        {
            if (!enable) return;

            // Only a pressed button goes back to the hover color. If the mouse left before
            // release, OnMouseOutButton has already set the normal color, and that color is kept.
            if (Style != null && Style.normal.textColor == colorLButton)
                Style.normal.textColor = colorMouseIn;
        }
    }
}
