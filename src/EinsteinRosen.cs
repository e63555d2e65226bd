/*
 * Moves a linked pair of portal ends in one of two modes. After Init with position ranges, each
 * end loops on its own: it shrinks from onSize to offSize, jumps to a random free point, grows
 * back, then waits 40 to 60 seconds through Invoke before shrinking again. After Init with a
 * rotation center, both ends instead swing about that center and reverse direction every duration
 * seconds. ContainsPoint maps a point inside either end's collider to the position of the other
 * end.
 */
using UnityEngine;


public class EinsteinRosen : MonoBehaviour {

    /// <summary>
    /// Full scale of an end; at 1.5 the collider scale is 2 and the particle size ceiling is 1.
    /// </summary>
    private float onSize = 1.5f;

    /// <summary>
    /// Fraction of a size change done per second, so each shrink or grow takes 1 / 0.2 = 5 seconds.
    /// </summary>
    private float speedSmooth = 0.2f;

    public Universe universe;

    public GameObject er1GameObject;
    public GameObject er2GameObject;
    public GameObject Collider1;
    public GameObject Collider2;

    public GameObject Wormhole1;
    public GameObject Wormhole2;
    
    public GameObject Black1;
    public GameObject Black2;

    public GameObject Corona1;
    public GameObject Corona2;

    private float offSize;

    /// <summary>
    /// tER1 is the 0-to-1 progress of end 1's current size change and is reset to 0 whenever a
    /// change completes.
    /// </summary>
    private bool ER1Offing, ER1Oning;
    private float tER1;

    private bool ER2Offing, ER2Oning;
    private float tER2;

    /// <summary>
    /// Seconds range for the random wait between reaching full size and starting to shrink again.
    /// </summary>
    private float moveMinTime= 40;

    private float moveMaxTime = 60;

    public bool Rotating;
     public Vector2 CenterOfRotation;

    public float timerPenduli;
    public float duration;
    public float speed;
    private float t;

    /// <summary>
    /// End 1 is placed at a random x in [-her, her] and y in [-ver, ver]; Init overwrites these
    /// defaults.
    /// </summary>
    private float her = 11;
    private float ver = 5;
    /// <summary>
    /// Range of the second end, set by Init together with her and ver.
    /// </summary>
    private float her2 = 11;
    private float ver2 = 5;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update()
    {
        if (Rotating)
        {
            timerPenduli += Time.deltaTime;
            // Flipping the sign each duration makes the ends swing back and forth; with speed 10
            // degrees per second and duration 3 they turn 30 degrees one way, then 30 back.
            if (timerPenduli >= duration)
            {
                timerPenduli = 0;
                speed = -speed;

            }

            // Both ends turn by the same angle about the same center, so their distance from each
            // other and from the center stays fixed.
            er1GameObject.transform.RotateAround(CenterOfRotation, Vector3.forward, speed * Time.deltaTime);
            er2GameObject.transform.RotateAround(CenterOfRotation, Vector3.forward, speed * Time.deltaTime);
        }
        else
        {
            if (ER1Offing)
            {
                LerpER1Off(speedSmooth * Time.deltaTime);
            }
            if (ER1Oning)
            {
                LerpER1On(speedSmooth * Time.deltaTime);
            }

            if (ER2Offing)
            {
                LerpER2Off(speedSmooth * Time.deltaTime);
            }
            if (ER2Oning)
            {
                LerpER2On(speedSmooth * Time.deltaTime);
            }
        }//else
    }

    void SetER1Offing()
    {
        ER1Offing = true;
    }

    void SetER2Offing()
    {
        ER2Offing = true;
    }

    void LerpER1On(float deltaTime)
    {
        tER1 += deltaTime;
        // Mathf.Lerp clamps its parameter to [0, 1], so size lands exactly on onSize once tER1
        // reaches 1 and the check below ends the grow.
        float size = Mathf.Lerp(offSize, onSize, tER1);
        // The collider is scaled by size * 2 / 1.5, a third larger than the dark core at every
        // size.
        Collider1.transform.localScale = new Vector3(size * 2 / 1.5f, size * 2 / 1.5f, size * 2 / 1.5f);
        Black1.transform.localScale = new Vector3(size, size, size);

        // sizeBySpeed is a module struct whose setters act on the particle system, so changing
        // this local copy takes effect.
        var sizeBySpeed = Wormhole1.GetComponentInChildren<ParticleSystem>().sizeBySpeed;
        sizeBySpeed.enabled = true;
        sizeBySpeed.size = new ParticleSystem.MinMaxCurve(0, size / 1.5f);
        Corona1.GetComponentInChildren<ParticleSystem>().startSize = size;

        if (size >= onSize)
        {
            ER1Oning = false;
            tER1 = 0;

            // Schedules the next shrink a random moveMinTime to moveMaxTime seconds out.
            Invoke("SetER1Offing", Random.Range(moveMinTime, moveMaxTime));
        }
    }

    void LerpER1Off(float deltaTime)
    {
        tER1 += deltaTime;
        float size = Mathf.Lerp(onSize, offSize, tER1);
        Collider1.transform.localScale = new Vector3(size * 2 / 1.5f, size * 2 / 1.5f, size * 2 / 1.5f);
        Black1.transform.localScale = new Vector3(size, size, size);

        var sizeBySpeed = Wormhole1.GetComponentInChildren<ParticleSystem>().sizeBySpeed;
        sizeBySpeed.enabled = true;
        sizeBySpeed.size = new ParticleSystem.MinMaxCurve(0, size / 1.5f);
        Corona1.GetComponentInChildren<ParticleSystem>().startSize = size;

        if (size <= offSize)
        {
            ER1Offing = false;
            tER1 = 0;

            // Relocation happens only once the end has shrunk to offSize, and passing true starts
            // the grow at the new point.
            MoveER1(true);
        }
    }

    void LerpER2On(float deltaTime)
    {
        tER2 += deltaTime;
        float size = Mathf.Lerp(offSize, onSize, tER2);

        Collider2.transform.localScale = new Vector3(size * 2 / 1.5f, size * 2 / 1.5f, size * 2 / 1.5f);
        Black2.transform.localScale = new Vector3(size, size, size);

        var sizeBySpeed = Wormhole2.GetComponentInChildren<ParticleSystem>().sizeBySpeed;
        sizeBySpeed.enabled = true;
        sizeBySpeed.size = new ParticleSystem.MinMaxCurve(0, size / 1.5f);
        Corona2.GetComponentInChildren<ParticleSystem>().startSize = size;

        if (size >= onSize)
        {
            ER2Oning = false;
            tER2 = 0;

            Invoke("SetER2Offing", Random.Range(moveMinTime, moveMaxTime));
        }
    }

    void LerpER2Off(float deltaTime)
    {
        tER2 += deltaTime;
        float size = Mathf.Lerp(onSize, offSize, tER2);

        Collider2.transform.localScale = new Vector3(size * 2 / 1.5f, size * 2 / 1.5f, size * 2 / 1.5f);
        Black2.transform.localScale = new Vector3(size, size, size);

        var sizeBySpeed = Wormhole2.GetComponentInChildren<ParticleSystem>().sizeBySpeed;
        sizeBySpeed.enabled = true;
        sizeBySpeed.size = new ParticleSystem.MinMaxCurve(0, size / 1.5f);
        Corona2.GetComponentInChildren<ParticleSystem>().startSize = size;

        if (size <= offSize)
        {
            ER2Offing = false;
            tER2 = 0;

            MoveER2(true);
        }
    }


    /// <summary>
    /// Places both ends at random free points, then flags both to shrink, so each first runs a full
    /// shrink from onSize before moving and growing.
    /// </summary>
    public void Init(Universe universe, float horizontalRange, float verticalRange)
    {
        this.universe = universe;
        her = horizontalRange;
        ver = verticalRange;
        her2 = horizontalRange;
        ver2 = verticalRange;


        MoveER1(false);
        MoveER2(false);

        ER1Offing = true;
        ER2Offing = true;
    }

    void MoveER1(bool startOn)
    {
        Vector2 position;
        while(true)
        {
            // The loop exits only when IsPointOccupied returns null for the drawn point and keeps
            // drawing otherwise.
            position = new Vector2(Random.Range(-her, her), Random.Range(-ver, ver));

            if(universe.IsPointOccupied(position) == null) break;
        }
        SetER1Position(position);
        if(startOn) ER1Oning = true;
    }

    void MoveER2(bool startOn)
    {
        Vector2 position;
        while (true)
        {
            position = new Vector2(Random.Range(-her2, her2), Random.Range(-ver2, ver2));

            if (universe.IsPointOccupied(position) == null) break;
        }
        SetER2Position(position);
        if (startOn) ER2Oning = true;
    }

    /// <summary>
    /// Sets rotating mode; Update then only swings the ends and does not run the size cycle.
    /// </summary>
    public void Init(Universe universe, Vector2 centerOfRotation, Vector2 InPosition, Vector2 OutPosition, float speed, float duration)
    {
        this.Rotating = true;
        this.CenterOfRotation = centerOfRotation;
        this.speed = speed;
        this.duration = duration;
        SetER1Position(InPosition);
        SetER2Position(OutPosition);
    }

    void SetER1Position(Vector2 position)
    {
        er1GameObject.transform.position = position;
    }

    void SetER2Position(Vector2 position)
    {
        er2GameObject.transform.position = position;
    }

    //Return the position of the pair in outPosition
    public bool ContainsPoint(Vector3 point, out Vector2 outPosition)
    {
        // Bounds.Contains tests all three axes, so the point is moved onto the collider's depth
        // before the test.
        point.z = Collider1.transform.position.z;
        bool contains = Collider1.GetComponent<CircleCollider2D>().bounds.Contains(point);
        if (contains)
        {
            // Entering end 1 returns end 2's position as the exit, and the reverse below; end 1 is
            // tested first, so a point inside both yields end 2.
            outPosition = Collider2.transform.position;
            return true;
        }

        point.z = Collider2.transform.position.z;
        contains = Collider2.GetComponent<CircleCollider2D>().bounds.Contains(point);
        if (contains)
        {
            outPosition = Collider1.transform.position;
            return true;
        }
        else
        {
            outPosition = Vector2.zero;
            return false;
        }
    }

}
