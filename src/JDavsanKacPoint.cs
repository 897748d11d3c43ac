using UnityEngine;

/// <summary>
/// Waypoint whose mesh is hidden at start. The targets array holds the linked points.
/// </summary>
public class JDavsanKacPoint : MonoBehaviour
{

    public JDavsanKacPoint[] targets;

    // Use this for initialization
    void Start()
    {

        MeshRenderer mr = (MeshRenderer)GetComponent(typeof(MeshRenderer));
        mr.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
