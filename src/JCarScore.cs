/*
 * Holds one car's health and carried score. addScore adds to the total and, only for the player's
 * jeep, shows the added amount on the score overlay. AddHealth adds to health with an upper limit
 * of 100.
 */
using UnityEngine;

public class JCarScore : MonoBehaviour
{

    public int health = 100;
    public int carryScore = 0;
    public int crashScore = 0;

    public bool isMyJeep;
    GameScoreOverlayScript scoreOverlay;

    // Use this for initialization
    void Start()
    {
        scoreOverlay = (GameScoreOverlayScript)FindObjectOfType(typeof(GameScoreOverlayScript));
        health = 100;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void addScore(int amount)
    {
        carryScore = carryScore + amount;
        if (isMyJeep)
        {
            scoreOverlay.setAndShowScore(amount);
        }
    }

    public void AddHealth(int amount)
    {
        // There is no lower limit, so a negative amount can take health below zero. For example,
        // 30 + (−50) gives −20.
        health = health + amount;
        if (health > 100)
        {
            health = 100;
        }

    }
}
