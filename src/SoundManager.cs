/*
 * Plays sound effects and the CCTV alarm on two separate audio sources, each only while
 * Constant.sound is set; an effect picks its clip from an array kept in SoundEfect's order.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum SoundEfect
    {
        TYPING,
        CHECKPOINT
    }

    [SerializeField]
    AudioSource effectSource;
    [SerializeField]
    AudioSource alarmSource;
    [Tooltip("One clip for each SoundEfect, in its order.")]
    [SerializeField]
    AudioClip[] effectClips;

    /// <summary>
    /// Plays the effect's clip once, while sound is on.
    /// </summary>
    public void PlaySound(SoundEfect effect)
    {
        if (Constant.sound)
        {
            effectSource.PlayOneShot(effectClips[(int)effect]);
        }
    }

    public void startCCTVAlarm()
    {
        if (Constant.sound)
        {
            alarmSource.Play();
        }
    }
}
