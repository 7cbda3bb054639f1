using UnityEngine;

/// <summary>
/// Holds a particle reference; the component has no behaviour.
/// </summary>
public class lookatparticle : MonoBehaviour
{
    public GameObject Particle;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
