/*
 * Highlights one of five buttons by giving it KeepColor for both its normal and highlighted
 * states, and restores the others to the colors read from button[0] at startup. Each public
 * handler first resets every button and then recolors its own, so after any call exactly one
 * button stands out. Start selects the first button.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonColorKeep : MonoBehaviour {
    private Color DefaultColorNomal;
    private Color DefaultColorHi;
    public Color KeepColor;
    public Button[] button = new Button[5];

    void Start() {
        // The defaults must be read before OnkataseDown recolors button[0], or KeepColor would be
        // saved as the default.
        DefaultColorNomal = button[0].colors.normalColor;
        DefaultColorHi = button[0].colors.highlightedColor;
        OnkataseDown();
    }

    //踊りボタンの色変更
    public void OnkataseDown() {
        AllResetButtonColor();
        ChengeColor(button[0]);
    }
    public void OnKanderaDown() {
        AllResetButtonColor();
        ChengeColor(button[1]);
    }
    public void OnAwajiDown() {
        AllResetButtonColor();
        ChengeColor(button[2]);
    }
    public void OnUenoDown() {
        AllResetButtonColor();
        ChengeColor(button[3]);
    }
    public void OnIchiyaDown() {
        AllResetButtonColor();
        ChengeColor(button[4]);
    }
    /// <summary>
    /// ColorBlock is a struct, so it is copied, edited and assigned back. Editing ButtonBase.colors
    /// in place would not change the button.
    /// </summary>
    private void ChengeColor(Button ButtonBase) {
        ColorBlock colorBlock;
        colorBlock = ButtonBase.colors;
        colorBlock.normalColor = KeepColor;
        colorBlock.highlightedColor = KeepColor;
        ButtonBase.colors = colorBlock;

    }

    private void RChengeColor(Button ButtonBase) {
        ColorBlock colorBlock;
        colorBlock = ButtonBase.colors;
        colorBlock.normalColor = DefaultColorNomal;
        colorBlock.highlightedColor = DefaultColorHi;
        ButtonBase.colors = colorBlock;
    }
    private void AllResetButtonColor() {
        for (int count = 0; count < button.Length; count++) {
            RChengeColor(button[count]);
        }
    }
}
