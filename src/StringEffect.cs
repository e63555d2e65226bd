using UnityEngine;

public class StringEffect : MonoBehaviour {

    public Universe universe;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Inicialización del efecto
    /// </summary>
    /// <param name="universe">Instancia a Universe que lo esta simulando para manejar los Invokes</param>
    public void Init(Universe universe)
    {
        // Universe is kept so the effect's Invokes can be handled through the running simulation.
        this.universe = universe;
    }
}
