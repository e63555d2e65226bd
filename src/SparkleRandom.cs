using UnityEngine;

public class SparkleRandom : MonoBehaviour {

    private float sparkleRadius = 7.0f;
    private Vector2 sparkleCenter = new Vector2(0, 0);


    // Use this for initialization
    void Start () {
        // The first sparkle appears after a random 5 to 29 seconds, since the integer Random.Range
        // excludes its upper bound.
        Invoke("SparkleShine", Random.Range(5, 30));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Lanza un brillo en alguna parte de la pantalla de manera aleatoria
    /// </summary>
    private void SparkleShine()
    {
        // Calculamos la nueva posición, rotación y escalado del GameObject
        float randomScale = Random.Range(5, 20) / 500.0f;
        int randomDelay = Random.Range(5, 30);
        float randomRotation = Random.Range(0, 360);
        Vector3 newPosition = new Vector3(Random.Range(sparkleCenter.x - sparkleRadius, sparkleCenter.x + sparkleRadius),
                                          Random.Range(sparkleCenter.y - sparkleRadius, sparkleCenter.y + sparkleRadius),
                                          transform.position.z);

        // Asignamos las transformación al GameObject
        transform.position = newPosition;
        transform.localEulerAngles = new Vector3(0f, 0f, randomRotation);
        transform.localScale = new Vector3(randomScale, randomScale, randomScale);

        // Lanzamos la animación
        GetComponentInChildren<Animator>().Play("SparkleRandom");

        // Lanzamos un invoke para que se ejecute este método en el futuro
        Invoke("SparkleShine", randomDelay);
    }
}
