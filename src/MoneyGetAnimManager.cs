using UnityEngine;

/// <summary>
/// Plays the pick-up motion of a coin or crystal taken during a stage.
/// </summary>
public class MoneyGetAnimManager : MonoBehaviour
{
    public static MoneyGetAnimManager instance = null;

    [SerializeField] private Animator normalGoldAnimator;
    [SerializeField] private Animator premiumGoldAnimator;
    [SerializeField] private Animator crystalAnimator;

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

    public void DoGetNormalGoldAnim() => PlayGetAnim(normalGoldAnimator);
    public void DoGetPremiumGoldAnim() => PlayGetAnim(premiumGoldAnimator);
    public void DoGetCrystalAnim() => PlayGetAnim(crystalAnimator);

    /// <summary>
    /// Restarts from the first frame, so quick pick-ups each show the motion.
    /// </summary>
    private void PlayGetAnim(Animator animator)
    {
        if (!animator.gameObject.activeInHierarchy)
        {
            animator.gameObject.SetActive(true);
        }
        animator.Play("GetAnim", -1, 0f);
    }
}
