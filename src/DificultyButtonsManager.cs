using UnityEngine;
using UnityEngine.UI;

public class DificultyButtonsManager : MonoBehaviour
{
    private Button button;
    private GameManager gameManager;
    public int difficulty;

    // Start is called before the first frame update
    void Start()
    {
        button = this.GetComponent<Button>();
        // This needs an object named exactly "Game Manager" in the scene. Renaming it breaks every
        // button.
        gameManager = GameObject.Find("Game Manager").GetComponent<GameManager>();

        button.onClick.AddListener(SetDificulty);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void SetDificulty()
    {
        gameManager.StartGame(difficulty);
    }
}
