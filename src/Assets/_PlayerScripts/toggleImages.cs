/*
 * Flips an audio preference each time toggle is called and shows the matching sprite on this
 * object's Image; userWantsAudio reports the current choice, which starts on.
 */
using UnityEngine;
using UnityEngine.UI;

public class toggleImages : MonoBehaviour
{
    public Sprite onSprite;
    public Sprite offSprite;
    bool wantsAudio = true;

    public void toggle()
    {
        wantsAudio = !wantsAudio;
        GetComponent<Image>().sprite = wantsAudio ? onSprite : offSprite;
    }

    public bool userWantsAudio()
    {
        return wantsAudio;
    }
}
