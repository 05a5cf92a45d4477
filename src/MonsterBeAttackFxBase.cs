using System.Collections;
using UnityEngine;

/// <summary>
/// A hit effect on a monster: it keeps to its monster while the monster shakes from the hit and
/// removes itself when it has played.
/// </summary>
public class MonsterBeAttackFxBase : MonoBehaviour
{
    public float lifeTime = 0.5f;
    protected Vector3 offset;

    public MonsterBase Owner { get; set; }

    protected virtual void Start()
    {
        if (Owner != null)
        {
            offset = transform.localPosition - Owner.transform.localPosition;
        }
        StartCoroutine(Close());
    }

    protected virtual void Update()
    {
        if (Owner != null)
        {
            transform.localPosition = Owner.transform.localPosition + offset;
        }
    }

    protected IEnumerator Close()
    {
        yield return new WaitForSeconds(lifeTime);
        Destroy(gameObject);
    }
}
