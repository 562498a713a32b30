using System.Collections;
using UnityEngine;

// Stands in for a particle effect whose stop action disables it (explosions, broken and hit effects,
// and the plain bullets of weapons whose bullet class no file holds): shown, then off again.
public class Effect : MonoBehaviour
{
    public float seconds = 0.5f;

    private void OnEnable()
    {
        StartCoroutine(Off());
    }

    private IEnumerator Off()
    {
        yield return new WaitForSeconds(seconds);
        gameObject.SetActive(false);
    }
}
