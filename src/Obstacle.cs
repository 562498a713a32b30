using UnityEngine;

/// <summary>
/// Base of what the bullets damage. Heavy obstacles are kinematic and move themselves; the others
/// are dynamic and left to physics, kept from drifting or floating for ever by DoAvoidInf.
/// </summary>
public abstract class Obstacle : MonoBehaviour
{
    protected float hp;
    protected float fullHp;

    [SerializeField]
    protected bool isMatchless;

    [SerializeField]
    protected TextMesh textMesh;

    [SerializeField]
    protected Rigidbody2D rb;

    public ObstacleScriptable os;

    protected ObstacleScriptable.physicalSize phySize;

    /// <summary>
    /// The scale set in the scene; Initialize restores it, since growing and shrinking change it.
    /// </summary>
    protected Vector3 firstScale;

    private void Awake()
    {
        firstScale = transform.localScale;
    }

    public void Initialize()
    {
        hp = os.hp * StageManager.instance.GetStage();
        fullHp = hp;
        phySize = os.size;
        transform.localScale = firstScale;
        rb.velocity = Vector2.zero;
        rb.gravityScale = 0f;
        rb.bodyType = IsHeavy() ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
    }

    public bool IsHeavy()
    {
        return phySize == ObstacleScriptable.physicalSize.XL;
    }

    /// <summary>
    /// Above rigidLineTr, where gravity is off, it falls at least at defaultVelocity, so a push
    /// cannot carry it up for ever; at the line gravity comes on, as for LastObstacle.
    /// </summary>
    protected void DoAvoidInf()
    {
        if (transform.position.y <= os.rigidLineTr.position.y)
        {
            rb.gravityScale = 1f;
            return;
        }
        if (rb.velocity.y > os.defaultVelocity)
            rb.velocity = new Vector2(rb.velocity.x, os.defaultVelocity);
    }

    public abstract void DoDamage(float damage);

    public abstract void ChangeColor();
}
