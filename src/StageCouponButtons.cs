/*
 * Turns clicks on the coupon screen's on-screen keyboard into calls on StageCouponUIManager. Digit
 * and letter keys append one character to the typed code, Backspace removes one, Enter submits the
 * code, and Back returns to the shop scene. As with the main menu buttons, the action is chosen
 * from the clicked object's name and no state is kept here, so the same component can sit on every
 * key.
 */
using UnityEngine;

public class StageCouponButtons : MonoBehaviour {

    /// <summary>
    /// NGUI sends OnClick to the clicked object by message. The click sound plays first, before the
    /// switch, so it sounds for every object carrying this script, even one whose name matches no
    /// case.
    /// </summary>
    private void OnClick()
    {
        Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
        // Names must match exactly, including the single space after "Sprite". A key renamed in
        // the scene does nothing except play its sound.
        switch (gameObject.name)
        {
            // Back neither submits nor clears the typed code. It only asks for the shop scene.
            case "Sprite Back":
                Singleton<SceneManager>.Instance.LoadSceneShop();
                break;
            // Keys are listed in keyboard order: the digits first, then the three letter rows
            // starting at Q, A and Z. Each key sends a one-character uppercase string. This
            // matters because Enter compares the typed text exactly, case included.
            case "Sprite 1":
                Singleton<StageCouponUIManager>.Instance.KeyInput("1");
                break;
            case "Sprite 2":
                Singleton<StageCouponUIManager>.Instance.KeyInput("2");
                break;
            case "Sprite 3":
                Singleton<StageCouponUIManager>.Instance.KeyInput("3");
                break;
            case "Sprite 4":
                Singleton<StageCouponUIManager>.Instance.KeyInput("4");
                break;
            case "Sprite 5":
                Singleton<StageCouponUIManager>.Instance.KeyInput("5");
                break;
            case "Sprite 6":
                Singleton<StageCouponUIManager>.Instance.KeyInput("6");
                break;
            case "Sprite 7":
                Singleton<StageCouponUIManager>.Instance.KeyInput("7");
                break;
            case "Sprite 8":
                Singleton<StageCouponUIManager>.Instance.KeyInput("8");
                break;
            case "Sprite 9":
                Singleton<StageCouponUIManager>.Instance.KeyInput("9");
                break;
            case "Sprite 0":
                Singleton<StageCouponUIManager>.Instance.KeyInput("0");
                break;
            case "Sprite Q":
                Singleton<StageCouponUIManager>.Instance.KeyInput("Q");
                break;
            case "Sprite W":
                Singleton<StageCouponUIManager>.Instance.KeyInput("W");
                break;
            case "Sprite E":
                Singleton<StageCouponUIManager>.Instance.KeyInput("E");
                break;
            case "Sprite R":
                Singleton<StageCouponUIManager>.Instance.KeyInput("R");
                break;
            case "Sprite T":
                Singleton<StageCouponUIManager>.Instance.KeyInput("T");
                break;
            case "Sprite Y":
                Singleton<StageCouponUIManager>.Instance.KeyInput("Y");
                break;
            case "Sprite U":
                Singleton<StageCouponUIManager>.Instance.KeyInput("U");
                break;
            case "Sprite I":
                Singleton<StageCouponUIManager>.Instance.KeyInput("I");
                break;
            case "Sprite O":
                Singleton<StageCouponUIManager>.Instance.KeyInput("O");
                break;
            case "Sprite P":
                Singleton<StageCouponUIManager>.Instance.KeyInput("P");
                break;
            case "Sprite A":
                Singleton<StageCouponUIManager>.Instance.KeyInput("A");
                break;
            case "Sprite S":
                Singleton<StageCouponUIManager>.Instance.KeyInput("S");
                break;
            case "Sprite D":
                Singleton<StageCouponUIManager>.Instance.KeyInput("D");
                break;
            case "Sprite F":
                Singleton<StageCouponUIManager>.Instance.KeyInput("F");
                break;
            case "Sprite G":
                Singleton<StageCouponUIManager>.Instance.KeyInput("G");
                break;
            case "Sprite H":
                Singleton<StageCouponUIManager>.Instance.KeyInput("H");
                break;
            case "Sprite J":
                Singleton<StageCouponUIManager>.Instance.KeyInput("J");
                break;
            case "Sprite K":
                Singleton<StageCouponUIManager>.Instance.KeyInput("K");
                break;
            case "Sprite L":
                Singleton<StageCouponUIManager>.Instance.KeyInput("L");
                break;
            case "Sprite Z":
                Singleton<StageCouponUIManager>.Instance.KeyInput("Z");
                break;
            case "Sprite X":
                Singleton<StageCouponUIManager>.Instance.KeyInput("X");
                break;
            case "Sprite C":
                Singleton<StageCouponUIManager>.Instance.KeyInput("C");
                break;
            case "Sprite V":
                Singleton<StageCouponUIManager>.Instance.KeyInput("V");
                break;
            case "Sprite B":
                Singleton<StageCouponUIManager>.Instance.KeyInput("B");
                break;
            case "Sprite N":
                Singleton<StageCouponUIManager>.Instance.KeyInput("N");
                break;
            case "Sprite M":
                Singleton<StageCouponUIManager>.Instance.KeyInput("M");
                break;
            // Backspace sends an empty letter with the flag set. KeyInput then ignores the letter
            // and trims one character, and does nothing when the code is already empty.
            case "Sprite Backspace":
                Singleton<StageCouponUIManager>.Instance.KeyInput(string.Empty, true);
                break;
            // Enter checks the typed code, shows the result in a toast, and clears the code
            // whatever the outcome.
            case "Sprite Enter":
                Singleton<StageCouponUIManager>.Instance.Enter();
                break;
        }
    }
}
