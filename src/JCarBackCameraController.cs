/*
 * Places this camera just behind target, 0.85 units back along its forward axis, and aims it
 * further back, so it looks rearward from the car.
 */
using UnityEngine;

public class JCarBackCameraController : MonoBehaviour
{

    GameGlobals gameGlobals;

    public Transform target;

    void Start()
    {
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
    }

    void LateUpdate()
    {
    }

    void backCameraSetter()
    {
        if (!target)
            return;
        Vector3 desPos = target.position - (target.forward * 0.85f);
        this.transform.position = desPos;
        this.transform.LookAt(desPos - (target.forward * 3));
    }
}
