using UnityEngine;

/// <summary>
/// While enabled, removes its object when the sprite animation on it has stopped.
/// </summary>
public class SpriteAnimationAutoDestroy : MonoBehaviour
{
    void Update()
    {
        if (!GetComponent<UISpriteAnimation>().isPlaying)
        {
            Destroy(gameObject);
        }
    }
}
