/*
 * Drives a destructible obstacle whose type picks its sprite, its reaction to hits and what it
 * leaves behind. OnEnable sets type and sprite, runs the base Initialize and writes the hp label;
 * DoDamage lowers hp, grows or shrinks Bigger and Small types, and at zero fires a pooled
 * explosion or shows a pooled broken effect plus, for coin types, a pooled coin, before
 * deactivating itself. Effect pools are children of per-size containers ordered S, M, L, other.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class CustomObstacle : Obstacle
{
    [SerializeField]
    private bool isRandomType;

    [SerializeField]
    private ObstacleScriptable.Type type;
    
    [SerializeField]
    private SpriteRenderer spriteRenderer;
    
    [SerializeField]
    private Sprite coinObstacleImage;

    [SerializeField]
    private Sprite explosiveObstacleImage;
    
    [SerializeField]
    private Sprite normalImage;

    [SerializeField]
    private Sprite largerImage;

    [SerializeField]
    private Sprite smallImage;

    [SerializeField]
    public Transform explosionPoolTr;
    
    [SerializeField]
    private Transform brokenEffectPoolTr;
    
    [SerializeField]
    public Transform coinPoolTr;
    
    /// <summary>
    /// Static, so it is shared by every instance and all four size pools.
    /// </summary>
    public static int currentBrokenEffectIndex = 0;
    
    #region CS MONOBEHAVIOUR
    
    private void OnEnable()
    {
        if (isRandomType)
        {
            // Random.Range with int bounds excludes the upper one, so this picks enum value 0
            // through 4.
            type = (ObstacleScriptable.Type)Random.Range(0,5);
        }
        ChangeSprite(type);
        Initialize();
        if (isMatchless)
            textMesh.text = string.Empty;
        else if (hp >= 1000f)
            textMesh.text = (hp * 0.001f).ToString("N1") + "K";
        else
            textMesh.text = ((int) hp).ToString();
    }

    private void FixedUpdate()
    {
        // Obstacles that are not heavy hand their movement to DoAvoidInf; heavy ones are moved
        // kinematically below.
        if(IsHeavy() == false)
        {
            DoAvoidInf();
            return;
        }
        // Moves os.defaultVelocity units per second along y; a value of -2 with a 0.02 s step
        // shifts it 0.04 units down.
        rb.MovePosition(new Vector2(transform.position.x, transform.position.y + os.defaultVelocity * Time.fixedDeltaTime));
    }
    #endregion
    
    private void ChangeSprite(ObstacleScriptable.Type t)
    {
        if (t == ObstacleScriptable.Type.Explosion)
        {
            spriteRenderer.sprite = explosiveObstacleImage;
        }
        else if (t == ObstacleScriptable.Type.Coin)
        {
            spriteRenderer.sprite = coinObstacleImage;
        }
        else if (t == ObstacleScriptable.Type.Bigger)
        {
            spriteRenderer.sprite = largerImage;
        }
        else if (t == ObstacleScriptable.Type.Small)
        {
            spriteRenderer.sprite = smallImage;
        }
        else
        {
            spriteRenderer.sprite = normalImage;
        }
    }

    public override void ChangeColor()
    {
        //dummy
    }

    public override void DoDamage(float damage)
    {
        if (isMatchless)
            return;
        hp -= damage;
        // Resizing happens before hp is clamped, so the killing hit also scales the object.
        if (type == ObstacleScriptable.Type.Bigger)
        {
            BeLarger();
        }
        else if (type == ObstacleScriptable.Type.Small)
        {
            BeSmaller();
        }

        // Below 1 counts as destroyed, so a live obstacle never shows a label of 0.
        if (hp < 1)
            hp = 0;
        if (hp >= 1000f)
            textMesh.text = (hp * 0.001f).ToString("N1") + "K";
        else
            textMesh.text = ((int) hp).ToString();
        if (hp <= 0)
        {
            if (type == ObstacleScriptable.Type.Explosion)
            {
                ActivateBomb();
            }
            else
            {
                ShowBrokenEffect();
                if (type == ObstacleScriptable.Type.Coin)
                {
                    SpawnCoin();
                }
            }
            EsmPlayer.instance.DoBrokenObstacleSound();
            gameObject.SetActive(false);
        }
    }
    
    private void BeLarger() {
        // Grows 5% per hit until either axis reaches 1.5 times firstScale; from 1.0 the eighth hit
        // gives about 1.477, the ninth about 1.551, then growth stops.
        if(gameObject.transform.localScale.y >= firstScale.y * 1.5f || gameObject.transform.localScale.x >= firstScale.x * 1.5f)
        {
               return;
        }
        gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x * 1.05f, gameObject.transform.localScale.y * 1.05f);
    }

    private void ActivateBomb()
    {
        Transform tempExpPool;
        // Sizes S, M and L map to containers 0, 1 and 2; anything else uses 3.
        if (phySize == ObstacleScriptable.physicalSize.S)
        {
            tempExpPool = explosionPoolTr.GetChild(0);
        }
        else if (phySize == ObstacleScriptable.physicalSize.M)
        {
            tempExpPool = explosionPoolTr.GetChild(1);
        }
        else if (phySize == ObstacleScriptable.physicalSize.L)
        {
            tempExpPool = explosionPoolTr.GetChild(2);
        }
        else
        {
            tempExpPool = explosionPoolTr.GetChild(3);
        }
        // Uses the first inactive explosion; if all are busy, none is shown.
        for (int i = 0; i < tempExpPool.childCount; i++)
        {
            if (tempExpPool.GetChild(i).gameObject.activeInHierarchy)
                continue;
            else
            {
                tempExpPool.GetChild(i).position = transform.position;
                tempExpPool.GetChild(i).gameObject.SetActive(true);
                break;
            }
        }
    }
    
    private void SpawnCoin()
    {
        // Same first-free search as ActivateBomb, placing one coin at the obstacle.
        for (int i = 0; i < coinPoolTr.childCount; i++)
        {
            if (coinPoolTr.GetChild(i).gameObject.activeInHierarchy)
                continue;
            else
            {
                coinPoolTr.GetChild(i).position = transform.position;
                coinPoolTr.GetChild(i).gameObject.SetActive(true);
                break;
            }
        }
    }

    private void BeSmaller() {
        // Shrinks 10% per hit until either axis is at or below 0.3 times firstScale; from 1.0 that
        // stops after twelve hits, at about 0.282.
        if(gameObject.transform.localScale.y <= firstScale.y * 0.3f || gameObject.transform.localScale.x <= firstScale.x * 0.3f)
            return;
        gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x * 0.9f, gameObject.transform.localScale.y * 0.9f);
    }

    private void ShowBrokenEffect()
    {
        Transform tempBrokenPool;
        if (phySize == ObstacleScriptable.physicalSize.S)
        {
            tempBrokenPool = brokenEffectPoolTr.GetChild(0);
        }
        else if (phySize == ObstacleScriptable.physicalSize.M)
        {
            tempBrokenPool = brokenEffectPoolTr.GetChild(1);
        }
        else if (phySize == ObstacleScriptable.physicalSize.L)
        {
            tempBrokenPool = brokenEffectPoolTr.GetChild(2);
        }
        else
        {
            tempBrokenPool = brokenEffectPoolTr.GetChild(3);
        }
        for (int i = 0; i < tempBrokenPool.childCount; i++)
        {
            // Only the child at the shared index is used, active or not; the index then advances
            // and wraps, so with three children an index of 2 activates child 2 and resets to 0.
            if (i != currentBrokenEffectIndex)
                continue;
            tempBrokenPool.GetChild(i).position = gameObject.transform.position; 
            tempBrokenPool.GetChild(i).gameObject.SetActive(true);
            currentBrokenEffectIndex++;
            if (currentBrokenEffectIndex >= tempBrokenPool.childCount)
            {
                currentBrokenEffectIndex = 0;
            }
            break;
        }
    }
}
