/*
 * Shows a "Ready" button and, once it is pressed, runs a timed 3-2-1-Go countdown before letting
 * the player move. Start measures the screen and places the instructions text. OnGUI draws the
 * button until the first press. That press sets gameReady and the static playerReady, clears the
 * instructions and starts the countdown coroutine. The coroutine shows each step for one second
 * and sets the static playerMove at "Go!".
 */
using System;
using UnityEngine;

[Serializable]
public class gameCountdown : MonoBehaviour
{
    public UnityEngine.GUIText GameText;
    [NonSerialized]
    public static bool playerMove;
    [NonSerialized]
    public static bool playerReady;
    public bool gameReady;
    public bool buttonDisplay = true;
    public UnityEngine.GUIStyle menuStyle;
    public UnityEngine.GUIText instructionsText;
    public int totalWidth;
    public int totalHeight;
    public int tenthWidth;
    public int tenthHeight;
    public int zeroWidth;
    public int zeroHeight;
    public void Start()
    {
        playerReady = false;
        calculateSizes();
        // X is zeroWidth (0) and Y is four tenths of the screen height below zero; for example, a
        // height of 800 gives an offset of (0, -320).
        instructionsText.pixelOffset = new Vector2((float)zeroWidth, (float)(zeroHeight - tenthHeight * 4));
        instructionsText.material.color = Color.black;
    }

    public void OnGUI()
    {
        bool shown = true;
        // Each size is truncated to an int before the integer division; for a 1024-wide screen,
        // centerX and buttonWidth are both 512, so the button's left edge is at 256.
        int centerX = (int)((float)Screen.width) / 2;
        int top = (int)((float)Screen.height) / 3;
        int buttonWidth = (int)((float)Screen.width) / 2;
        int buttonHeight = (int)((float)Screen.height) / 4;
        // Setting gameReady on the first press hides the button on later frames, so the countdown
        // coroutine starts only once.
        if (buttonDisplay == shown && !gameReady && UnityEngine.GUI.Button(new Rect((float)(centerX - buttonWidth / 2), (float)top, (float)buttonWidth, (float)buttonHeight), "Ready", menuStyle))
        {
            gameReady = true;
            playerReady = true;
            instructionsText.text = String.Empty;
            StartCoroutine(countdown());
        }
    }
    public System.Collections.IEnumerator countdown()
    {
        bool ready = true;
        // This lookup of the scene object named "GameText" overwrites whatever was assigned to the
        // field.
        GameText = GameObject.Find("GameText").guiText;
        if (playerReady == ready)
        {
            GameText.text = "3";
            yield return new WaitForSeconds(1);
            GameText.text = "2";
            yield return new WaitForSeconds(1);
            GameText.text = "1";
            yield return new WaitForSeconds(1);
            GameText.text = "Go!";
            // Movement is allowed as soon as "Go!" appears, one second before the text is cleared.
            playerMove = true;
            yield return new WaitForSeconds(1);
            GameText.text = String.Empty;
            yield break;
        }
    }
    public void calculateSizes()
    {
        totalHeight = Screen.height;
        totalWidth = Screen.width;
        // Integer division: a height of 768 gives a tenthHeight of 76.
        tenthHeight = totalHeight / 10;
        tenthWidth = totalWidth / 10;
        zeroHeight = totalHeight - totalHeight;
        zeroWidth = totalWidth - totalWidth;
    }

    public virtual void Main()
    {
    }
}
