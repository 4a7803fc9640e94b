/*
 * A zombie enemy driven by an Animator, a NavMeshAgent and a table of per-state animation ids,
 * sounds and agent settings. Start finds the agent and target, optionally collects patrol points
 * from the children of walkPoints, and applies the first state. Update then either patrols with
 * pauses between points (Normal) or chases and attacks targetObj (Alerted or AttackPlayer). The
 * idle, walk, run, attack and dead helpers switch state through UpdateState. hitAnim sets the
 * Animator directly, and the comeBack coroutine later restores the previous generalState. OnHit
 * handles score popups, health, death (ragdoll swap or timed destroy) and achievements.
 */
using UnityEngine;

public class MadZombie : Zombie
{
    public float health = 100;
    public bool isDead;
    public bool isRagdoll;
    public float destroyTime = 3f;
    public bool isDamaged;
    public GameObject deadRagdol;
    public GameObject targetObj;
    /// <summary>
    /// Indexes totalStates, so totalStates needs at least six entries once the dead state (5) is
    /// reached.
    /// </summary>
    public int generalState; //0:Idle,1:Walk,2:Run,3:Attack,4:Hit,5:Die

    /// <summary>
    /// Holds the state saved when a hit reaction begins; comeBack restores it.
    /// </summary>
    public int lastState;

    public State[] totalStates;

    public AudioSource soundFxManager;

    public bool canWalk;

    public GameObject walkPoints;
    public Vector3[] walkPositions;

    /// <summary>
    /// While true, OnHit shows no score; setAgain flips it back two seconds later.
    /// </summary>
    private bool isScore;

    private AudioClip lastPlay;
    /// <summary>
    /// Holds the loop flag from the last UpdateState, reused by playEffects when it resumes the
    /// state sound.
    /// </summary>
    private bool isLooped;
    public bool isHitted;
    public bool canRandomWalk;
    public bool isWalking;
    public float waitingTime = 2;
    public int walkIndex;
    /// <summary>
    /// Counts seconds spent idle at a patrol point and resets to zero once it reaches waitingTime.
    /// </summary>
    private float waitTimeValue;
    private Coroutine comeBackRoutine;
    /// <summary>
    /// Only the first call has an effect, because isDamaged never resets. It moves every state
    /// except the last two to its BrokenID; with six entries, indices 0 to 3 change.
    /// </summary>
    void getDamaged()
    {
        if (!isDamaged)
        {
            isDamaged = true;
            for (int index = 0; index < totalStates.Length - 2; index++)
            {
                totalStates[index].CurrentID = totalStates[index].BrokenID;
            }
        }

    }

    /// <summary>
    /// Skips the AlertID swap once damaged, so broken variants win over alert ones. The zombie
    /// still becomes Alerted, which makes Update chase targetObj.
    /// </summary>
    public void getAlerted()
    {
        if (!isDamaged)
        {
            for (int index = 0; index < totalStates.Length - 2; index++)
            {
                totalStates[index].CurrentID = totalStates[index].AlertID;
            }
        }

        StateOfZmobie = zombieState.Alerted;

    }

    System.Collections.IEnumerator setAgain()
    {
        yield return new WaitForSeconds(2);
        isScore = !isScore;
    }

    public override void OnHit(float dmg, Vector3 dir, string bodyPart)
    {
        if (isDead)
        {
            return;
        }
        // A score shows at most once per two-second window. Body hits give Random.Range(20, 50),
        // which is 20 to 49 because the int maximum is exclusive; any other part gives 50 to 199.
        if (!isScore)
        {
            isScore = !isScore;
            if (bodyPart.Equals("Body"))
            {
                ZombieGame.GameController.Instance.showScore(Random.Range(20, 50));
            }
            else
            {
                ZombieGame.GameController.Instance.showScore(Random.Range(50, 200));
            }

            StopCoroutine(setAgain());
            StartCoroutine(setAgain());
        }
        // The shot is reported on every hit, even during the score cooldown.
        ZombieGame.GameController.Instance.shotInfo(bodyPart);
        health -= dmg;
        // Setting isDead makes later OnHit calls and Update return early.
        if(health <= 0)
        {
            health = 0;
            isDead = true;
            // A ragdoll swap spawns deadRagdol at Body's pose and destroys the zombie at once.
            // Otherwise the death animation plays and the object is destroyed after destroyTime
            // seconds.
            if(isRagdoll)
            {
                Instantiate(deadRagdol, Body.position, Body.rotation);
                Destroy(gameObject);
            }
            else
            {
                deadAnim();
                Destroy(gameObject, destroyTime);
            }
            ZombieGame.GameController.Instance.updateTarget();

            // The second achievement flag is true for any bodyPart other than "Body".
            if (bodyPart.Equals("Body"))
            {
                GPGSHandler.Instance.AddEnemyKilledAchievement(false, false, ZombieGame.GameController.Instance._playerData.getSelectedWeapon(), 1);
            }
            else
            {
                GPGSHandler.Instance.AddEnemyKilledAchievement(false, true, ZombieGame.GameController.Instance._playerData.getSelectedWeapon(), 1);
            }
        }
        else
        {
            // A non-lethal hit switches to the broken animation ids before the hit reaction plays.
            getDamaged();
            hitAnim();
        }
    }

    /// <summary>
    /// Plays fx once at full volume. After forTime seconds it resumes a clip of the current state
    /// at half volume with the saved loop flag, or stays silent if the zombie died meanwhile.
    /// </summary>
    System.Collections.IEnumerator playEffects(AudioClip fx, float forTime)
    {
        while(soundFxManager.volume > 0.0f)
        {
            soundFxManager.volume -= 0.12f;
        }
        soundFxManager.Stop();

        soundFxManager.clip = fx;
        soundFxManager.loop = false;
        soundFxManager.volume = 1;
        soundFxManager.Play();
        yield return new WaitForSeconds(forTime);
        if (!isDead)
        {
            soundFxManager.volume = 0.5f;
            soundFxManager.clip = getLastClip();
            soundFxManager.loop = isLooped;
            soundFxManager.Play();
        }
        else
        {
            soundFxManager.Stop();
        }

    }

    /// <summary>
    /// Picks a random clip of the current state when isRandomPlay is set, otherwise the first one,
    /// so soundFx must not be empty.
    /// </summary>
    AudioClip getLastClip()
    {
        AudioClip lastClip;
        if(totalStates[generalState].isRandomPlay)
        {
            lastClip = totalStates[generalState].soundFx[Random.Range(0, totalStates[generalState].soundFx.Length)];
        }
        else
        {
            lastClip = totalStates[generalState].soundFx[0];
        }
        return lastClip;
    }


    void Start()
    {
        agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();

        if (targetObj == null)
        {
            // An unassigned target falls back to the playercontroller object, which is also handed
            // to a DamagePlayer on Body when one exists.
            targetObj = FindObjectOfType<playercontroller>().gameObject;
            if (Body.GetComponent<DamagePlayer>())
            {
                Body.GetComponent<DamagePlayer>().targetObj = targetObj.GetComponent<playercontroller>();
            }
        }

        if (canWalk)
        {
            // Patrol points are copied once as world positions, so later moves of the children are
            // not followed.
            walkPositions = new Vector3[walkPoints.transform.childCount];
            for (int index = 0; index < walkPoints.transform.childCount; index++)
            {
                walkPositions[index] = walkPoints.transform.GetChild(index).position;
            }
            if (canRandomWalk)
            {
                walkIndex = Random.Range(0, walkPositions.Length);
            }
            else
            {
                // The index advances before first use. From 0 with three points the first
                // destination is index 1; with one point it wraps back to 0.
                walkIndex++;
                if (walkIndex >= walkPositions.Length)
                {
                    walkIndex = 0;
                }
            }
            agent.SetDestination(walkPositions[walkIndex]);
            walkAnim();
        }
        else
        {
            generalState = 0;
        }
        // Applies the chosen state's sound, agent settings and animator parameters.
        UpdateState();
        ZombieGame.GameController.Instance.setIndicator(transform, 1, string.Empty);
    }

    /// <summary>
    /// Pushes totalStates[generalState] into the audio source, the agent and the Animator. With
    /// isRandomPlay, CurrentID is rolled from totalAnims: x 0 and y 3 give a float in [0, 3),
    /// floored to 0, 1 or 2.
    /// </summary>
    void UpdateState()
    {
        soundFxManager.Stop();
        if(totalStates[generalState].isRandomPlay)
        {
            totalStates[generalState].CurrentID = Mathf.FloorToInt(Random.Range(totalStates[generalState].totalAnims.x, totalStates[generalState].totalAnims.y));
            soundFxManager.clip = totalStates[generalState].soundFx[Random.Range(0, totalStates[generalState].soundFx.Length)];
        }
        else
        {
            soundFxManager.clip = totalStates[generalState].soundFx[0];
        }
        soundFxManager.loop = totalStates[generalState].isLooped;
        // Saved for playEffects, which resumes this clip and loop setting after a one-off effect.
        lastPlay = soundFxManager.clip;
        isLooped = soundFxManager.loop;
        soundFxManager.volume = 0.5f;
        soundFxManager.Play();
        if (agent != null)
        {
            agent.speed = totalStates[generalState].agentSpeed;
            agent.acceleration = totalStates[generalState].agentAccel;
            agent.stoppingDistance = totalStates[generalState].agentDistance;
        }
        AnimController.SetInteger("GeneralState", generalState);
        // The float parameter named by stateName carries CurrentID and selects the animation
        // variant within the state.
        AnimController.SetFloat(totalStates[generalState].stateName, totalStates[generalState].CurrentID);
    }



    /// <summary>
    /// Comparing against the Animator's GeneralState rather than generalState makes UpdateState run
    /// once per change instead of every frame, so the sound isn't restarted each frame.
    /// </summary>
    void idleAnim()
    {
        if (AnimController.GetInteger("GeneralState") != 0)
        {
            generalState = 0;
            UpdateState();
        }
        agent.velocity = Vector3.zero;
    }

    void walkAnim()
    {
        if (AnimController.GetInteger("GeneralState") != 1)
        {
            generalState = 1;
            UpdateState();
        }
    }
    void runAnim()
    {
        if (AnimController.GetInteger("GeneralState") != 2)
        {
            generalState = 2;
            UpdateState();
        }
        // Turns Body toward the destination by a fraction of deltaTime × 20, about 0.33 per frame
        // at 60 fps.
        Body.transform.rotation = Quaternion.Slerp(Body.transform.rotation, Quaternion.LookRotation(agent.destination - Body.transform.position), Time.deltaTime * 20);
    }

    void attackAnim()
    {
        if (AnimController.GetInteger("GeneralState") != 3)
        {
            generalState = 3;
            UpdateState();
        }
        Body.transform.rotation = Quaternion.Slerp(Body.transform.rotation, Quaternion.LookRotation(targetObj.transform.position - Body.transform.position), Time.deltaTime * 20);

        agent.velocity = Vector3.zero;

    }

    /// <summary>
    /// Freezes the agent for forTime seconds, then restores generalState without calling
    /// UpdateState. The Animator keeps GeneralState 4 until the next helper call switches it.
    /// </summary>
    System.Collections.IEnumerator comeBack(float forTime, int toState)
    {
        isHitted = true;
        agent.velocity = Vector3.zero;
        yield return new WaitForSeconds(forTime);
        generalState = toState;
        isHitted = false;

        agent.velocity = agent.desiredVelocity;
    }

    void hitAnim()
    {
        // The pre-hit state is saved only when not already reacting, so repeated hits still return
        // to it rather than to 4.
        if (AnimController.GetInteger("GeneralState") != 4)
        {
            lastState = generalState;
        }
        if (AnimController.GetInteger("GeneralState") != 4)
        {
            generalState = 4;
            // Sets the Animator directly instead of calling UpdateState, so the current state
            // sound keeps playing and the hit sound is layered over it with PlayOneShot.
            AnimController.SetInteger("GeneralState", generalState);

            if(totalStates[generalState].isRandomPlay)
            {
                totalStates[generalState].CurrentID = Mathf.FloorToInt(Random.Range(totalStates[generalState].totalAnims.x, totalStates[generalState].totalAnims.y));

                soundFxManager.PlayOneShot(totalStates[generalState].soundFx[Random.Range(0, totalStates[generalState].soundFx.Length)]);
            }
            else
            {
                soundFxManager.PlayOneShot(totalStates[generalState].soundFx[0]);
            }

        }
        AnimController.SetTrigger("isHitted");
        // Cancels any earlier timer so only the latest hit decides when the zombie recovers.
        if (comeBackRoutine != null)
        {
            StopCoroutine(comeBackRoutine);
        }
        // Waits for the clip length when the Animator is already in "Hitted", otherwise falls back
        // to half a second.
        if (AnimController.GetCurrentAnimatorStateInfo(0).IsName("Hitted"))
        {
            comeBackRoutine = StartCoroutine(comeBack(AnimController.GetCurrentAnimatorStateInfo(0).length, lastState));
            print("Hit Animation State Length: " + AnimController.GetCurrentAnimatorStateInfo(0).length);
        }
        else
        {
            comeBackRoutine = StartCoroutine(comeBack(0.5f, lastState));
        }
    }

    void deadAnim()
    {
        if (AnimController.GetInteger("GeneralState") != 5)
        {
            generalState = 5;
            UpdateState();
        }
        agent.velocity = Vector3.zero;
        // Removes the indicator registered in Start.
        ZombieGame.GameController.Instance.removeIndicator(transform);
    }

    void Update()
    {
        if (isDead)
        {
            return;
        }
        if (StateOfZmobie == zombieState.Normal)
        {
            // Arrival counts once the agent is within stoppingDistance. It then idles until
            // waitTimeValue reaches waitingTime (2 seconds is about 120 frames at 60 fps) before
            // heading to the next point.
            if (canWalk && Vector3.Distance(agent.transform.position, agent.destination) < agent.stoppingDistance)
            {

                isWalking = false;
                waitTimeValue += Time.deltaTime;
                idleAnim();
                if(waitTimeValue >= waitingTime)
                {
                    waitTimeValue = 0;
                    if (canRandomWalk)
                    {
                        walkIndex = Random.Range(0, walkPositions.Length);
                    }
                    else
                    {
                        walkIndex++;
                        if (walkIndex >= walkPositions.Length)
                        {
                            walkIndex = 0;
                        }
                    }
                    agent.SetDestination(walkPositions[walkIndex]);
                    walkAnim();
                }
                
            }

        }
        else if (StateOfZmobie == zombieState.Alerted || StateOfZmobie == zombieState.AttackPlayer)
        {
            // Without a target the agent is pinned to its own position and idles.
            if (targetObj == null)
            {
                agent.SetDestination(transform.position);
                idleAnim();


                return;
            }
            // The path updates only when the target has moved away from the current destination;
            // the animation is chosen every frame.
            if (agent.destination != targetObj.transform.position)
            {
                agent.SetDestination(targetObj.transform.position);
            }
            // Attacks when within stopping distance, otherwise runs unless the Animator's isHitted
            // parameter is set.
            if (Vector3.Distance(agent.transform.position, agent.destination) < agent.stoppingDistance)
            {

                attackAnim();
            }
            else
            {
                if (!AnimController.GetBool("isHitted"))
                {
                    runAnim();
                }

            }
        }

    }
}
