/*
 * Drives an enemy on a NavMesh through idle, patrol, chase and shooting, with Update choosing a
 * behaviour each frame and FixedUpdate doing the firing. The do* helpers set agent speed and ease
 * StateID, which feeds the animator's State_ID blend: 0 idle, 1 walk, 2 run, 3 shoot. doShoot sets
 * CanFire, and while it is set FixedUpdate raycasts from the muzzle and damages the player at
 * FireRate. setAlert, called from Start and ApplyDamage, switches the enemy from patrol to
 * following the player or fighting from waypoints. ApplyDamage lowers Health and hands off to
 * OnDead, which swaps in a ragdoll or plays a death animation.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.AI;

public class TerroristAI : MonoBehaviour
{
    public NavMeshAgent agent;
    public bool canChangeDress;
    public Material BodyMat;
    public Texture[] Uniforms;
    public GameObject model;
    public GameObject muzzle;
    public Animator animator;
    /// <summary>
    /// Parent transform whose direct children become the patrol route, in child order, when Start
    /// runs.
    /// </summary>
    public Transform wayPoints;
    /// <summary>
    /// Start appends the children of wayPoints to whatever this list already holds.
    /// </summary>
    public List<Transform> totalWaypoints = new List<Transform>();
    /// <summary>
    /// Snapshot of waypoint positions taken in Start. Routing reads only this list, so moving the
    /// waypoint objects later has no effect.
    /// </summary>
    public List<Vector3> _totalWaypoints = new List<Vector3>();
    /// <summary>
    /// Overwritten in Start with a random value from 2 to 10 seconds, so the inspector value is
    /// never read.
    /// </summary>
    public float StayTime = 5f;
    /// <summary>
    /// Player distance under which a FOLLOWER stops chasing the player directly and holds positions
    /// near them.
    /// </summary>
    public float ShootingDistance = 5f;
    /// <summary>
    /// Seconds spent firing at a reached position before moving on. Both alert behaviours use it.
    /// </summary>
    public float ShootTime = 3f;
    /// <summary>
    /// Seconds between shots, counted in FixedUpdate.
    /// </summary>
    public float FireRate = 0.3f;
    public float ReloadTime = 5f;
    public float Health = 100f;
    /// <summary>
    /// Scales the per-frame StateID easing. The model turns at twice this rate.
    /// </summary>
    public float speedOfchange = 2f;
    public float walkSpeed = 1.5f;
    public float runSpeed = 3.5f;
    public float PlayerDamageApply = 3.5f;
    /// <summary>
    /// Random holding points use this full radius around the player, but only half of it around the
    /// enemy itself.
    /// </summary>
    public float positionHoldingRadius = 5f;
    /// <summary>
    /// While true, FixedUpdate never fires, even if CanFire is set.
    /// </summary>
    public bool CanFreez;
    public float hitForce = 25f;
    public enum StartBehave { IDLE, WALKER };
    public enum AlertBehave { WAYPOINTS, FOLLOWER };
    public StartBehave _StartBehave;
    public AlertBehave _AlertBehave;
    public bool isAlerted;
    /// <summary>
    /// When true, the enemy alerts itself in Start.
    /// </summary>
    public bool canAlertOther;
    private float _fireRateCounter;
    private float _reloadCounter;
    public bool isDead;
    public Transform PlayerTarget;
    /// <summary>
    /// Animator blend value, written to State_ID each frame.
    /// </summary>
    public float StateID;
    /// <summary>
    /// Written by doShoot in Update and read in FixedUpdate. It keeps its value until doShoot runs
    /// again.
    /// </summary>
    private bool CanFire;
    private RaycastHit OnHit;
    public AudioClip FireSound;
    public AudioClip[] AlertDialogues;
    private AudioSource Audios;
    private float pointFinder;
    public GameObject DeadBody;
    public bool RagdollDeaTh;
    /// <summary>
    /// Name of the last hit-reaction trigger. Update watches for this state, and OnDead resets it.
    /// </summary>
    private string hit = string.Empty;
    public bool isRandom;
    /// <summary>
    /// In sequential mode the index is incremented before use, so starting from 0 the first move
    /// goes to index 1.
    /// </summary>
    public int indexOfPosition;
    public void setFreez(bool value)
    {
        CanFreez = value;
    }
    void Start()
    {
        // Appends every direct child of wayPoints in hierarchy order.
        for (int i = 0; i < wayPoints.childCount; i++)
        {
            totalWaypoints.Add(wayPoints.GetChild(i));
        }
        // Positions are copied only when the list is non-empty; otherwise _totalWaypoints keeps
        // its existing entries.
        if (totalWaypoints.Count > 0)
        {
            _totalWaypoints.Clear();
            for (int i = 0; i < totalWaypoints.Count; i++)
            {
                _totalWaypoints.Add(totalWaypoints[i].position);
            }
        }
        muzzle.SetActive(false);
        // Must be fetched before setAlert below, which plays a dialogue only when an AudioSource
        // exists.
        Audios = GetComponent<AudioSource>();
        if (canAlertOther)
        {
            setAlert();
        }
        if (canChangeDress)
        {
            // Integer Random.Range excludes the upper bound, so the index runs from 0 to Length-1.
            // Assigning the texture changes the Material itself, so every renderer using BodyMat
            // changes too.
            BodyMat.mainTexture = Uniforms[Random.Range(0, Uniforms.Length)];
        }
        // Gives each enemy its own pause of 2 to 10 seconds at waypoints.
        StayTime = Random.Range(2f, 10f);
       
    }
    void doIdle()
    {
        StateID = Mathf.Lerp(StateID, 0f, Time.deltaTime * speedOfchange);
        // Clamping to the range 0 to 0 makes StateID exactly 0 after the Lerp, so idle snaps
        // rather than eases.
        StateID = Mathf.Clamp(StateID, 0f, 0f);
        // The speed check runs the stop setup once per switch into idle. An acceleration of 100
        // brakes almost at once, and the velocity is cleared.
        if (agent.speed != 0f)
        {
            agent.speed = 0f;
            agent.acceleration = 100f;
            agent.Stop();
            agent.velocity = Vector3.zero;
        }
    }
    void doWalk()
    {
        // Example: with StateID 0, deltaTime 0.02 and speedOfchange 2, t is 0.04 and StateID
        // becomes 0.04. The clamp at 1 drops a higher value, such as 2 from running, straight to
        // 1.
        StateID = Mathf.Lerp(StateID, 1f, Time.deltaTime * speedOfchange);
        StateID = Mathf.Clamp(StateID, 0f, 1f);
        // Runs only on a change of gait: an acceleration of 8 and Resume undo the hard stop from
        // doIdle or doShoot.
        if (agent.speed != walkSpeed)
        {
            agent.speed = walkSpeed;
            agent.acceleration = 8f;
            agent.Resume();
        }
        // Only the model child turns, toward the agent's desired velocity, at twice the blend
        // rate.
        Quaternion lookRotation = Quaternion.LookRotation(agent.desiredVelocity);
        model.transform.rotation = Quaternion.Slerp(model.transform.rotation, lookRotation, Time.deltaTime * speedOfchange * 2f);
    }
    void doRun()
    {
        // Same as doWalk but aiming for 2. Coming from the shoot value 3, the clamp drops StateID
        // to 2 at once.
        StateID = Mathf.Lerp(StateID, 2f, Time.deltaTime * speedOfchange);
        StateID = Mathf.Clamp(StateID, 0f, 2f);
        if (agent.speed != runSpeed)
        {
            agent.speed = runSpeed;
            agent.acceleration = 8f;
            agent.Resume();
        }
        Quaternion lookRotation = Quaternion.LookRotation(agent.desiredVelocity);
        model.transform.rotation = Quaternion.Slerp(model.transform.rotation, lookRotation, Time.deltaTime * speedOfchange * 2f);
    }
    void FixedUpdate()
    {
        // Fires on physics ticks whenever Update has set CanFire.
        if (CanFire && !CanFreez)
        {
            // The aim point is 0.5 above the player's pivot, with a random 0 to 0.2 offset on x
            // and z for slight spread.
            Vector3 lookTarget = PlayerTarget.position + new Vector3(Random.Range(0f, 0.2f), 0.5f, Random.Range(0f, 0.2f)) - muzzle.transform.position;
            // Line-of-sight test up to 100 units. If the ray hits nothing, neither branch runs and
            // the muzzle and counter stay as they were.
            if (Physics.Raycast(muzzle.transform.position, lookTarget, out OnHit, 100f))
            {
                if (OnHit.collider.tag == "Player")
                {
                    // Inside FixedUpdate, Time.deltaTime returns the fixed step. With FireRate 0.3
                    // and a 0.02 step, a shot fires about every 15 ticks.
                    _fireRateCounter += Time.deltaTime;
                    if (_fireRateCounter >= FireRate)
                    {
                        _fireRateCounter = 0f;
                        if (Audios)
                        {
                            Audios.PlayOneShot(FireSound);
                        }
                        // The flash stays on between shots until the view is blocked or CanFire is
                        // cleared.
                        muzzle.SetActive(true);
                        PlayerTarget.GetComponent<playercontroller>().Damage(PlayerDamageApply);
                    }
                }
                else
                {
                    // With the view blocked, the enemy picks a new random spot near the player.
                    // This repeats on every tick while blocked, even for WAYPOINTS enemies, so the
                    // destination keeps changing and an alert line may play.
                    muzzle.SetActive(false);
                    tempPose = getRandomPointPlayer(positionHoldingRadius);
                    if (agent.isActiveAndEnabled)
                    {
                        agent.SetDestination(tempPose);
                        // Sends the request again if the agent does not report the requested point
                        // as its destination.
                        if (agent.destination != tempPose)
                        {
                            agent.SetDestination(tempPose);
                        }
                    }
                }
            }
        }
        else
        {
            muzzle.SetActive(false);
        }
    }
    /// <summary>
    /// Time spent at the current alert position. It is reset whenever a new position is chosen.
    /// </summary>
    private float shootTimer;
    private float stayTimer;
    /// <summary>
    /// Last requested holding point. The FOLLOWER branch compares it with the agent's destination.
    /// </summary>
    private Vector3 tempPose;
    /// <summary>
    /// Picks a point up to radius/2 from this enemy and snaps it to the nearest NavMesh spot within
    /// radius, using only area 0 (mask 1). For example, radius 5 gives an offset of up to 2.5,
    /// searched within 5. It also plays a random alert line if the AudioSource is idle.
    /// </summary>
    Vector3 getRandomPoint(float radius)
    {
        Vector3 randomPoint = Random.insideUnitSphere * (radius / 2f);
        randomPoint += transform.position;
        NavMeshHit hit;
        NavMesh.SamplePosition(randomPoint, out hit, radius, 1);
        Vector3 finalPosition = hit.position;
        if (Audios && !Audios.isPlaying)
        {
            Audios.PlayOneShot(AlertDialogues[Random.Range(0, AlertDialogues.Length)]);
        }
        return finalPosition;
    }
    /// <summary>
    /// Same as getRandomPoint, but centred on PlayerTarget with the full radius: radius 5 allows up
    /// to 5 units from the player.
    /// </summary>
    Vector3 getRandomPointPlayer(float radius)
    {
        Vector3 randomPoint = Random.insideUnitSphere * radius;
        randomPoint += PlayerTarget.position;
        NavMeshHit hit;
        NavMesh.SamplePosition(randomPoint, out hit, radius, 1);
        Vector3 finalPosition = hit.position;
        if (Audios && !Audios.isPlaying)
        {
            Audios.PlayOneShot(AlertDialogues[Random.Range(0, AlertDialogues.Length)]);
        }
        return finalPosition;
    }
    void doReload()
    {
    }
    /// <summary>
    /// Sets CanFire for FixedUpdate. When false it only clears the flag and leaves blend and speed
    /// alone, so callers that move on pair it with doRun.
    /// </summary>
    void doShoot(bool canShoot)
    {
        CanFire = canShoot;
        if (canShoot)
        {
            StateID = Mathf.Lerp(StateID, 3f, Time.deltaTime * speedOfchange);
            StateID = Mathf.Clamp(StateID, 0f, 3f);
            Vector3 look = PlayerTarget.position - transform.position;
            // Zeroing y turns the model only around the vertical axis. FixedUpdate's raycast
            // handles the actual aim.
            look.y = 0f;
            Quaternion lookRotation = Quaternion.LookRotation(look);
            model.transform.rotation = Quaternion.Slerp(model.transform.rotation, lookRotation, Time.deltaTime * speedOfchange * 2f);
            // Stops the agent once, so the enemy fires from a standing position.
            if (agent.speed != 0f)
            {
                agent.speed = 0f;
                agent.acceleration = 100f;
                agent.Stop();
                agent.velocity = Vector3.zero;
            }
        }
    }
    public void setAlert()
    {
        // Only the dead branch of Update clears isAlerted, so later calls do nothing. Audios may
        // still be null if this runs before Start.
        if (!isAlerted)
        {
            if (Audios)
            {
                Audios.PlayOneShot(AlertDialogues[Random.Range(0, AlertDialogues.Length)]);
            }
            isAlerted = true;
            // If PlayerTarget is already assigned, the search and first destination are skipped.
            // If no playercontroller exists, isAlerted stays true and Update keeps searching.
            if (PlayerTarget == null)
            {
                if (FindObjectOfType<playercontroller>())
                {
                    PlayerTarget = FindObjectOfType<playercontroller>().gameObject.transform;
                    // Only FOLLOWER gets a first holding point here; WAYPOINTS keeps its current
                    // destination.
                    if (_AlertBehave.Equals(AlertBehave.FOLLOWER))
                    {
                        tempPose = getRandomPointPlayer(positionHoldingRadius);
                        if (agent.isActiveAndEnabled)
                        {
                            agent.SetDestination(tempPose);
                            if (agent.destination != tempPose)
                            {
                                agent.SetDestination(tempPose);
                            }
                        }
                    }
                }
            }
        }
    }
    public bool getAlert()
    {
        return isAlerted;
    }
    public bool canAlertOthers()
    {
        return canAlertOther;
    }
    /// <summary>
    /// Example: with Health 100, three hits of 35 leave 65, 30 and then -5, which calls OnDead.
    /// Every call after that returns at once.
    /// </summary>
    public void ApplyDamage(float _dmg, Vector3 _dir, string _hittedOn)
    {
        if (isDead)
        {
            return;
        }
        Health -= _dmg;
        if (Health <= 0f)
        {
            // OnDead runs before isDead is set. Destroy is deferred to the end of the frame, so
            // the alert below still runs on the killing blow; the hit trigger does not.
            OnDead(_dir);
            isDead = true;
            print("Hitt  by: "+_hittedOn);
        }
        if (!getAlert())
        {
            setAlert();
        }
        if (!isDead)
        {
            // Integer Random.Range(1, 4) yields 1 to 3, so the trigger is Hitted_1, Hitted_2 or
            // Hitted_3.
            hit = "Hitted_" + Random.Range(1, 4).ToString();
            animator.SetTrigger(hit);
        }
    }
    void OnDead(Vector3 dir)
    {
        if (RagdollDeaTh)
        {
            // change body with ragdoll
            GameObject temp = Instantiate(DeadBody, model.transform.position, model.transform.rotation);
            // GetComponentsInChildren includes the root. Each Rigidbody gets the full impulse dir
            // * hitForce, so a unit dir with hitForce 25 gives 25 per body, not a share.
            Transform[] childs = temp.GetComponentsInChildren<Transform>();
            foreach (var child in childs)
            {
                if (child.GetComponent<Rigidbody>())
                {
                    child.gameObject.GetComponent<Rigidbody>().AddForce(dir * hitForce, ForceMode.Impulse);
                }
            }
            // Removed at the end of the frame, while the ragdoll instance remains.
            Destroy(gameObject);
        }
        else
        {
            // Clearing a pending hit trigger keeps it from overriding the Dead transition.
            animator.ResetTrigger(hit);
            animator.SetTrigger("Dead");
            // During these 5 seconds, Update's dead branch keeps the agent off and firing
            // disabled.
            Destroy(gameObject, 5f);
        }
    }
    void Update()
    {
        // Runs every frame until destruction, so a dead enemy stays unalerted and never fires.
        if (isDead)
        {
            isAlerted = false;
            doShoot(false);
            agent.enabled = false;
            return;
        }
        if (!isDead)
        {
            // While layer 0 plays the last hit-reaction state, the enemy stops firing and its
            // agent is disabled, which freezes it in place.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName(hit))
            {
                doShoot(false);
                agent.enabled = false;
                return;
            }
            // Sends the animator the value eased by the previous frame's do* call.
            animator.SetFloat("State_ID", StateID);
            // Re-enables the agent after a hit reaction. This must happen before remainingDistance
            // and SetDestination are used below.
            if (!agent.enabled)
            {
                agent.enabled = true;
            }
            if (!isAlerted)
            {
                if (_StartBehave.Equals(StartBehave.IDLE))
                {
                    doIdle();
                }
                else if (_StartBehave.Equals(StartBehave.WALKER))
                {
                    if (agent.remainingDistance < 0.5f)
                    {
                        stayTimer += Time.deltaTime;
                        if (stayTimer >= StayTime)
                        {
                            stayTimer = 0f;
                            if (isRandom)
                            {
                                // A random pick can repeat the current index; the destination
                                // check then skips a needless request.
                                indexOfPosition = Random.Range(0, _totalWaypoints.Count);
                                if (agent.destination != _totalWaypoints[indexOfPosition])
                                {
                                    agent.SetDestination(_totalWaypoints[indexOfPosition]);
                                }
                            }
                            else
                            {
                                // Sequential mode wraps around: with 3 waypoints, index 2 becomes
                                // 3 and resets to 0.
                                indexOfPosition++;
                                if (indexOfPosition >= _totalWaypoints.Count)
                                {
                                    indexOfPosition = 0;
                                }
                                if (agent.destination != _totalWaypoints[indexOfPosition])
                                {
                                    agent.SetDestination(_totalWaypoints[indexOfPosition]);
                                }
                            }
                        }
                        // Stays idle while waiting, including on the frame a new destination is
                        // set. Walking starts once remainingDistance exceeds 0.5.
                        doIdle();
                    }
                    else
                    {
                        doWalk();
                    }
                }
            }
            else
            {
                // With no target, the enemy searches for a playercontroller and, for either alert
                // behaviour, heads near it if found. Either way the rest of the frame is skipped.
                if (PlayerTarget == null)
                {
                    // try find
                    if (FindObjectOfType<playercontroller>())
                    {
                        PlayerTarget = FindObjectOfType<playercontroller>().gameObject.transform;
                        tempPose = getRandomPointPlayer(positionHoldingRadius);
                        agent.SetDestination(tempPose);
                        if (agent.destination != tempPose)
                        {
                            agent.SetDestination(tempPose);
                        }
                    }
                    return;
                }
                if (_AlertBehave.Equals(AlertBehave.FOLLOWER))
                {
                    if (Vector3.Distance(PlayerTarget.position, transform.position) < ShootingDistance)
                    {
                        // Tighter 0.2 arrival threshold. The enemy fires for ShootTime seconds,
                        // about 3 by default, then moves to a new random point near the player.
                        if (agent.remainingDistance < 0.2f)
                        {
                            shootTimer += Time.deltaTime;
                            if (shootTimer >= ShootTime)
                            {
                                shootTimer = 0f;
                                tempPose = getRandomPointPlayer(positionHoldingRadius);
                                agent.SetDestination(tempPose);
                                if (agent.destination != tempPose)
                                {
                                    agent.SetDestination(tempPose);
                                }
                            }
                            else
                            {
                                doShoot(true);
                            }
                        }
                        else
                        {
                            // While moving, the enemy runs without firing. If the agent's
                            // destination no longer matches tempPose, it picks a point near itself
                            // using half the radius.
                            doRun();
                            doShoot(false);
                            if (agent.destination != tempPose)
                            {
                                tempPose = getRandomPoint(positionHoldingRadius);
                                agent.SetDestination(tempPose);
                            }
                        }
                    }
                    else
                    {
                        doRun();
                        doShoot(false);
                        // Re-requests the path whenever the player has moved away from the current
                        // destination.
                        if (agent.destination != PlayerTarget.position)
                        {
                            agent.SetDestination(PlayerTarget.position);
                        }
                    }
                }
                else if (_AlertBehave.Equals(AlertBehave.WAYPOINTS))
                {
                    // At each waypoint the enemy fires for ShootTime seconds, then moves to the
                    // next one, chosen as in patrol. While travelling it runs without firing.
                    if (agent.remainingDistance < 0.5f)
                    {
                        shootTimer += Time.deltaTime;
                        if (shootTimer >= ShootTime)
                        {
                            shootTimer = 0f;
                            if (isRandom)
                            {
                                indexOfPosition = Random.Range(0, _totalWaypoints.Count);
                                if (agent.destination != _totalWaypoints[indexOfPosition])
                                {
                                    agent.SetDestination(_totalWaypoints[indexOfPosition]);
                                }
                            }
                            else
                            {
                                indexOfPosition++;
                                if (indexOfPosition >= _totalWaypoints.Count)
                                {
                                    indexOfPosition = 0;
                                }
                                if (agent.destination != _totalWaypoints[indexOfPosition])
                                {
                                    agent.SetDestination(_totalWaypoints[indexOfPosition]);
                                }
                            }
                        }
                        else
                        {
                            // Turns the model toward the player. A hit still needs clear line of
                            // sight in FixedUpdate; otherwise FixedUpdate sends the enemy toward
                            // the player and away from its waypoint.
                            doShoot(true);
                        }
                    }
                    else
                    {
                        doRun();
                        doShoot(false);
                    }
                }
            }
        }
    }
}
