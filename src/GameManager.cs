/*
 * Runs a round of a click-the-target game. StartGame resets score and lives, divides the spawn
 * interval by the chosen difficulty, and starts a coroutine that instantiates a random prefab from
 * targets after each interval while isGameActive is true. Targets call UpdateScore and
 * SubtractLifes. Reaching zero lives calls GameOver, which clears isGameActive so spawning stops,
 * and shows the restart button and game-over text. RestartGame reloads the active scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public List<GameObject> targets;
    float spawnRate = 2.0f;
    float score;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI gameOverText;
    public TextMeshProUGUI lifesText;
    public GameObject titleScreen;
    public Button restartButton;
    public int lifes;


    public bool isGameActive;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator SpawnTargets()
    {
        while (isGameActive)
        {
            yield return new WaitForSeconds(spawnRate);
            // The flag is checked again after the wait because the game may have ended during it,
            // and without this check one more target would spawn after game over.
            if (!isGameActive)
            {
                yield break;
            }
            int randomIndex = Random.Range(0, targets.Count);
            Instantiate(targets[randomIndex]);
        }
    }

    public void UpdateScore(int scoreToAdd)
    {
        score += scoreToAdd;
        scoreText.text = $"Score : {score}";
    }

    public void SubtractLifes()
    {
        if(lifes > 0)
        {
            lifes--;
            lifesText.text = $"Lifes : {lifes}";
        }
        if(lifes == 0)
        {
            GameOver();
        }

    }

    public void GameOver() 
    {
        isGameActive = false;
        restartButton.gameObject.SetActive(true);
        gameOverText.gameObject.SetActive(true);

    }

    public void RestartGame() 
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        titleScreen.gameObject.SetActive(true);
    }

    public void StartGame(int difficulty)
    {
        isGameActive = true;
        titleScreen.gameObject.SetActive(false);
        // With difficulty 2, the 2-second default becomes 1 second between spawns.
        spawnRate /= difficulty;
        score = 0;
        lifes = 3;
        lifesText.text = $"Lifes : {lifes}";
        scoreText.text = $"Score : {score}";
        StartCoroutine(SpawnTargets());
    }

}
