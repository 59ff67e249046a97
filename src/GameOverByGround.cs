/*
 * Fails the round through GameplayScript.ShowGameOver the first time a collider tagged Player or
 * GameController enters this trigger; isGameOver blocks any repeat.
 */
using UnityEngine;

public class GameOverByGround : MonoBehaviour
{

    bool isGameOver;

    // Use this for initialization
    void Start()
    {

        isGameOver = false;

    }

    void OnTriggerEnter(Collider other)
    {

        if ((other.GetComponentInChildren<Collider>().tag.Equals("Player") || (other.GetComponentInChildren<Collider>().tag.Equals("GameController"))) && !isGameOver)
        {

            FindObjectOfType<GameplayScript>().ShowGameOver();

            isGameOver = true;

        }



    }
}
