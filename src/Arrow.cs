/*
 * Controls one arrow from launch to impact. Fire tweens the arrow to a point, or StraightShot
 * pushes it with a force. StartTrail shows the trail, and FixedUpdate spins the Item child while
 * HaveShooting is true. OnTriggerEnter and OnCollisionEnter branch on the tag of what the arrow
 * hits. While CanAddPoint is set, a hit ends the flight in one of two ways. ChangeStatus and
 * CollisionChangeStatus let the arrow fall away, and ChangeStatus2 makes it stick. Each path hides
 * the trail and lowers the arrow count on UIStatusView, and sticking hits also reparent the arrow,
 * add score and wobble it with GetTargetRotate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Arrow : MonoBehaviour
{
    private bool CanSetPosition;
    /// <summary>
    /// 规定这支箭可不可以得到分数
    /// </summary>
    private bool CanAddPoint=false;
    /// <summary>
    /// 这个箭的箭尾Trail
    /// </summary>
    public TrailRenderer Trail;

    /// <summary>
    /// Child "Item" under LocalArrow, found in Start; FixedUpdate spins it during flight, and Craft
    /// and Bomb hits hide it.
    /// </summary>
    private GameObject Item;

    /// <summary>
    /// Child that GetTargetRotate wobbles after a sticking hit; Start finds it by name.
    /// </summary>
    private GameObject LocalArrow;

    /// <summary>
    /// Child "Camera" that ShowFalseCamera moves into place and hands to UIStatusView.CloseCamera.
    /// </summary>
    private GameObject camera;
    private GameObject camera1;




    /// <summary>
    /// 子弹打中后效果
    /// </summary>
    private ParticleSystem particle;
    /// <summary>
    /// Degrees turned about local z per physics step. It is set once in Start with the int overload
    /// of Random.Range, whose upper bound is excluded, so the value is 15 to 34.
    /// </summary>
    private int rotateAngle;

    private Animation Animation;

    /// <summary>
    /// StraightShot scales its direction by this value, so a unit direction gives a force of
    /// magnitude 10000.
    /// </summary>
    private float Power = 10000f;


    private void Start()
    {
        // CanAddPoint is set true only here. The hit handlers test it before scoring or ending the
        // flight.
        CanAddPoint = true;
        // Transform.Find returns null when no child has that name, and reading .gameObject then
        // throws, so the prefab must contain LocalArrow/Item, Camera and Camera1.
        LocalArrow = transform.Find("LocalArrow").gameObject;
        Item = LocalArrow.transform.Find("Item").gameObject;
        camera = transform.Find("Camera").gameObject;
        camera1 = transform.Find("Camera1").gameObject;
        rotateAngle = UnityEngine.Random.Range(15, 35);
        Animation = transform.Find("LocalArrow").GetComponent<Animation>();
    }

    /// <summary>
    /// 1.撞到木桩or船or馒头的时候调用
    /// </summary>
    private void ChangeStatus()
    {
        // Handles hits the arrow does not stick to. Gravity drops the arrow, the UI arrow count
        // goes down and spinning stops. The trail fades out over 0.2 s, and velocity is eased to
        // zero over 0.5 s, after which the whole arrow is deactivated. _isFiring and the
        // BoxCollider are left as they are.
        CanAddPoint = false;
        transform.GetComponent<Rigidbody>().useGravity = true;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().ReduceArrowNum();
        HaveShooting = false;
        // Tweening Trail.time to 0 shortens the trail to nothing before the renderer is switched
        // off, so it does not vanish all at once.
        DOTween.To(() => Trail.time, e => Trail.time = e, 0f, 0.2f).OnComplete(() => {
            Trail.enabled = false;
        });

        //没飞几秒就让第一支箭消失 （为了那种从下方无限打馒头的那种）
        DOTween.To(() => transform.GetComponent<Rigidbody>().velocity, x => transform.GetComponent<Rigidbody>().velocity = x, Vector3.zero, 0.5f).OnComplete(() => {
            gameObject.SetActive(false);
        });


    }
    /// <summary>
    /// 2.撞到其他的时候调用
    /// </summary>
    private void ChangeStatus2()
    {
        // Handles hits the arrow sticks to. Velocity is zeroed, and flyTween is killed so the Fire
        // tween stops moving the arrow. Disabling the BoxCollider stops further contacts even
        // though CanAddPoint stays true.
        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().ReduceArrowNum();
        _isFiring = false;

        // flyTween is assigned only in Fire, so this expects the arrow to have been launched with
        // Fire.
        flyTween.Kill();
        transform.GetComponent<BoxCollider>().enabled = false;
        DOTween.To(() => Trail.time, e => Trail.time = e, 0f, 0.2f).OnComplete(() => {
            Trail.enabled = false;
        });
        HaveShooting = false;
    }



    /// <summary>
    /// Set by Fire. ChangeStatus2, CollisionChangeStatus and the Balloon, Tu and Tie branches clear
    /// it, but ChangeStatus does not.
    /// </summary>
    public bool _isFiring;//射击防暴点击
    /// <summary>
    /// Gates the Item spin in FixedUpdate. Fire always sets it, StartTrail sets it only when
    /// GameManager.HaveTarget is false, and every hit path clears it.
    /// </summary>
    private bool HaveShooting;//为了箭尾一开始箭在捆绑区域也出现

    /// <summary>
    /// Particle clone made by PlayParticle; WaitToClosePs destroys whichever clone this field holds
    /// when its wait ends.
    /// </summary>
    private ParticleSystem ps;
    private Vector3 ShotDirection;
    private Tweener flyTween;
    private float ContinuedTime;
    private Tweener t1;

    /// <summary>
    /// The first tag that matches wins. Dish, fruit, Bottle, Bubble, Bulb, BadPerson and Mask use
    /// ChangeStatus. Target, Wooden, Doll, Chicken, Duck, Craft, Bomb and HumanTarget use
    /// ChangeStatus2. For Dish, Apple, XiGua, Pineapple, Bottle, Balloon and Bubble the object
    /// still reacts when CanAddPoint is false.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Dish")
        { //碟子
            if (CanAddPoint)
            {
                ChangeStatus();
                // Turning off the dish's MeshCollider keeps that dish from raising more trigger
                // contacts.
                other.GetComponent<MeshCollider>().enabled = false;
            }
            other.transform.parent.GetComponent<DishScript>().AddGravity();
        }
        else if (other.tag == "BadPerson")
        {
            //监控画面
            if (CanAddPoint)
            {
                ChangeStatus();
                other.transform.parent.GetComponent<BadPersonScript>().AddGravity();
            }
        }
        else if (other.tag == "Apple")
        {
            if (CanAddPoint)
            {
                ChangeStatus();
            }
            // The script sits on a different ancestor for each tag: two levels up for Apple,
            // XiGua, Bubble and Bulb, one level up for Dish, Pineapple, Bottle and Balloon.
            other.transform.parent.parent.GetComponent<AppleScript>().PlayParticle();
        }
        else if (other.tag == "XiGua")
        {
            if (CanAddPoint)
            {
                ChangeStatus();
            }
            other.transform.parent.parent.GetComponent<WatermelonScript>().PlayParticle();
        }
        else if (other.tag == "Pineapple")
        {
            if (CanAddPoint)
            {
                ChangeStatus();
            }
            other.transform.parent.GetComponent<PineAppleScript>().PlayParticle();
        }
        else if (other.gameObject.tag == "Bottle")
        {
            if (CanAddPoint)
            {
                ChangeStatus();
            }
            other.transform.parent.GetComponent<BottleScript>().AddGravity();
        }
        else if (other.transform.tag == "Target")
        {
            if (CanAddPoint)
            {
                
                ChangeStatus2();
                // Parenting the arrow under the target makes it move with the target, and
                // transform.localPosition then gives the impact point in that space for the
                // particle.
                transform.SetParent(other.transform.parent);
                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Target);
                other.transform.parent.GetComponent<TargetScript>().PlayParticle(transform.localPosition);
                // The score is parsed from GameManager.NowItemName: "10" adds 10, and any text
                // that is not an integer makes int.Parse throw FormatException.
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(int.Parse(MonoSingleton<GameManager>.Instance.NowItemName));
                GetTargetRotate();
            }

        }
        else if (other.transform.tag == "Wooden")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                // The parent is chosen by collider name. "Cube" uses its parent, and "Cube_" uses
                // its grandparent with a fixed local scale. A name containing "two" uses its
                // parent. Other names use the collider itself, except names containing "no", which
                // leave the arrow's parent unchanged.
                if (other.transform.name == "Cube")
                {
                    transform.SetParent(other.transform.parent);
                }
                else if (other.transform.name == "Cube_")
                {
                    transform.SetParent(other.transform.parent.parent);
                    transform.localScale = new Vector3(25, 25, 23);
                }
                else if (!other.transform.name.Contains("no"))
                {
                    if (other.transform.name.Contains("two"))
                    {
                        transform.SetParent(other.transform.parent);
                    }
                    else
                    {
                        transform.SetParent(other.transform);
                    }
                    Debug.LogError(123123123123123L);



                }


                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Target);

                // TargetScript is added on demand when the wooden piece lacks one, so PlayParticle
                // always has a component to call.
                if (!other.GetComponent<TargetScript>())
                {
                    other.gameObject.AddComponent<TargetScript>();
                    other.transform.GetComponent<TargetScript>().PlayParticle(transform.localPosition);
                }
                else
                {
                    other.transform.GetComponent<TargetScript>().PlayParticle(transform.localPosition);
                }

                // Wooden hits pass 0 to AddScore and add no points.
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);
                GetTargetRotate();
            }
        }
        else if (other.transform.tag == "Doll")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                //没有加进木桩组合
                transform.SetParent(other.transform.parent);
                // The Doll script sits two levels above the collider, and the camera is reparented
                // to the level above that.
                other.transform.parent.parent.GetComponent<DollScript>().BeHit();

                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().SetCameraParent(other.transform.parent.parent.parent);

                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(int.Parse(MonoSingleton<GameManager>.Instance.NowItemName));
                GetTargetRotate();
            }
        }
        else if (other.transform.tag == "Chicken")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                transform.SetParent(other.transform.parent);


                // MakeSureParent.TheParent names the object that holds ChickenScript, so no fixed
                // hierarchy depth is needed here.
                other.transform.GetComponent<MakeSureParent>().TheParent.transform.GetComponent<ChickenScript>().BeHit();
            }
        }
        else if (other.transform.tag == "Duck")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                transform.SetParent(other.transform.parent);


                other.transform.GetComponent<MakeSureParent>().TheParent.transform.GetComponent<DuckScript>().BeHit();
            }
        }
        else if (other.transform.tag == "Craft")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                transform.SetParent(other.transform.parent);

                // A Craft hit hides the spinning Item and the collider's own GameObject, and adds
                // a fixed 10 points.
                Item.SetActive(false);
                //削
             
                other.transform.parent.GetComponent<CraftScript>().BeHit();
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
                other.gameObject.SetActive(false);






            }
        }
        else if (other.transform.tag == "Bomb")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();

                Item.SetActive(false);
                // A Bomb hit does not reparent the arrow, so it stays where ChangeStatus2 stopped
                // it.
                other.transform.GetComponent<BombScript>().BeHit();
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
            }


        }
        else if (other.transform.tag == "HumanTarget")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                transform.SetParent(other.transform.parent);
                other.transform.parent.GetComponent<HumanTargetScript>().BeHit(transform.localPosition);
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().SetCameraParent(other.transform.parent.parent.parent);
                // The score comes from the collider's name, so a collider named "8" adds 8.
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(int.Parse(other.transform.name));
                GetTargetRotate();
            }

        }
        else if (other.transform.tag == "Balloon")
        {
            if (CanAddPoint)
            {
                // Balloon ends the flight inline. Velocity eases to zero over 2 s, and the arrow
                // is not deactivated. The BoxCollider stays enabled, unlike in ChangeStatus2 or
                // CollisionChangeStatus.
                transform.GetComponent<Rigidbody>().useGravity = true;
                DOTween.To(() => { return transform.GetComponent<Rigidbody>().velocity; }, x => transform.GetComponent<Rigidbody>().velocity = x, Vector3.zero, 2f);
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().ReduceArrowNum();
                CanAddPoint = false;
                _isFiring = false;
                Debug.LogError(_isFiring);
                DOTween.To(() => Trail.time, e => Trail.time = e, 0f, 0.2f).OnComplete(() => {
                    Trail.enabled = false;
                });
                HaveShooting = false;
            }

            // Runs even when CanAddPoint is false, so a spent arrow still pops balloons.
            other.transform.parent.GetComponent<BalloonScript>().BeHit();
        }
        else if (other.gameObject.tag == "Bubble")
        {
            if (CanAddPoint)
            {
                //粘
                ChangeStatus();

            }
            other.transform.parent.parent.GetComponent<BubbleScript>().AddGravity();
        }
        else if (other.gameObject.tag == "Bulb")
        {
            if (CanAddPoint)
            {
                ChangeStatus();
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
                other.transform.parent.parent.GetComponent<BulbScript>().AddGravity();
            }
        }
        else if (other.gameObject.tag == "Mask")
        {
            if (CanAddPoint)
            {
                ChangeStatus();
            }
        }
    }


    /// <summary>
    /// Shared by the collision branches. Like ChangeStatus, it turns on gravity, lowers the arrow
    /// count and fades the trail. It also disables the BoxCollider and clears _isFiring, and leaves
    /// stopping or hiding the arrow to the caller.
    /// </summary>
    private void CollisionChangeStatus()
    {
        CanAddPoint = false;
        transform.GetComponent<Rigidbody>().useGravity = true;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().ReduceArrowNum();
        transform.GetComponent<BoxCollider>().enabled = false;
        DOTween.To(() => Trail.time, e => Trail.time = e, 0f, 0.2f).OnComplete(() => {
            Trail.enabled = false;
        });
        _isFiring = false;
        HaveShooting = false;
    }




    /// <summary>
    /// Handles solid contacts, again branching by tag and acting only while CanAddPoint is set.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Floor")
        {
            if (CanAddPoint)
            {
                CollisionChangeStatus();

                // After velocity eases to zero over 0.5 s, the x rotation is zeroed and rotation
                // is frozen so the arrow rests level on the floor.
                DOTween.To(() => transform.GetComponent<Rigidbody>().velocity, x => transform.GetComponent<Rigidbody>().velocity = x, Vector3.zero, 0.5f).OnComplete(() => {
                    transform.localEulerAngles = new Vector3(0f, transform.localEulerAngles.y, transform.localEulerAngles.z);
                    transform.GetComponent<Rigidbody>().freezeRotation = true;
                });

                Debug.LogError(transform.position);
                transform.SetParent(collision.transform.parent);

                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.HitRuan);

                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);
            }
        }

        else if (collision.gameObject.tag == "Far")
        {
            if (CanAddPoint)
            {
                CollisionChangeStatus();
                // Far and Wall hits hide the arrow at once.
                gameObject.SetActive(false);
            }

        }
        else if (collision.gameObject.tag == "Wall")
        {
            if (CanAddPoint)
            {
                CollisionChangeStatus();
                gameObject.SetActive(false);
            }

        }
        else if (collision.gameObject.tag == "Tu")
        {
            if (CanAddPoint)
            {
                // Tu does not call a state helper, so gravity, the trail and the collider stay
                // unchanged. Only velocity is zeroed, the arrow camera is shown and dust is
                // played.
                CanAddPoint = false;
                HaveShooting = false;
                ShowFalseCamera();
                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.HitRuan);
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().ReduceArrowNum();
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                PlayParticle("Tu");
                _isFiring = false;
            }
        }
        else if (collision.gameObject.tag == "Tie")
        {
            if (CanAddPoint)
            {
                transform.GetComponent<Rigidbody>().useGravity = true;
                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Metal);
                CanAddPoint = false;
                transform.GetComponent<Rigidbody>().useGravity = true;
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().ReduceArrowNum();
                DOTween.To(() => Trail.time, e => Trail.time = e, 0f, 0.2f).OnComplete(() => {
                    Trail.enabled = false;
                });
                _isFiring = false;
                HaveShooting = false;
                // Picks the metal particle template; see PlayParticle.
                PlayParticle("JinShu");
                // OutSideGetChange is called only when UIStatusView.IsWait is false.
                if (!MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().IsWait)
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().OutSideGetChange();
                }
            }
        }
        else if (collision.transform.tag == "Target")
        {
            if (CanAddPoint)
            {
                // Same as the trigger-side Target branch, for targets with non-trigger colliders.
                ChangeStatus2();
                transform.SetParent(collision.transform.parent);

                collision.transform.parent.GetComponent<TargetScript>().PlayParticle(transform.localPosition);
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(int.Parse(MonoSingleton<GameManager>.Instance.NowItemName));
                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Target);
                GetTargetRotate();
            }

        }
        else if (collision.transform.tag == "Wooden")
        {
            if (CanAddPoint)
            {
                ChangeStatus2();
                // Collision-side names follow other rules. "parent" uses the collider itself,
                // "two" uses its parent, and any other name leaves the arrow unparented from the
                // wood.
                if (collision.transform.name.Contains("parent"))
                {
                    transform.SetParent(collision.transform);
                }
                else if (collision.transform.name.Contains("two"))
                {
                    transform.SetParent(collision.transform.parent);
                }


                MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Target);
                PlayParticle("Tu");
                MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);

                GetTargetRotate();
            }
        }
    }
    public void ChangPosition()
    {
    }

    /// <summary>
    /// Spins Item by -rotateAngle degrees about local z each physics step; at the default 0.02 s
    /// step, rotateAngle 20 gives 1000 degrees per second.
    /// </summary>
    private void FixedUpdate()
    {
        if (HaveShooting)
        {
            Item.transform.Rotate(new Vector3(0, 0f, -rotateAngle));
        }
    }
    public void StartTrail()
    {
        if (!MonoSingleton<GameManager>.Instance.HaveTarget)
        {
            HaveShooting = true;
        }
        // Width and time are reset each call because hit handlers fade Trail.time to 0 and disable
        // the renderer.
        Trail.enabled = true;
        Trail.startWidth = 1.2f;
        Trail.time = 0.6f;

    }

    private void ShowFalseCamera()
    {
        // Puts the camera 0.05 above and 0.6 behind the arrow's pivot, facing the arrow's own
        // forward direction.
        camera.transform.localPosition = new Vector3(0f, 0.05f, -0.6f);
        camera.transform.localEulerAngles = Vector3.zero;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().CloseCamera(camera);

    }

    public void PlayParticle(string psName)
    {
        // "Tu" picks the dust child and "JinShu" the metal child. Any other name reuses the last
        // picked template, so particle must already be set.
        if (psName == "Tu")
        {
            if (particle != transform.Find("射击烟尘").GetComponent<ParticleSystem>())
            {
                particle = transform.Find("射击烟尘").GetComponent<ParticleSystem>();
            }

        }
        else if (psName == "JinShu")
        {
            if (particle != transform.Find("射击金属").GetComponent<ParticleSystem>())
            {
                particle = transform.Find("射击金属").GetComponent<ParticleSystem>();
            }
        }


        // The clone copies the template's parent and local transform, so it appears where the
        // template sits on the arrow. It is then activated and played, and removed after 3 s.
        ps = GameObject.Instantiate(particle, particle.transform.parent);
        ps.transform.SetParent(particle.transform.parent);
        ps.transform.localScale = particle.transform.localScale;
        ps.transform.localPosition = particle.transform.localPosition;
        ps.transform.localRotation = particle.transform.localRotation;
        ps.gameObject.SetActive(true);
        ps.Play();
        StartCoroutine(WaitToClosePs());
    }

    public void StraightShot(Vector3 FireDir)
    {
        // A one-off AddForce in the default Force mode. FireDir (0, 0, 1) applies (0, 0, 10000)
        // for one physics step.
        GetComponent<Rigidbody>().AddForce(Power * FireDir);
        ShotDirection = FireDir;
    }
    IEnumerator WaitToClosePs()
    {
        // ps is read after the 3 s wait, so a later PlayParticle call changes which clone this
        // destroys.
        yield return new WaitForSeconds(3f);
        Destroy(ps.gameObject);
    }

    private void GetTargetRotate()
    {
        // Wobble made of chained 0.1 s pitch tweens of +2, -4, +3, -3 and +1 degrees. Each step
        // adds to the angle at its own start, so an uninterrupted chain lasts 0.5 s and ends about
        // 1 degree below where it began.
        LocalArrow.transform.DOLocalRotate(LocalArrow.transform.localEulerAngles + new Vector3(2f, 0f, 0f), 0.1f).OnComplete(delegate
        {
            LocalArrow.transform.DOLocalRotate(LocalArrow.transform.localEulerAngles + new Vector3(-4f, 0f, 0f), 0.1f).OnComplete(delegate
            {
                LocalArrow.transform.DOLocalRotate(LocalArrow.transform.localEulerAngles + new Vector3(3f, 0f, 0f), 0.1f).OnComplete(delegate
                {
                    LocalArrow.transform.DOLocalRotate(LocalArrow.transform.localEulerAngles + new Vector3(-3f, 0f, 0f), 0.1f).OnComplete(delegate
                    {
                        LocalArrow.transform.DOLocalRotate(LocalArrow.transform.localEulerAngles + new Vector3(1f, 0f, 0f), 0.1f).SetEase(Ease.OutBack);
                    });
                });
            });
        });
    }
    /// <summary>
    /// Points the arrow at lastPoint and moves it there in local space with a linear 0.8 s tween.
    /// The tween is kept in flyTween so a sticking hit can kill it.
    /// </summary>
    public void Fire(Vector3 lastPoint)
    {


        // LookAt takes lastPoint as a world position, while the distance and DOLocalMove below use
        // it as a local position.
        transform.LookAt(lastPoint);

        Debug.LogError(lastPoint + "  " + Vector3.Distance(transform.localPosition, lastPoint));

        if (Vector3.Distance(transform.localPosition, lastPoint) < 100f)
        {
            // Distance divided by 100, capped at 1. A distance of 40 gives 0.4, and 100 or more
            // gives 1.
            ContinuedTime = Vector3.Distance(transform.localPosition, lastPoint) / 100f;
        }
        else
        {
            ContinuedTime = 1f;
        }

        // The move always takes 0.8 s, so speed depends on distance: 40 units gives 50 units per
        // second. ChangeStatus2 kills it through flyTween.
        flyTween = transform.DOLocalMove(lastPoint, 0.8f, false).SetEase(Ease.Linear);
        StartTrail();
        _isFiring = true;
        // Set here as well, because StartTrail skips it when GameManager.HaveTarget is true.
        HaveShooting = true;
    }

}
