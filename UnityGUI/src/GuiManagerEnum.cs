/*
 * Shared enumerations: the four image slots of an image button, with Index_Count giving their
 * number; the alignment choices; and mouse button identifiers kept internal to the assembly.
 */
namespace UnityGUI
{
    // ------------------------------------------------
    public enum GuiImageButtonImageIndex
    {
        Index_Normal = 0,
        Index_MouseIn = 1,
        Index_LButton = 2,
        Index_Disable = 3,
        Index_Count = 4
    }


    // ------------------------------------------------
    public enum GuiAlignType
    {
        Type_AlignNormal = 0,
        Type_AlignCenter = 1,
        Type_AlignLeft = 2,
        Type_AlignRight = 3,
        Type_AlignTop = 4,
        Type_AlignBottom = 5,
    }


    // ------------------------------------------------
    enum MouseButtonType
    {
        Type_Left = 0,
        Type_Right = 1,
        Type_Middle = 2
    }
}
