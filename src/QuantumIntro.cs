/*
 * Moves this object at random speeds inside the PolygonCollider2D on its grandparent, choosing a
 * new random velocity whenever the next step would leave it.
 */
using UnityEngine;


public class QuantumIntro : MonoBehaviour {
    public float speed;
    public float speedX;
    public float speedY;
    private Vector2 Speed;
    private float speedMult;
    private PolygonCollider2D bounds;
    private GameObject letter; 
    private Vector3 destination;
    private float startTime;
    private Vector2 speedNow;
    public float magnitude;
    private float radius = 0.2f;

    // Use this for initialization
    void Start () {
        transform.localScale = Common.QUANTUM_INTRO_SIZE;
        speed = 20.0f;
        startTime = Time.time;
        magnitude = 999;
        newSpeed();
        bounds = transform.parent.transform.parent.GetComponent<PolygonCollider2D>();
	}

    // Update is called once per frame
    void Update () {
       int limit=0;
       float tx = 0f;
       float ty = 0f;
        // Lerp clamps its factor to 1, so once startTime, which starts at Time.time, reaches 1,
        // speedNow equals Speed.
        startTime += Time.deltaTime/60;
        speedNow = Vector2.Lerp(speedNow, Speed, startTime);
        // Makes up to 99 tries, testing a point offset by radius on x; if none fits, the last step
        // is applied anyway.
        while(++limit<100){
           tx = Time.deltaTime * speedNow.x;
           ty = Time.deltaTime * speedNow.y;
       if(bounds.OverlapPoint(new Vector2(transform.position.x + tx + radius, transform.position.y + ty)))
               break;
           else
           {
               this.newSpeed();
               speedNow = Vector2.Lerp(speedNow, Speed, startTime);
           }
        }
    transform.Translate(tx,ty, 0);
}

    void newSpeed()
    {
        // Integer Random.Range gives -20 to 19, and dividing by speed (20 from Start) gives -1 to
        // 0.95 per axis.
        speedX = Random.Range(-20, 20) / speed;
        speedY = Random.Range(-20, 20) / speed;
        Speed = new Vector2(speedX, speedY);
    }
}
