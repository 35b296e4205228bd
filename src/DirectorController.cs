/*
 * Shows the elapsed time in the scene to two decimals, with a game-over notice added in front once
 * GameOver is called.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;



public class DirectorController : MonoBehaviour
{
    public TextMeshProUGUI textMeshProUGUI;
    private float time = 0f;

    private string text = "";
    public void GameOver()
    {
        text = "GAME OVER  ";
    }

    void Update()
    {
        // Time.deltaTime is scaled, so this clock stops while timeScale is 0 after game over.
        time += Time.deltaTime;

        textMeshProUGUI.text = text + "TIME : " + time.ToString("F2");
    }

    
}
