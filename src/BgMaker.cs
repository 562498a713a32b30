/*
 * Counts down a random delay each physics step; when it expires, activates one inactive planet
 * decoration if none is showing, then draws a new delay.
 */
using UnityEngine;

public class BgMaker : MonoBehaviour
{
    [SerializeField] float minDecoShowTime;
    [SerializeField] float maxDecoShowTime;

    float curDecoShowTime;

    [SerializeField] GameObject[] planetDecos = new GameObject[2];

    // Start is called before the first frame update
    void Start()
    {
        SetDecoShowTime();
    }

    void FixedUpdate()
    {
        curDecoShowTime -= Time.fixedDeltaTime;

        if(curDecoShowTime <= 0)
        {
            ShowDeco();
            SetDecoShowTime();
        }
    }

    void SetDecoShowTime()
    {
        // The float overload of Random.Range can return either bound.
        curDecoShowTime = Random.Range(minDecoShowTime, maxDecoShowTime);
    }

    void ShowDeco()
    {
        // If any decoration is active, nothing spawns, but the caller still draws a new delay, so
        // that interval passes with no spawn.
        for (int i = 0; i < planetDecos.Length; i++)
        {
            if (planetDecos[i].activeInHierarchy)
            {
                return;
            }
        }

        //리스폰
        while (true)
        {
            // The check above guarantees every decoration is inactive here, so the first random
            // index succeeds and the loop ends.
            int randomNum = Random.Range(0, planetDecos.Length);

            if (planetDecos[randomNum].activeInHierarchy)
            {
                continue;
            }
            else
            {
                planetDecos[randomNum].SetActive(true);
            }
            break;
        }
    }
}
