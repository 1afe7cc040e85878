/*
 * Plays a random clip from its list on the first AudioSource that is not already playing, so
 * overlapping calls use separate sources; if every source is busy, nothing plays.
 */
using UnityEngine;

public class SoundsGroup : MonoBehaviour {

    [SerializeField]
    private AudioClip[] _soundClips;

    [SerializeField]
    private AudioSource[] _audioSource;

    public void PlayRandomSound()
    {
        int index = Random.Range(0, _soundClips.Length);
        bool hasSourceForSound = false;
        for (int i = 0; i < _audioSource.Length; i++)
        {
            if (!_audioSource[i].isPlaying)
            {
                _audioSource[i].clip = _soundClips[index];
                _audioSource[i].Play();
                hasSourceForSound = true;
                break;
            }
        }
    }
}
