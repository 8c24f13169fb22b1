/*
 * Launches each spawned target upward from a random x position with a random impulse and spin, and
 * reports what happens to it to the GameManager found by name. A click while the game is active
 * destroys the target, adds ValueForScore, spawns the explosion effect, and costs a life if the
 * target is tagged TargetBad. Entering a trigger destroys the target and costs a life unless it is
 * tagged TargetBad.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TargetBehaviour : MonoBehaviour
{
    Rigidbody targetRigidbody;
    private GameManager gameManager;
    float minHeight = 10;
    float maxHeight = 15;
    float ySpawnPos = -2;
    public ParticleSystem explosionParticle;
    private float randomTorque;
    private float xRandomSpawnPos;
    public int ValueForScore;

    // Start is called before the first frame update
    void Start()
    {
        randomTorque = UnityEngine.Random.Range(-10, 10);
        targetRigidbody = GetComponent<Rigidbody>();
        gameManager = GameObject.Find("Game Manager").GetComponent<GameManager>();
        ThrowTarget();
    }

    void ThrowTarget()
    {
        targetRigidbody.AddForce(Vector3.up * UnityEngine.Random.Range(minHeight, maxHeight), ForceMode.Impulse);
        targetRigidbody.AddTorque(randomTorque, randomTorque, randomTorque, ForceMode.Impulse);
        RandomSpawnPos();

    }

    void RandomSpawnPos()
    {
        // The integer overload of Random.Range excludes its maximum, so x is a whole number from
        // -4 to 3.
        xRandomSpawnPos = UnityEngine.Random.Range(-4, 4);
        transform.position = new Vector3(xRandomSpawnPos, ySpawnPos, 0);

    }

    private void OnMouseDown()
    {
        if (gameManager.isGameActive)
        { 
            Destroy(gameObject);
            gameManager.UpdateScore(ValueForScore);
            Instantiate(explosionParticle, transform.position, explosionParticle.transform.rotation);
            if (CompareTag("TargetBad"))
            {
                gameManager.SubtractLifes();
            }
        }


    }

    private void OnTriggerEnter(Collider other)
    {

        Destroy(gameObject);
        if (!CompareTag("TargetBad"))
        {
             gameManager.SubtractLifes();
        }
    }

}
