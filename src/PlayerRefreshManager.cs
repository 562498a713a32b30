using UnityEngine;

/// <summary>
/// PlayerGun and the unit weapons read their stats in OnEnable, so an active one is switched off
/// and on to take up changed stats; an inactive one reads them when it is next enabled.
/// </summary>
public class PlayerRefreshManager : MonoBehaviour
{
    public static PlayerRefreshManager instance = null;

    [SerializeField] private PlayerGun playerGun;
    [SerializeField] private Transform unitPoolTr;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public void Refresh()
    {
        ReEnable(playerGun.gameObject);
    }

    public void RefreshUnit()
    {
        for (int i = 0; i < unitPoolTr.childCount; i++)
        {
            ReEnable(unitPoolTr.GetChild(i).gameObject);
        }
    }

    private void ReEnable(GameObject target)
    {
        if (!target.activeInHierarchy)
        {
            return;
        }
        target.SetActive(false);
        target.SetActive(true);
    }
}
