[System.Serializable]
public partial class RandomMove2 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Behaviour mode: 1 walks and turns, 2 and 4 both show idle1 with different fade times, and 3
    /// is the final mode set on expiry.
    /// </summary>
    public int state;
    /// <summary>
    /// Holds the latest roll of 0-99, since Range(0, 100) excludes 100.
    /// </summary>
    public int rnd;
    public float behavChangeTime;
    public float timeOfChange;
    public float timeCounter;
    public float killTimeCounter;
    public float rotTimeCounter;
    public float moveSpeed;
    public float moveAnimSpeed;
    public float rotSpeed;
    public float rotTreshold;
    /// <summary>
    /// Seconds of life counted by killTimeCounter before Destroy is scheduled with a 4 s delay.
    /// </summary>
    public float killTime;
    public float lendulet;
    public float xStart;
    public float zStart;
    public bool right;
    public bool stateChangeDone;
    /// <summary>
    /// Rolled with each state-1 decision: true for rolls 60-99, which also shortens the next
    /// interval to 0.5 s.
    /// </summary>
    public bool useMove2;
    public bool move2;

    public RandomMove2()
    {
        state = 1;
        behavChangeTime = 1;
        right = true;
        moveSpeed = 0.65f;
        // Playback rate applied to the run and move2 clips; 0.1 plays them at a tenth of normal
        // speed.
        moveAnimSpeed = 0.1f;
        rotSpeed = 1;
        rotTreshold = 80;
        killTime = 30;
    }

    public virtual void Start()
    {
        // Range with int arguments yields 1, 2 or 3 seconds for the first decision and 0, 1 or 2
        // for the first turn flip.
        behavChangeTime = UnityEngine.Random.Range(1, 4);
        timeOfChange = UnityEngine.Random.Range(0, 3);
        xStart = this.transform.position.x;
        zStart = this.transform.position.z;
        this.GetComponent<UnityEngine.Animation>()["run"].speed = moveAnimSpeed;
    }

    public virtual void Update()
    {
        timeCounter += UnityEngine.Time.deltaTime;
        killTimeCounter += UnityEngine.Time.deltaTime;
        // Each interval ends with one roll for the current state. The counter resets even in state
        // 3, which has no roll.
        if (timeCounter > behavChangeTime)
        {
            timeCounter = 0;
            if (state == 1 && stateChangeDone == false)
            {
                // A roll of 0-9 gives state 2 and 11-19 gives state 4, while 10 and 20-99 stay in
                // 1. The second test also runs after a switch, and since 0-19 are below 60,
                // leaving state 1 always keeps run and sets a 1-3 s interval.
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 10)
                    state = 2;
                if (rnd > 10 && rnd < 20)
                    state = 4;
                if (rnd < 60)
                {
                    useMove2 = false;
                    behavChangeTime = UnityEngine.Random.Range(1, 4);
                }
                else
                {
                    useMove2 = true;
                    behavChangeTime = 0.5f;
                }
                stateChangeDone = true;
            }

            // Rolls below 50 return to 1, rolls 76-99 jump to 4, and 50-75 remain in 2.
            if (state == 2 && stateChangeDone == false)
            {
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 50)
                    state = 1;
                if (rnd > 75)
                    state = 4;
                stateChangeDone = true;
            }

            if (state == 4 && stateChangeDone == false)
            {
                // From state 4 the odds mirror those of state 2, with 76-99 going to 2.
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 50)
                    state = 1;
                if (rnd > 75)
                    state = 2;
                stateChangeDone = true;
            }

            stateChangeDone = false;

        }
        // killTimeCounter is never reset, so this fires after killTime seconds, and state 3 blocks
        // a second Destroy call.
        if (killTime < killTimeCounter && state != 3)
        {
            UnityEngine.GameObject.Destroy(this.gameObject, 4);
            state = 3;
        }

        if (state == 1)
        {
            rotTimeCounter += UnityEngine.Time.deltaTime;
            // Flips the turn direction each time more than timeOfChange seconds pass, then redraws
            // a new wait of 0-2 s.
            if (rotTimeCounter > timeOfChange)
            {
                right = !right;
                timeOfChange = UnityEngine.Random.Range(0, 3);
                rotTimeCounter = 0;
            }
            if (right)
                lendulet = lendulet - (10 * UnityEngine.Time.deltaTime * rotSpeed);
            if (right == false)
                lendulet = lendulet + (10 * UnityEngine.Time.deltaTime * rotSpeed);
            // With the default threshold these bounds keep lendulet within -80..80, and hitting
            // either one forces the ramp back.
            if (lendulet > rotTreshold)
            {
                lendulet = rotTreshold;
                right = true;
            }
            if (lendulet < -rotTreshold)
            {
                lendulet = -rotTreshold;
                right = false;
            }
            // Rotate and Translate act in local space, so the object moves forward along its own
            // curving heading.
            this.transform.Rotate(0, lendulet * UnityEngine.Time.deltaTime * rotSpeed, 0);
            this.transform.Translate(new UnityEngine.Vector3(0, 0, moveSpeed) * UnityEngine.Time.deltaTime);
            // Speed is set after the CrossFade so that a restarted run clip keeps moveAnimSpeed.
            if (!this.GetComponent<UnityEngine.Animation>().IsPlaying("run") && move2 == false)
            {
                this.GetComponent<UnityEngine.Animation>().CrossFade("run", 0.3f);
                this.GetComponent<UnityEngine.Animation>()["run"].speed = moveAnimSpeed;
            }
            if (move2)
            {
                if (!this.GetComponent<UnityEngine.Animation>().IsPlaying("run") && useMove2 == false)
                {
                    this.GetComponent<UnityEngine.Animation>().CrossFade("run", 0.3f);
                    this.GetComponent<UnityEngine.Animation>()["run"].speed = moveAnimSpeed;
                }
                if (!this.GetComponent<UnityEngine.Animation>().IsPlaying("move2") && useMove2)
                {
                    this.GetComponent<UnityEngine.Animation>().CrossFade("move2", 0.3f);
                    this.GetComponent<UnityEngine.Animation>()["move2"].speed = moveAnimSpeed;
                }
            }

        }
        // Idle states trigger idle1 only when it is not already playing, so the fade is not
        // restarted every frame.
        if (state == 2 && !this.GetComponent<UnityEngine.Animation>().IsPlaying("idle1"))
            this.GetComponent<UnityEngine.Animation>().CrossFade("idle1", 0.3f);
        if (state == 3 && !this.GetComponent<UnityEngine.Animation>().IsPlaying("idle1"))
            this.GetComponent<UnityEngine.Animation>().CrossFade("idle1");
        if (state == 4 && !this.GetComponent<UnityEngine.Animation>().IsPlaying("idle1"))
            this.GetComponent<UnityEngine.Animation>().CrossFade("idle1", 0.5f);
    }
}
