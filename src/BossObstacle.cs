/*
 * Runs a boss obstacle whose hp is scaled by stage on every activation, kept sinking by physics,
 * and reported each physics step to the stage gauge and the play ratio. When damage empties hp,
 * DoBeingWeak freezes it, shuts off its colliders and both spawners, and starts the explosion
 * clip, whose events then call the shake, explosion and InActivate methods.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using EZCameraShake;
using UnityEngine;

public class BossObstacle : Obstacle
{
    /// <summary>
    /// Hides the base member so the gauge divides by the hp captured after stage scaling.
    /// </summary>
    private new float fullHp;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Transform[] tinyExplosionPosTr = new Transform[6];

    [SerializeField]
    private Transform tinyExplosionPoolTr;

    [SerializeField]
    private Transform hugeExplosionTr;

    [SerializeField]
    private CircleCollider2D coll;

    [SerializeField]
    private GameObject virColl;

    [SerializeField]
    private SpriteRenderer sr;

    private Vector2 defaultSpeed = new Vector2(0, -0.1f);

    private bool isDead;

    private void OnEnable()
    {
        Initialize();
        sr.enabled = true;
        // 오브젝트가 활성화 될 때마다 hp 증가
        var rat = 1 + 0.05f * (StageManager.instance.GetStage() / 10 - 1);
        if (rat > 1.8f)
            rat = 1.8f;
        hp *= rat;
        if (isMatchless)
            textMesh.text = string.Empty;
        else
            textMesh.text = ((int) hp).ToString();
        fullHp = hp;
        isDead = false;
        coll.enabled = true;
        virColl.gameObject.SetActive(true);
        rb.bodyType = RigidbodyType2D.Dynamic;
        rb.AddForce(new Vector2(0, os.defaultVelocity * rb.mass), ForceMode2D.Impulse);
        // Started by name so DoDamage can stop it with the same string.
        StartCoroutine("DoBoost");
    }

    /// <summary>
    /// Repeats the launch impulse from OnEnable every five seconds until hp reaches zero.
    /// </summary>
    private IEnumerator DoBoost()
    {
        var wait = new WaitForSeconds(5.0f);
        while (true)
        {
            yield return wait;
            rb.AddForce(new Vector2(0, os.defaultVelocity * rb.mass), ForceMode2D.Impulse);
        }
    }

    private void FixedUpdate()
    {
        CheckVelocity();
        // 보스 체력 바
        StageManager.instance.FillStageGuage(fullHp - hp, fullHp);
        GameManager.instance.playRatio = 1 - hp / fullHp;
    }

    private void CheckVelocity()
    {
        if (isDead)
            return;
        // Any vertical speed at or above -0.1, whether rising, stalled or slow, is replaced by
        // defaultSpeed, which also clears sideways motion; faster descent is left alone.
        if (rb.velocity.y < -0.1f)
            return;
        rb.velocity = defaultSpeed;
    }

    public override void DoDamage(float damage)
    {
        if (isDead)
            return;
        if (isMatchless)
            return;
        hp -= damage;
        // A remainder such as 0.4 becomes 0, so the label blanks instead of showing 0 and the
        // death branch below runs.
        if (hp < 1)
        {
            hp = 0;
            textMesh.text = string.Empty;
        }
        else
            textMesh.text = ((int) hp).ToString();
        if (hp <= 0)
        {
            StopCoroutine("DoBoost");
            // DoBeingWeak sets isDead, so later hits return early and this runs once per
            // activation.
            DoBeingWeak();
            OptionManager.instance.InActivateOptionButton();
        }
    }

    public override void ChangeColor()
    {
    }

    public void DoBeingWeak()
    {
        isDead = true;
        rb.velocity = Vector2.zero;
        coll.enabled = false;
        virColl.SetActive(false);
        BossSubPatternSpawner.instance.NoShowAll();
        if(MeteorSpawner.instance != null)
            MeteorSpawner.instance.NoShowAll();
        BossSubPatternSpawner.instance.gameObject.SetActive(false);
        if(MeteorSpawner.instance != null)
            MeteorSpawner.instance.gameObject.SetActive(false);
        this.animator.enabled = true;
        this.animator.Play("BossExplosionAnim", -1, 0);
    }

    //애니메이션 이벤트에서 호출
    public void InActivate()
    {
        this.animator.enabled = false;
        this.gameObject.SetActive(false);
    }
    
    //애니메이션 이벤트에서 호출
    public void DoTinyExplosionShake()
    {
        // EZCameraShake takes magnitude, roughness, fade-in and fade-out time; this is a short,
        // light shake.
        CameraShaker.Instance.ShakeOnce(1.5f, 1.5f, 0.5f, 0.1f);
    }
    
    //애니메이션 이벤트에서 호출
    public void DoHugeExplosionShake()
    {
        CameraShaker.Instance.ShakeOnce(5f, 5f, 1.5f, 1f);
    }
    
    //애니메이션 이벤트에서 호출
    public void ShowTinyExplosion()
    {
       // Takes the first inactive pooled effect; if every one is active no explosion appears but
       // the sound still plays.
       for (int i = 0; i < tinyExplosionPoolTr.childCount; i++)
       {
           if (tinyExplosionPoolTr.GetChild(i).gameObject.activeInHierarchy)
               continue;
           else
           {
               var randIdx = UnityEngine.Random.Range(0, tinyExplosionPosTr.Length);
               tinyExplosionPoolTr.GetChild(i).position = gameObject.transform.position + tinyExplosionPosTr[randIdx].position;
               tinyExplosionPoolTr.GetChild(i).gameObject.SetActive(true);
               break;
           }
       }
       EsmPlayer.instance.DoBomberHitSound();
    }
    
    //애니메이션 이벤트에서 호출
    public void ShowHugeExplosion()
    {
        hugeExplosionTr.gameObject.transform.position = gameObject.transform.position; 
        hugeExplosionTr.gameObject.SetActive(true);
        EsmPlayer.instance.DoBossDeadSound();
    }
}
