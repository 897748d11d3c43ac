/*
 * Plays a collision sound for the player's own car, with the clip and volume chosen by the
 * relative speed of the impact, and only while the global sound setting is on. Start caches the
 * sibling JCarScore, JCar and JMaterialChangerScript components and the scene-wide
 * GameLogicControl and GameGlobals objects. OnCollisionEnter depends on gameGlobals, so it must
 * not run before Start has filled it in.
 */
using UnityEngine;

public class JCarFlagScript : MonoBehaviour
{

    public bool isFlagCaptured = false;
    public AudioClip soundColl;
    public AudioClip vechileImpact1;
    public AudioClip vechileImpact2;
    public AudioClip vechileImpact3;
    public AudioClip vechileImpact4;
    public AudioClip electrikShock;
    public JCarScore myCarScore;
    public JCar myJCar;
    public int materialChangeCounter;
    public float materialChangeCounterTime;
    public JMaterialChangerScript matScript;
    public GameLogicControl gameLogicControl;
    public GameGlobals gameGlobals;

    public bool isMyCar;

    // Use this for initialization
    void Start()
    {
        // Stores a time baseline and resets the counter. FindObjectOfType returns the first active
        // instance in the scene, or null if there is none.
        materialChangeCounterTime = Time.time;
        myCarScore = (JCarScore)GetComponent(typeof(JCarScore));
        myJCar = (JCar)GetComponent(typeof(JCar));
        matScript = (JMaterialChangerScript)GetComponent(typeof(JMaterialChangerScript));
        gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));

        materialChangeCounter = 0;


    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {

        // Only the car marked isMyCar makes impact sounds. Collisions on any other car are
        // ignored.
        if (isMyCar)
        {
            float magnitude = collision.relativeVelocity.magnitude;
            if (gameGlobals.gGameSoundOn == true)
            {
                // Relative speeds of 8 or less play nothing. For example, 15 falls in the 10–20
                // band and plays vechileImpact2 at volume 0.1, and anything of 25 or more plays
                // vechileImpact4 at volume 0.2.
                if (magnitude > 8 && magnitude < 10)
                {
                    AudioSource.PlayClipAtPoint(vechileImpact1, this.transform.position, 0.1f);
                }
                else if (magnitude >= 10 && magnitude < 20)
                {
                    AudioSource.PlayClipAtPoint(vechileImpact2, this.transform.position, 0.1f);
                }
                else if (magnitude >= 20 && magnitude < 25)
                {
                    AudioSource.PlayClipAtPoint(vechileImpact3, this.transform.position, 0.2f);
                }
                else if (magnitude >= 25)
                {
                    AudioSource.PlayClipAtPoint(vechileImpact4, this.transform.position, 0.2f);
                }
            }
        }
    }

}
